/*
 * Wraps a native counter for the label comparator. It reports the counter's name, groups it under
 * a counter category node and hides its _Value property. It turns selected property values into
 * display text after the base conversion. It draws nothing.
 */
using System.Collections.Generic;
using Tkx.Lppa;
using System.Drawing;
using System;
using CoreResources = DorvaRen.Client.LabelComparator.Core.Localization.CoreResources;

namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// Wraps a counter variable; ObjectName is the counter's name.
    /// </summary>
    public class CSCounterLabelObject : CSLabelObject
    {
        public override INode ParentNode
        {
            get { return parentNode; }
        }
        #region Call Delegate
        /// <summary>
        /// Each instance creates its own CounterCategory, and ParentNode returns that object, which
        /// places the counter under the counter category.
        /// </summary>
        private INode parentNode = new CounterCategory();
        #endregion Call Delegate
        public CSCounterLabelObject(object nativeObject) : base(nativeObject) { }

        /// <summary>
        /// Names the native type that backs this wrapper, which matches the Counter cast in
        /// ObjectName.
        /// </summary>
        protected override string RCWType
        {
            get { return "Tkx.Lppa.Counter"; }
        }

        public override string ObjectName
        {
            get
            {
                // Throws InvalidCastException when the native object is not a Counter.
                return ((Counter)nativeObject).Name;
            }
        }

        protected override List<string> NotDisplayedFields
        {
            get
            {
                // Appends to the base list.
                var list = base.NotDisplayedFields;
                // Hiding _Value keeps the counter's current value out of the listed properties.
                list.Add("_Value");
                return list;
            }
        }

        protected override object convertProperty(string propertyName, object propertyValue)
        {
            // propertyValue must be non-null, since its ToString is called. The switch runs only
            // when the text of the base result equals the text of the raw value. For example, if
            // the base maps a value to a caption, that caption is returned and the switch is
            // skipped.
            if (base.convertProperty(propertyName, propertyValue).ToString() == propertyValue.ToString())
            {
                switch (propertyName)
                {
                    // These four names return the raw text as a string instead of the base's
                    // result object. The guard has already made that text equal to the base
                    // result's text.
                    case "IncludeInLogFile":
                        return propertyValue.ToString();
                    case "ISO":
                        return propertyValue.ToString();
                    case "SharedCounter":
                        return propertyValue.ToString();
                    case "BaseType":
                        return propertyValue.ToString();
                    case "TriggerMode":
                        {
                            // Only two trigger modes have captions; others show their raw name.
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
                    // Any other name calls the base conversion a second time and returns its
                    // result.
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
