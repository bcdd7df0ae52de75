/*
 * Wraps the page setup of a native Format under the fixed name PageSetup and takes its display
 * name from the resources. It keeps the base list of hidden fields. Its conversion turns the
 * SupportType value into a localized caption by matching on the value's text, and leaves every
 * other property to the base conversion. It draws nothing and reports no parent node.
 */
using System.Collections.Generic;
using System.Drawing;
using DorvaRen.Client.LabelComparator.Core.Localization.CoreResources;
using System;

namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// Wraps the page setup of a Tkx.Lppa.Format, with a text mapping for the media support type.
    /// </summary>
    public class CSPageSetupLabelObject : CSLabelObject
    {
        /// <summary>
        /// Callers that read ParentNode for grouping must allow for a null node here.
        /// </summary>
        public override INode ParentNode
        {
            get { return parentNode; }
        }
        #region Call Delegate
        /// <summary>
        /// Never assigned, so ParentNode returns null for this object.
        /// </summary>
        private INode parentNode;
        #endregion Call Delegate
        public CSPageSetupLabelObject(object nativeObject) : base(nativeObject) { }

        /// <summary>
        /// Names the native type expected to back this wrapper.
        /// </summary>
        protected override string RCWType
        {
            get { return "Tkx.Lppa.Format"; }
        }

        public override string ObjectName
        {
            get
            {
                // A fixed name, which DisplayName also uses as its resource key.
                return "PageSetup";
            }
        }

        public override string DisplayName
        {
            get
            {
                // ResourceManager.GetString returns null when the current culture and its
                // fallbacks hold no entry named PageSetup.
                return CoreResources.ResourceManager.GetString(this.ObjectName);
            }
        }

        protected override List<string> NotDisplayedFields
        {
            // Adds nothing to the base list, so the same fields are hidden as in the base class.
            get { return base.NotDisplayedFields; }
        }

        protected override object convertProperty(string propertyName, object propertyValue)
        {
            // The custom mapping runs only when the base conversion left the value's text
            // unchanged.
            if (base.convertProperty(propertyName, propertyValue).ToString() == propertyValue.ToString())
            {
                // Only SupportType gets a custom caption, and propertyValue must be non-null
                // because its ToString is called. For example, a value whose text is LabelGap
                // passes the guard when the base leaves it as LabelGap, and the lppxLabelGap
                // resource is returned.
                if (propertyName == "SupportType")
                {
                    // Matched on the value's text, so it works for an enum name or the raw -1
                    // without casting.
                    switch (propertyValue.ToString())
                    {
                        // -1 stands for no support type being set and is shown as None.
                        case "-1":
                            {
                                return CoreResources.None;
                            }
                        // Each named case maps the enum text of that name to the lppx resource of
                        // the same name. An enum member with a different name falls to the default
                        // case.
                        case "NoSupport":
                            {
                                return CoreResources.lppxNoSupport;
                            }
                        case "Continuous":
                            {
                                return CoreResources.lppxContinuous;
                            }
                        case "LabelMark":
                            {
                                return CoreResources.lppxLabelMark;
                            }
                        case "LabelHole":
                            {
                                return CoreResources.lppxLabelHole;
                            }
                        case "LabelGap":
                            {
                                return CoreResources.lppxLabelGap;
                            }
                        case "VarLength":
                            {
                                return CoreResources.lppxVarLength;
                            }
                        case "LabelMarkAbove":
                            {
                                return CoreResources.lppxLabelMarkAbove;
                            }
                        case "LabelMarkBelow":
                            {
                                return CoreResources.lppxLabelMarkBelow;
                            }
                        case "LabelNotch":
                            {
                                return CoreResources.lppxLabelNotch;
                            }
                        case "FanfoldInto":
                            {
                                return CoreResources.lppxFanfoldInto;
                            }
                        case "FanfoldOver":
                            {
                                return CoreResources.lppxFanfoldOver;
                            }
                        case "LowerDown":
                            {
                                return CoreResources.lppxLowerDown;
                            }
                        case "LowerUp":
                            {
                                return CoreResources.lppxLowerUp;
                            }
                        case "UpperDown":
                            {
                                return CoreResources.lppxUpperDown;
                            }
                        case "UpperUp":
                            {
                                return CoreResources.lppxUpperUp;
                            }
                        case "AdvancedGap":
                            {
                                return CoreResources.lppxAdvancedGap;
                            }
                        case "AdvancedNotch":
                            {
                                return CoreResources.lppxAdvancedNotch;
                            }
                        default:
                            // Unlisted support types are shown by their raw name.
                            return propertyValue.ToString();
                    }
                }
                // Reached for any property other than SupportType. The base conversion runs a
                // second time here and its result is returned.
                return base.convertProperty(propertyName, propertyValue);
            }
            // Reached when the base conversion changed the value's text. That converted value
            // takes precedence over the SupportType mapping.
            return base.convertProperty(propertyName, propertyValue);
        }

        /// <summary>
        /// Draws nothing, and the arguments are ignored.
        /// </summary>
        public override void Draw(Graphics surface, Color color, float selectionBorderWidth)
        {
            // Do Nothing, non drawable object
        }
    }
}
