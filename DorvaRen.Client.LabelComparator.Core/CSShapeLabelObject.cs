/*
 * Serves as the shared base for the shape objects, which pass their own DocObjectType up to
 * CSLabelObject. It names Tkx.Lppa.Shape as the wrapper type and hides the Font field. It also
 * formats line width and background mode before each subclass relabels Type.
 */
using System.Collections.Generic;
using DorvaRen.Common.Localization;

namespace DorvaRen.Client.LabelComparator.Core
{
    public class CSShapeLabelObject: CSLabelObject
    {
        public CSShapeLabelObject(Tkx.Lppa.DocObjectType type, object nativeObject, int labelHeight, int labelWidth)
            : base(type, nativeObject, labelHeight, labelWidth)
        {
        }
        protected override string RCWType
        {
            get { return "Tkx.Lppa.Shape"; }
        }

        /// <summary>
        /// As in the other objects, the shape cases apply only when CSLabelObject's conversion
        /// leaves the text unchanged.
        /// </summary>
        protected override object convertProperty(string propertyName, object propertyValue)
        {
            if (base.convertProperty(propertyName, propertyValue).ToString() == propertyValue.ToString())
            {

                switch (propertyName)
                {
                    case "LineWidth":
                        // LineWidth must be a boxed int and is divided by 100, so 250 becomes
                        // 2.50, shown with two decimals in the current culture's number format.
                        return ((int)propertyValue / 100f).ToString("N2");
                    case "BackMode":
                        // Only the transparent and opaque modes get localized names; any other
                        // value falls back to the base conversion.
                        switch ((int)propertyValue)
                        {
                            case (int)Tkx.Lppa.BackgroundMode.TRANSPARENT:
                                return DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.Transparent;
                            case (int)Tkx.Lppa.BackgroundMode.OPAQUE_BK:
                                return DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.Opaque;
                            default:
                                return base.convertProperty(propertyName, propertyValue);
                        }
                    case "Closed":
                        return propertyValue.ToString();
                    default:
                        return base.convertProperty(propertyName, propertyValue);
                }
            }
            return base.convertProperty(propertyName, propertyValue);
        }

        protected override System.Collections.Generic.List<string> NotDisplayedFields
        {
            get
            {
                System.Collections.Generic.List<string> list = base.NotDisplayedFields;
                list.Add("Font");
                return list;
            }
        }
    }
}
