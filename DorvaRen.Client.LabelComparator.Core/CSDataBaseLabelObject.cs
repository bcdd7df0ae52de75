/*
 * Wraps a native Free object as a label object. Its name comes from the native Name. It sits under
 * a database category node, not the base class's node, and it draws nothing.
 */
using System.Drawing;
using Tkx.Lppa;
using System;

namespace DorvaRen.Client.LabelComparator.Core
{
    public class CSDataBaseLabelObject : CSFreeLabelObject
    {
        public CSDataBaseLabelObject(object nativeObject) : base(nativeObject) { }

        public override INode ParentNode
        {
            get { return parentNode; }
        }
        #region Call Delegate
        private INode parentNode = new DatabaseCategory();
        #endregion Call Delegate
        protected override string RCWType
        {
            get { return "Tkx.Lppa.Free"; }
        }

        public override string ObjectName
        {
            get
            {
                // The native object must be a Free, because any other type makes this cast throw.
                return ((Free)nativeObject).Name;
            }
        }

        public override void Draw(Graphics surface, Color color, float selectionBorderWidth)
        {
            // Do Nothing, non drawable object
        }
    }
}
