/*
 * Represents an embedded OLE object from the native library, created with the OLE_OBJ type and the
 * label's size and grouped under an OLEObjectCategory. The embedded object and its server are
 * hidden from display, and only Type gets a localized name.
 */
using System.Collections.Generic;
using System;
using DorvaRen.Common.Localization;

namespace DorvaRen.Client.LabelComparator.Core
{
    public class CSOLEObjectLabelObject : CSLabelObject
    {
        private INode parentNode = new OLEObjectCategory();
        public override INode ParentNode
        {
            get
            {
                return this.parentNode;
            }
        }
        public CSOLEObjectLabelObject(object nativeObject, int labelHeight, int labelWidth)
            : base(Tkx.Lppa.DocObjectType.OLE_OBJ, nativeObject, labelHeight, labelWidth)
        {
        }

        protected override string RCWType
        {
            get { return "Tkx.Lppa.OLEObject"; }
        }

        protected override System.Collections.Generic.List<string> NotDisplayedFields
        {
            get
            {
                // Object and ConnectedServer are appended to the base list so they are left out of
                // the shown fields.
                System.Collections.Generic.List<string> list = base.NotDisplayedFields;
                list.Add("Object");
                list.Add("ConnectedServer");
                return list;
            }
        }

        protected override object convertProperty(string propertyName, object propertyValue)
        {
            // The base conversion is done once and its result reused; Type is relabeled as
            // OLEObject only if that result's text matches the raw value.
            object result = base.convertProperty(propertyName, propertyValue);
            if (result.ToString() == propertyValue.ToString())
            {
                if (propertyName == "Type")
                {
                    result = DorvaRen.Client.LabelComparator.Core.Localization.CoreResources.CoreResources.OLEObject;
                }
            }
            return result;
        }
    }
}
