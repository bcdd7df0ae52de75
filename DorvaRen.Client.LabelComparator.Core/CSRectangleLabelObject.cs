/*
 * Represents a rectangle shape from the native library, created with the SHAPE_RECT type and the
 * label's height and width, and grouped under a RectangleCategory node.
 */
using System.Drawing;
using System;
using DorvaRen.Common.Localization;

namespace DorvaRen.Client.LabelComparator.Core
{
    public class CSRectangleLabelObject : CSShapeLabelObject
    {
        private INode parentNode = new RectangleCategory();
        public override INode ParentNode
        {
            get
            {
                return this.parentNode;
            }
        }
        public CSRectangleLabelObject(object nativeObject, int labelHeight, int labelWidth)
            : base(Tkx.Lppa.DocObjectType.SHAPE_RECT, nativeObject, labelHeight, labelWidth)
        {
        }

        /// <summary>
        /// Keeps the CSShapeLabelObject conversion, which itself defers to CSLabelObject first,
        /// except that an unchanged Type value becomes the localized Rectangle name.
        /// </summary>
        protected override object convertProperty(string propertyName, object propertyValue)
        {
            object result = base.convertProperty(propertyName, propertyValue);
            if (result.ToString() == propertyValue.ToString())
            {
                if (propertyName == "Type")
                {
                    result = DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.Rectangle;
                }
            }
            return result;
        }
    }
}
