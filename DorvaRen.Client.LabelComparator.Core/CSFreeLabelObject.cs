/*
 * Wraps a native free variable. Its name comes from the Free object, it is grouped under a free
 * category node, and three properties are hidden. Selected values become display text after the
 * base conversion. CSDataBaseLabelObject derives from this class and inherits its hidden fields
 * and conversions, so changes here also apply to database variables.
 */
using System.Collections.Generic;
using Tkx.Lppa;
using System.Drawing;
using System;
using CoreResources = DorvaRen.Client.LabelComparator.Core.Localization.CoreResources;

namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// Wraps a free variable; ObjectName is the variable's own name.
    /// </summary>
    public class CSFreeLabelObject : CSLabelObject
    {
        public override INode ParentNode
        {
            get { return parentNode; }
        }
        #region Call Delegate
        /// <summary>
        /// Each instance gets its own FreeCategory. The database subclass declares its own field
        /// and ParentNode, so that subclass does not report this one.
        /// </summary>
        private INode parentNode = new FreeCategory();
        #endregion Call Delegate
        public CSFreeLabelObject(object nativeObject) : base(nativeObject) { }

        protected override string RCWType
        {
            get { return "Tkx.Lppa.Free"; }
        }

        public override string ObjectName
        {
            get
            {
                // Throws InvalidCastException when the native object is not a Free.
                return ((Free)nativeObject).Name;
            }
        }

        /// <summary>
        /// Besides _Value, DataSource and FormOrder are also hidden from the listed properties.
        /// </summary>
        protected override List<string> NotDisplayedFields
        {
            get
            {
                // Adds to the list the base returns.
                var list = base.NotDisplayedFields;
                list.Add("_Value");
                list.Add("DataSource");
                list.Add("FormOrder");
                return list;
            }
        }

        protected override object convertProperty(string propertyName, object propertyValue)
        {
            // propertyValue must be non-null because its ToString is called. The switch runs only
            // when the base conversion leaves the value's text unchanged. Otherwise the base's
            // result is returned at the end.
            if (base.convertProperty(propertyName, propertyValue).ToString() == propertyValue.ToString())
            {
                switch (propertyName)
                {
                    // These properties are forced to plain text before the base conversion can map
                    // them.
                    case "ISO":
                        return propertyValue.ToString();
                    case "BaseType":
                        return propertyValue.ToString();
                    case "TriggerMode":
                        {
                            // Cast assumes TriggerMode holds the TriggerMode enum; another type
                            // throws out of this method.
                            switch ((TriggerMode)propertyValue)
                            {
                                case TriggerMode.lppmNumbersOfPrintedLabels:
                                    return CoreResources.CoreResources.lppxNumberOfPrintedLabels;

                                case TriggerMode.lppmResetOfAnotherCounter:
                                    return CoreResources.CoreResources.lppxResetOfAnotherCounter;

                                default:
                                    return propertyValue.ToString();
                            }
                        }
                    // These five names, like ISO and BaseType, return the raw text as a string.
                    // For example, a boolean value true becomes the string True.
                    case "IncludeInLogFile":
                        return propertyValue.ToString();
                    case "CounterUse":
                        return propertyValue.ToString();
                    case "UpdateAfterPrinting":
                        return propertyValue.ToString();
                    case "Required":
                        return propertyValue.ToString();
                    case "SharedCounter":
                        return propertyValue.ToString();
                    // Names without a case fall back to the base conversion.
                    default:
                        return base.convertProperty(propertyName, propertyValue);
                }

            }
            return base.convertProperty(propertyName, propertyValue);
        }

        public override void Draw(Graphics surface, Color color, float selectionBorderWidth)
        {
            // Do Nothing, non drawable object
        }
    }
}
