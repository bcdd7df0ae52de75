/*
 * Represents a rich text object from the native library, created with the RICHTEXT_OBJ type and
 * the label's height and width, under a RichTextCategory node.
 */
using System;
using DorvaRen.Common.Localization;

namespace DorvaRen.Client.LabelComparator.Core
{
    public class CSRichTextLabelObject : CSLabelObject
    {
        private INode parentNode = new RichTextCategory();
        public override INode ParentNode
        {
            get
            {
                return this.parentNode;
            }
        }
        public CSRichTextLabelObject(object nativeObject, int labelHeight, int labelWidth)
            : base(Tkx.Lppa.DocObjectType.RICHTEXT_OBJ, nativeObject, labelHeight, labelWidth)
        {
        }


        /// <summary>
        /// Goes straight to CSLabelObject's conversion and reuses its result; Type becomes the
        /// localized RichText name only when that result's text matches the raw value.
        /// </summary>
        protected override object convertProperty(string propertyName, object propertyValue)
        {
            object result = base.convertProperty(propertyName, propertyValue);
            if (result.ToString() == propertyValue.ToString())
            {
                if (propertyName == "Type")
                {
                    result = DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.RichText;
                }
            }
            return result;
        }
    }
}
