/*
 * Exposes a native DocumentProperties collection as one non-drawable label object named
 * MainDocumentProperties. GetProperties reads eight entries by index in a fixed order and shows
 * each under its localized name. GetDifferentProperties reads the same entries from both documents
 * and adds a row to each list only where the values differ, so the two lists stay aligned row for
 * row. The object is placed under a document-properties category node.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Tkx.Lppa;
using DorvaRen.Client.LabelComparator.Core.Localization.CoreResources;

namespace DorvaRen.Client.LabelComparator.Core
{
    public class CSDocPropsLabelObject : CSLabelObject
    {
        public CSDocPropsLabelObject(object nativeObject) : base(nativeObject)
        {

        }

        protected override string RCWType
        {
            // Asking for the runtime type name always throws, so callers must not rely on it for
            // this object.
            get { throw new ApplicationException(CoreResources.ApplicationExceptionNonSupportedOperation); }
        }

        public override string ObjectName
        {
            get
            {
                return "MainDocumentProperties";
            }
        }

        public override string DisplayName
        {
            get
            {
                // The localized text is looked up with the fixed object name as the resource key.
                return CoreResources.ResourceManager.GetString(this.ObjectName);
            }
        }

        protected override List<string> NotDisplayedFields
        {
            // An empty list means no field is hidden.
            get { return new List<string>(); }
        }

        public override PropertyGridList GetProperties()
        {
            var res = new PropertyGridList();

            // Display order of the indexed properties.
            int[] propsOrder = { 4, 5, 6, 1, 2, 3, 7, 8 };

            for (int i = 0; i < propsOrder.Length; ++i)
            {
                var docProp = ((DocumentProperties)nativeObject)[propsOrder[i]];
                // The native property name is the resource key for the label, and the value is
                // shown as it is, without passing through convertProperty.
                res.Add(new CustomProperty(CoreResources.ResourceManager.GetString(docProp.Name), docProp.Value, true, true));
            }

            return res;
        }

        protected override object convertProperty(string propertyName, object propertyValue)
        {
            // Every value is turned into its ToString text.
            return propertyValue.ToString();
        }

        public override void GetDifferentProperties(LabelObject objToCompare, out PropertyGridList thisObjChangedPropList, out PropertyGridList objToCompareChangedPropList)
        {
            thisObjChangedPropList = new PropertyGridList();
            objToCompareChangedPropList = new PropertyGridList();

            // The same eight indices, in the same order, as GetProperties shows.
            int[] propsOrder = { 4, 5, 6, 1, 2, 3, 7, 8 };

            for (int i = 0; i < propsOrder.Length; ++i)
            {
                // If reading an index from either side throws, that index is skipped silently and
                // the loop goes on to the next.
                try
                {

                    var thisProp = ((DocumentProperties)nativeObject)[propsOrder[i]];
                    var objProp = ((DocumentProperties)(objToCompare.NativeObject))[propsOrder[i]];

                    // A null value on one side differs from a value on the other.
                    if (!Equals(thisProp.Value, objProp.Value))
                    {
                        thisObjChangedPropList.Add(new CustomProperty(CoreResources.ResourceManager.GetString(thisProp.Name), thisProp.Value, true, true));
                        objToCompareChangedPropList.Add(new CustomProperty(CoreResources.ResourceManager.GetString(objProp.Name), objProp.Value, true, true));
                    }
                }
                catch (Exception) { }
            }
            

        }

        public override INode ParentNode
        {
            get { return parentNode; }
        }
        #region Call Delegate
        private INode parentNode = new DocumentPropertiesCategory();
        #endregion Call Delegate

        public override void Draw(Graphics surface, Color color, float selectionBorderWidth)
        {
            // Do Nothing, non drawable object
        }
    }
}
