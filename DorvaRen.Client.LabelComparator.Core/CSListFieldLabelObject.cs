/*
 * Represents a list field from the native library, created with the LISTFIELD_OBJ type and the
 * label's height and width, under its own ListFieldCategory node.
 */
using System;
using DorvaRen.Common.Localization;

namespace DorvaRen.Client.LabelComparator.Core
{
    public class CSListFieldLabelObject : CSLabelObject
    {
        private INode parentNode = new ListFieldCategory();
        public override INode ParentNode
        {
            get
            {
                return this.parentNode;
            }
        }
        public CSListFieldLabelObject(object nativeObject, int labelHeight, int labelWidth)
            : base(Tkx.Lppa.DocObjectType.LISTFIELD_OBJ, nativeObject, labelHeight, labelWidth)
        {
        }

        /// <summary>
        /// Unlike the shape objects, this goes straight to CSLabelObject's conversion; Type becomes
        /// the localized ListField name only when that conversion left the text unchanged.
        /// </summary>
        protected override object convertProperty(string propertyName, object propertyValue)
        {
            object result = base.convertProperty(propertyName, propertyValue);
            if (result.ToString() == propertyValue.ToString())
            {
                if (propertyName == "Type")
                {
                    result = DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.ListField;
                }
            }
            return result;
        }
    }
}
