/*
 * Represents a text art object from the native library, created with the TEXTART_OBJ type and the
 * label's height and width, under a TextArtCategory node.
 */
using System;
using DorvaRen.Common.Localization;

namespace DorvaRen.Client.LabelComparator.Core
{
    public class CSTextArtLabelObject : CSLabelObject
    {
        private INode parentNode = new TextArtCategory();
        public override INode ParentNode
        {
            get
            {
                return this.parentNode;
            }
        }
        public CSTextArtLabelObject(object nativeObject, int labelHeight, int labelWidth)
            : base(Tkx.Lppa.DocObjectType.TEXTART_OBJ, nativeObject, labelHeight, labelWidth)
        {
        }


        /// <summary>
        /// Goes straight to CSLabelObject's conversion and reuses its result; Type becomes the
        /// localized TextArt name only when that result's text matches the raw value.
        /// </summary>
        protected override object convertProperty(string propertyName, object propertyValue)
        {
            object result = base.convertProperty(propertyName, propertyValue);
            if (result.ToString() == propertyValue.ToString())
            {
                if (propertyName == "Type")
                {
                    result = DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.TextArt;
                }
            }
            return result;
        }
    }
}
