/*
 * Wraps a native barcode object for the label comparator. It turns the object's raw property
 * values into display text and exposes its encoded content. The base class receives the barcode
 * object type and the label size when the object is built. During comparison, NotDisplayedFields
 * gives the properties to skip, and every other property goes through convertProperty. RCWType
 * serves the base through the override, and Value uses the same string to find the native type in
 * Lppanet.dll by reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using DorvaRen.Common.Localization;

namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// A barcode element. Besides its compared properties it exposes its encoded content through
    /// Value.
    /// </summary>
    public class CSBarcodeLabelObject : CSLabelObject, IHasValue
    {
        /// <summary>
        /// Each instance creates its own category node in this field initializer, so two barcode
        /// objects never share one ParentNode instance.
        /// </summary>
        private INode parentNode = new BarcodeCategory();
        public override INode ParentNode
        {
            get
            {
                return this.parentNode;
            }
        }

        /// <summary>
        /// The label height and width go on unchanged with BARCODE_OBJ, and this class keeps no
        /// copy of them.
        /// </summary>
        public CSBarcodeLabelObject(object nativeObject, int labelHeight, int labelWidth)
            : base(Tkx.Lppa.DocObjectType.BARCODE_OBJ, nativeObject, labelHeight, labelWidth)
        {
        }

        /// <summary>
        /// Same reflection lookup as the text element, with the same result: any failure gives an
        /// empty string.
        /// </summary>
        public string Value
        {
            get
            {
                // Starts empty, so every failing path below returns an empty string rather than
                // null.
                String result = String.Empty;
                try
                {
                    // The type is found by the RCWType string. If no type of that name exists in
                    // the assembly, GetType returns null and GetProperties throws, and the catch
                    // turns that into an empty result.
                    List<PropertyInfo> infos
                        = new List<PropertyInfo>(Assembly.LoadFile(Path.Combine(Context.CurrentDirectory, "Lppanet.dll"))
                        .GetType(RCWType).GetProperties());
                    foreach (PropertyInfo info in infos)
                    {
                        if (info.Name == "Value")
                        {
                            // If the property holds null, ToString throws and the catch leaves
                            // result as the empty string.
                            result = info.GetValue(this.nativeObject, null).ToString();
                        }
                    }
                }
                catch { }
                return result;
            }
        }

        protected override string RCWType
        {
            // This must be a full type name inside Lppanet.dll, because Value resolves the type by
            // this exact string.
            get { return "Tkx.Lppa.Barcode"; }
        }

        /// <summary>
        /// Readable-text font, check value, linked variable and 2D settings are hidden from the
        /// comparison.
        /// </summary>
        protected override System.Collections.Generic.List<string> NotDisplayedFields
        {
            get
            {
                // The five names are added to whatever list the base returns, so fields the base
                // already hides stay hidden.
                System.Collections.Generic.List<string> list = base.NotDisplayedFields;
                list.Add("ExtendedDescenders");
                list.Add("HRFont");
                list.Add("CheckValue");
                list.Add("VariableObject");
                list.Add("Code2D");
                return list;
            }
        }

        /// <summary>
        /// propertyValue must not be null, because the test below calls ToString on it before any
        /// case is chosen. When the value falls through, the base conversion runs once for the test
        /// and again for the result.
        /// </summary>
        protected override object convertProperty(string propertyName, object propertyValue)
        {
            // Barcode-specific names apply only when the base returns the value unchanged.
            if (base.convertProperty(propertyName, propertyValue).ToString() == propertyValue.ToString())
            {
                switch (propertyName)
                {
                    // Returns the localized barcode name whatever the raw Type value is.
                    case "Type":
                        return DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.Barcode;
                    // A value matching none of the four alignment names shows as its own text.
                    case "HRAlignment":
                        switch ((Tkx.Lppa.Alignment)propertyValue)
                        {
                            case Tkx.Lppa.Alignment.LEFT_ALIGNED:
                                return DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.lppxAlignLeft;
                            case Tkx.Lppa.Alignment.CENTERED:
                                return DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.lppxAlignCenter;
                            case Tkx.Lppa.Alignment.RIGHT_ALIGNED:
                                return DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.lppxAlignRight;
                            case Tkx.Lppa.Alignment.JUSTIFY:
                                return DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.lppxAlignJustify;
                            default:
                            return propertyValue.ToString();
                        }
                    case "HRPosition":
                        // The four human-readable positions get localized names. Any other value
                        // shows as its raw text, as unlisted alignments do.
                        switch ((Tkx.Lppa.HumanReadablePosition)propertyValue)
                        {
                            case Tkx.Lppa.HumanReadablePosition.HRP_NONE:
                                return DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.lppxHRNone;
                            case Tkx.Lppa.HumanReadablePosition.HRP_BELOW:
                                return DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.lppxHRBelow;
                            case Tkx.Lppa.HumanReadablePosition.HRP_ABOVE:
                                return DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.lppxHRAbove;
                            case Tkx.Lppa.HumanReadablePosition.HRP_FREE:
                                return DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.lppxHRFree;
                            default:
                                return propertyValue.ToString();
                        }
                    case "BackMode":
                        // Only the two listed background modes are localized. Others go back
                        // through the base.
                        switch ((Tkx.Lppa.BackgroundMode)propertyValue)
                        {
                            case Tkx.Lppa.BackgroundMode.TRANSPARENT:
                                return DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.Transparent;
                            case Tkx.Lppa.BackgroundMode.OPAQUE_BK:
                                return DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.Opaque;
                            default:
                                // The base already returned this value unchanged in the test
                                // above, so an unknown mode is shown through a second call to the
                                // base.
                                return base.convertProperty(propertyName, propertyValue);
                        }
                    case "Shape":
                        // Shape is read as an int: 0 is linear and 1 is circular. Other numbers go
                        // through the base.
                        switch ((int)propertyValue)
                        {
                            case 0:
                                return DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.Linear;
                            case 1:
                                return DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.Circular;
                            default:
                                return base.convertProperty(propertyName, propertyValue);
                        }
                    // These three properties are shown as plain text with no localization.
                    case "Symbology":
                    case "CheckMode":
                    case "HRCheckCharacter":
                        return propertyValue.ToString();
                    // These sizes are stored in hundredths and shown with two decimals in the
                    // current culture, e.g. 250 becomes "2.50".
                    case "InnerRadius":
                    case "NarrowBarWidth":
                    case "HRGap":
                    case "BarHeight":
                        // Dividing by 100f keeps the fraction: 5 becomes 0.05 and shows as "0.05",
                        // where integer division 5 / 100 would give 0.
                        return ((int)propertyValue / 100f).ToString("N2");
                    // Ratio must be a boxed short, or the cast throws. It is stored in tenths,
                    // e.g. 25 becomes "2.5".
                    case "Ratio":
                        return ((short)propertyValue / 10f).ToString("N1");
                    default:
                        // Any other property name keeps the base conversion.
                        return base.convertProperty(propertyName, propertyValue);
                }
            }
            // Reached when the base changed the value's text. Every barcode mapping is then
            // skipped, and the base result comes from a second call.
            return base.convertProperty(propertyName, propertyValue);
        }
    }
}
