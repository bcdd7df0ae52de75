/*
 * Wraps a text object from the native library, created with the TEXT_OBJ type and the label's size
 * and grouped under a TextCategory, and exposes its current text through IHasValue. Value reads
 * that text by reflection on the wrapper assembly. convertProperty turns type, background,
 * alignment and font values into localized or typed display values once CSLabelObject has left
 * them unchanged. Selection, string list and variable link fields are hidden from display.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using DorvaRen.Common.Localization;
using System.Drawing;

namespace DorvaRen.Client.LabelComparator.Core
{
    public class CSTextLabelObject : CSLabelObject, IHasValue
    {
        private INode parentNode = new TextCategory();
        public override INode ParentNode
        {
            get
            {
                return this.parentNode;
            }
        }

        public CSTextLabelObject(object nativeObject, int labelHeight, int labelWidth)
            : base(Tkx.Lppa.DocObjectType.TEXT_OBJ, nativeObject, labelHeight, labelWidth)
        {

        }

        /// <summary>
        /// Full type name that Value looks up in Lppanet.dll, so it must match the wrapper type of
        /// nativeObject.
        /// </summary>
        protected override string RCWType
        {
            get { return "Tkx.Lppa.Text"; }
        }

        protected override System.Collections.Generic.List<string> NotDisplayedFields
        {
            get
            {
                System.Collections.Generic.List<string> list = base.NotDisplayedFields;
                list.Add("SelText");
                list.Add("Strings");
                list.Add("VariableObject");
                return list;
            }
        }

        /// <summary>
        /// Each read loads Lppanet.dll from Context.CurrentDirectory, finds the type named by
        /// RCWType and reads its Value property from nativeObject through ToString. Any exception,
        /// such as a missing file, an unknown type or a null value, is swallowed and yields an
        /// empty string, as does a type without a Value property.
        /// </summary>
        public string Value
        {
            get
            {
                String result = String.Empty;
                try
                {
                    List<PropertyInfo> infos
                        = new List<PropertyInfo>(Assembly.LoadFile(System.IO.Path.Combine(Context.CurrentDirectory, "Lppanet.dll")).GetType(RCWType).GetProperties());
                    foreach (PropertyInfo info in infos)
                    {
                        if (info.Name == "Value")
                        {
                            result = info.GetValue(this.nativeObject, null).ToString();
                        }
                    }
                }
                catch { }
                return result;
            }
        }

        protected override object convertProperty(string propertyName, object propertyValue)
        {
            // The text-specific cases run only when the base conversion left the value's text as
            // it was.
            if (base.convertProperty(propertyName, propertyValue).ToString() == propertyValue.ToString())
            {
                switch (propertyName)
                {
                    case "Type":
                        return DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.Text;
                    case "WordWrap":
                        return propertyValue.ToString();
                    case "WordHyphenation":
                        return propertyValue.ToString();
                    case "BackMode":
                        // The value must be a boxed int; transparent and opaque get localized
                        // names, and other modes go to the base.
                        switch ((int)propertyValue)
                        {
                            case (int)Tkx.Lppa.BackgroundMode.TRANSPARENT:
                                return DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.Transparent;
                            case (int)Tkx.Lppa.BackgroundMode.OPAQUE_BK:
                                return DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.Opaque;
                            default:
                                return base.convertProperty(propertyName, propertyValue);
                        }
                    case "Alignment":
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
                                // Any other alignment is shown as its enum name minus the first
                                // nine characters; a name shorter than nine characters makes
                                // Remove throw ArgumentOutOfRangeException.
                                return propertyValue.ToString().Remove(0, 9);
                        }
                    case "FitToFrame":
                        return propertyValue.ToString();
                    case "Font":
                        // Font is the one case that returns a Font object built from the native
                        // font instead of a string.
                        return new Font((Tkx.Lppa.FontDisp)propertyValue);
                    default:
                        return base.convertProperty(propertyName, propertyValue);
                }
            }
            return base.convertProperty(propertyName, propertyValue);
        }
    }
}
