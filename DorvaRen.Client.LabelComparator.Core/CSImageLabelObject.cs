/*
 * Converts the properties of an image object from the native library into display text; the object
 * is built with the IMAGE_OBJ type and the label's size and grouped under an ImageCategory.
 * convertProperty lets CSLabelObject handle each value first. When that leaves the text unchanged,
 * it turns the type, colour reduction method, resize ratio and colour count into localized strings
 * and returns the flip and negative flags as plain text. Unmatched values go back to the base.
 * Colour limits, the default folder and the variable link are hidden from display.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DorvaRen.Common.Localization;

namespace DorvaRen.Client.LabelComparator.Core
{
    public class CSImageLabelObject : CSLabelObject
    {
        private INode parentNode = new ImageCategory();
        public override INode ParentNode
        {
            get
            {
                return this.parentNode;
            }
        }
        public CSImageLabelObject(object nativeObject, int labelHeight, int labelWidth)
            : base(Tkx.Lppa.DocObjectType.IMAGE_OBJ, nativeObject, labelHeight, labelWidth)
        {

        }
        /// <summary>
        /// Full type name of the native wrapper for image objects.
        /// </summary>
        protected override string RCWType
        {
            get { return "Tkx.Lppa.ImageObject"; }
        }

        protected override System.Collections.Generic.List<string> NotDisplayedFields
        {
            get
            {
                // Adds NumMaxColors, DefaultFolder and VariableObject to the base hidden-field
                // list.
                System.Collections.Generic.List<string> list = base.NotDisplayedFields;
                list.Add("NumMaxColors");
                list.Add("DefaultFolder");
                list.Add("VariableObject");
                return list;
            }
        }

        protected override object convertProperty(string propertyName, object propertyValue)
        {
            if (base.convertProperty(propertyName, propertyValue).ToString() == propertyValue.ToString())
            {
                switch (propertyName)
                {
                    // In this branch Type becomes the localized Image name, whatever the raw value
                    // is.
                    case "Type":
                        return DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.Image;
                    case "VertFlip":
                        return propertyValue.ToString();
                    case "HorzFlip":
                        return propertyValue.ToString();
                    case "Method":
                        // Each of the five listed reduction algorithms has a localized name; any
                        // other value leaves the switch and goes to the base conversion.
                        switch ((Tkx.Lppa.ReductionAlgorithm)propertyValue)
                        {
                            case Tkx.Lppa.ReductionAlgorithm.NOTHING:
                                return DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.None;
                            case Tkx.Lppa.ReductionAlgorithm.BAYER:
                                return DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.Bayer;
                            case Tkx.Lppa.ReductionAlgorithm.BURKES:
                                return DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.Burkes;
                            case Tkx.Lppa.ReductionAlgorithm.FLOYD:
                                return DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.Floyd;
                            case Tkx.Lppa.ReductionAlgorithm.GRAYSCALE:
                                return DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.Grayscale;
                        }
                        return base.convertProperty(propertyName, propertyValue);
                    case "Ratio":
                        // Auto, free and fixed ratios get localized names; an unlisted ratio falls
                        // through to the base conversion.
                        switch ((Tkx.Lppa.ImageRatio)propertyValue)
                        {
                            case Tkx.Lppa.ImageRatio.AUTORATIO:
                                return DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.Resizable;
                            case Tkx.Lppa.ImageRatio.FREERATIO:
                                return DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.Strechable;
                            case Tkx.Lppa.ImageRatio.FIXEDRATIO:
                                return DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.FixedRatio;
                        }
                       return base.convertProperty(propertyName, propertyValue);
                    case "Negative":
                       return propertyValue.ToString();
                    case "NumColors":
                        // NumColors must arrive boxed as an int or the cast throws. For example,
                        // 16 gives "16 " followed by the localized Colors word, 2 gives
                        // Monochrome, and 16777216 (2 to the 24th) gives True_Colors.
                        switch ((int)propertyValue)
                        {
                            case 2:
                                return DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.Monochrome;
                            case 16:
                                return String.Format("16 {0}", DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.Colors);
                            case 256:
                                return String.Format("256 {0}", DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.Colors);
                            case 16777216:
                                return DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.True_Colors;
                        }
                        // Counts other than 2, 16, 256 and 16777216, such as 4, reach this line
                        // and get the base text.
                        return base.convertProperty(propertyName, propertyValue);
                    default:
                        return base.convertProperty(propertyName, propertyValue);
                }
            }
            // Reached when the base already changed the value; that conversion runs again and its
            // result is returned.
            return base.convertProperty(propertyName, propertyValue);
        }
    }
}
