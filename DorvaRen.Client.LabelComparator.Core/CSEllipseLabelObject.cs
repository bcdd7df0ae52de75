/*
 * Represents an ellipse shape from the native library, built with the SHAPE_ELLIPSE type and the
 * label's height and width, and grouped under its own EllipseCategory node.
 */
using System;
using DorvaRen.Common.Localization;

namespace DorvaRen.Client.LabelComparator.Core
{
    public class CSEllipseLabelObject : CSShapeLabelObject
    {
        private INode parentNode = new EllipseCategory();
        public override INode ParentNode
        {
            get
            {
                return this.parentNode;
            }
        }
        public CSEllipseLabelObject(object nativeObject, int labelHeight, int labelWidth)
            : base(Tkx.Lppa.DocObjectType.SHAPE_ELLIPSE, nativeObject, labelHeight, labelWidth)
        {
        }

        /// <summary>
        /// Takes the CSShapeLabelObject conversion once; Type becomes the localized Ellipse name
        /// only if that left the text unchanged, otherwise the base result stands.
        /// </summary>
        protected override object convertProperty(string propertyName, object propertyValue)
        {
            object result = base.convertProperty(propertyName, propertyValue);
            if (result.ToString() == propertyValue.ToString())
            {
                if (propertyName == "Type")
                {
                    result = DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.Ellipse;
                }
            }
            return result;
        }
    }
}
