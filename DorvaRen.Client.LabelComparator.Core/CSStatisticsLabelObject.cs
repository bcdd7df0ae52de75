/*
 * Summarizes a native Document as a non-drawable statistics label object with seven counts: all
 * document objects, variables (shown under the data-sources label), images, barcodes, texts,
 * shapes (shown as drawings) and OLE objects. GetProperties lists all seven counts.
 * GetDifferentProperties checks them in the same order and adds a row to each list only where the
 * two documents' counts differ, so the two lists stay aligned. The object sits under the
 * document-properties category node.
 */
using System;
using System.Drawing;
using Tkx.Lppa;
using Tkx.Lppa.Collections;
using DorvaRen.Client.LabelComparator.Core.Localization.CoreResources;

namespace DorvaRen.Client.LabelComparator.Core
{
    public class CSStatisticsLabelObject : CSLabelObject
    {
        public CSStatisticsLabelObject(object nativeObject) : base(nativeObject) { }

        public override string ObjectName
        {
            get
            {
                return "Statistics";
            }
        }
        protected override string RCWType
        {
            // Always throws, since no runtime type name exists for this object.
            get { throw new ApplicationException(CoreResources.ApplicationExceptionNonSupportedOperation); }
        }

        public override string DisplayName
        {
            get
            {
                // The display name is read directly from a localized resource, not looked up by
                // ObjectName.
                return CoreResources.Statistics;
            }
        }

        public override PropertyGridList GetProperties()
        {
            PropertyGridList res = new PropertyGridList();

            var lppaDoc = nativeObject as Document;

            // When the wrapped object is not a Document, an empty list is returned.
            if (lppaDoc == null)
                return res;

            // Each row pairs a localized label with a count read from the native collections at
            // call time.
            res.Add(new CustomProperty(CoreResources.Objects, lppaDoc.DocObjects.Count, true, true));
            res.Add(new CustomProperty(CoreResources.DataSources, lppaDoc.Variables.Count, true, true));
            res.Add(new CustomProperty(CoreResources.Images, lppaDoc.DocObjects.Images.Count, true, true));
            res.Add(new CustomProperty(CoreResources.Barcodes, lppaDoc.DocObjects.Barcodes.Count, true, true));
            res.Add(new CustomProperty(CoreResources.Texts, lppaDoc.DocObjects.Texts.Count, true, true));
            res.Add(new CustomProperty(CoreResources.Drawings, lppaDoc.DocObjects.Shapes.Count, true, true));
            res.Add(new CustomProperty(CoreResources.OLEObjects, lppaDoc.DocObjects.OLEObjects.Count, true, true));


            return res;
        }

        public override void GetDifferentProperties(LabelObject objToCompare, out PropertyGridList thisObjChangedPropList, out PropertyGridList objToCompareChangedPropList)
        {
            thisObjChangedPropList = new PropertyGridList();
            objToCompareChangedPropList = new PropertyGridList();
            var lppaDoc = nativeObject as Document;
            var lppaDocToCompare = objToCompare.NativeObject as Document;

            // Both sides must be Documents; otherwise both lists stay empty.
            if (lppaDoc == null || lppaDocToCompare == null)
                return;

            // Each count check is independent, so several row pairs can be added. For example, 12
            // objects against 10 with 3 texts against 3 adds only the Objects row to each list.
            if (lppaDoc.DocObjects.Count != lppaDocToCompare.DocObjects.Count)
            {
                // Both rows carry the same label, each with its own document's count.
                thisObjChangedPropList.Add(new CustomProperty(CoreResources.Objects, lppaDoc.DocObjects.Count, true, true));
                objToCompareChangedPropList.Add(new CustomProperty(CoreResources.Objects, lppaDocToCompare.DocObjects.Count, true, true));
            }

            // Variables are compared under the data-sources label, matching GetProperties.
            if (lppaDoc.Variables.Count != lppaDocToCompare.Variables.Count)
            {
                thisObjChangedPropList.Add(new CustomProperty(CoreResources.DataSources, lppaDoc.Variables.Count, true, true));
                objToCompareChangedPropList.Add(new CustomProperty(CoreResources.DataSources, lppaDocToCompare.Variables.Count, true, true));
            }

            if (lppaDoc.DocObjects.Images.Count != lppaDocToCompare.DocObjects.Images.Count)
            {
                thisObjChangedPropList.Add(new CustomProperty(CoreResources.Images, lppaDoc.DocObjects.Images.Count, true, true));
                objToCompareChangedPropList.Add(new CustomProperty(CoreResources.Images, lppaDocToCompare.DocObjects.Images.Count, true, true));
            }

            if (lppaDoc.DocObjects.Barcodes.Count != lppaDocToCompare.DocObjects.Barcodes.Count)
            {
                thisObjChangedPropList.Add(new CustomProperty(CoreResources.Barcodes, lppaDoc.DocObjects.Barcodes.Count, true, true));
                objToCompareChangedPropList.Add(new CustomProperty(CoreResources.Barcodes, lppaDocToCompare.DocObjects.Barcodes.Count, true, true));
            }

            if (lppaDoc.DocObjects.Texts.Count != lppaDocToCompare.DocObjects.Texts.Count)
            {
                thisObjChangedPropList.Add(new CustomProperty(CoreResources.Texts, lppaDoc.DocObjects.Texts.Count, true, true));
                objToCompareChangedPropList.Add(new CustomProperty(CoreResources.Texts, lppaDocToCompare.DocObjects.Texts.Count, true, true));
            }

            // Shapes are compared under the drawings label, as in GetProperties.
            if (lppaDoc.DocObjects.Shapes.Count != lppaDocToCompare.DocObjects.Shapes.Count)
            {
                thisObjChangedPropList.Add(new CustomProperty(CoreResources.Drawings, lppaDoc.DocObjects.Shapes.Count, true, true));
                objToCompareChangedPropList.Add(new CustomProperty(CoreResources.Drawings, lppaDocToCompare.DocObjects.Shapes.Count, true, true));
            }

            // The OLE objects count is checked last, matching the last row of GetProperties.
            if (lppaDoc.DocObjects.OLEObjects.Count != lppaDocToCompare.DocObjects.OLEObjects.Count)
            {
                thisObjChangedPropList.Add(new CustomProperty(CoreResources.OLEObjects, lppaDoc.DocObjects.OLEObjects.Count, true, true));
                objToCompareChangedPropList.Add(new CustomProperty(CoreResources.OLEObjects, lppaDocToCompare.DocObjects.OLEObjects.Count, true, true));
            }
        }

        public override INode ParentNode
        {
            get { return parentNode; }
        }
        #region Call Delegate
        /// <summary>
        /// A new category node is created for each instance, and ParentNode returns it unchanged.
        /// </summary>
        private INode parentNode = new DocumentPropertiesCategory();
        #endregion Call Delegate

        public override void Draw(Graphics surface, Color color, float selectionBorderWidth)
        {
            // Do Nothing, non drawable object
        }
    }
}
