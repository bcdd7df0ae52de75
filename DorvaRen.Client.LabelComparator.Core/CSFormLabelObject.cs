/*
 * Wraps a form field object whose native type is Tkx.Lppa.Free, reusing CSFreeLabelObject's
 * behaviour but listing it under a FormCategory node.
 */
using System.Drawing;
using DorvaRen.Common.Localization;

namespace DorvaRen.Client.LabelComparator.Core
{
    public class CSFormLabelObject : CSFreeLabelObject
    {
        private INode parentNode = new FormCategory();
        public override INode ParentNode
        {
            get
            {
                return this.parentNode;
            }
        }
        public CSFormLabelObject(object nativeObject)
            : base(nativeObject)
        {
        }
        protected override string RCWType
        {
            get
            {
                return "Tkx.Lppa.Free";
            }
        }

        /// <summary>
        /// The cast to Tkx.Lppa.Free throws for any other native type; RCWType names the same type.
        /// </summary>
        public override string ObjectName
        {
            get { return ((Tkx.Lppa.Free)nativeObject).Name; }
        }

        public override void Draw(Graphics surface, Color color, float selectionBorderWidth)
        {

        }
    }
}
