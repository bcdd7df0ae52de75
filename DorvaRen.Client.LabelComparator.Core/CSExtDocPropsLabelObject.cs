/*
 * Exposes selected properties of a native Document as a non-drawable label object for the extended
 * document properties. Only public properties whose names are in the displayed-field list are
 * read, by reflection. Each value passes through convertProperty, which turns the optimization
 * mode into localized text and wraps Background in a display type. GetDifferentProperties compares
 * the same fields across two documents and adds matching rows to both lists only for fields that
 * differ, comparing Background member by member rather than as a whole. Any property that throws
 * while being read is skipped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using Tkx.Lppa;
using Tkx.Lppa.Collections;
using DorvaRen.Client.LabelComparator.Core.Localization.CoreResources;

namespace DorvaRen.Client.LabelComparator.Core
{
    public class CSExtDocPropsLabelObject : CSLabelObject
    {
        /// <summary>
        /// Names of the Document properties to show and compare; other public properties are
        /// ignored. The names also serve as resource keys for the row labels.
        /// </summary>
        private List<string> _displayedFields;
        public CSExtDocPropsLabelObject(object nativeObject) : base(nativeObject)
        {
            _displayedFields = new List<string>
            {
                "WindowsGraphicalEmulation",
                "IsResolutionIndependentWysiwyg",
                "Background",
                "RefreshDatabaseBeforePrinting",
                "PrintingOptimizationMode",
                "Version"
            };
        }

        protected override string RCWType
        {
            // Always throws, since this object has no runtime type name to report.
            get { throw new ApplicationException(CoreResources.ApplicationExceptionNonSupportedOperation); }
        }

        public override string ObjectName
        {
            get
            {
                return "ExtendedDocumentProperties";
            }
        }

        public override string DisplayName
        {
            get
            {
                return CoreResources.ExtendedDocumentProperties;
            }
        }

        protected List<string> DisplayedFields
        {
            get { return _displayedFields; }
        }

        public override PropertyGridList GetProperties()
        {
            var res = new PropertyGridList();

            var nativeDocument = nativeObject as Document;

            // When the wrapped object is not a Document, an empty list is returned instead of an
            // error.
            if (nativeDocument == null)
                return res;

            // Reflection runs over the runtime type of the native object, so rows come in the
            // order GetProperties returns them, not the order of the displayed-field list.
            var props = nativeObject.GetType().GetProperties();

            foreach (var prop in props)
            {
                try
                {
                    if (!DisplayedFields.Contains(prop.Name))
                        continue;

                    // A property with no matching resource key gets the null label that the
                    // resource manager returns for a missing key.
                    res.Add(new CustomProperty(CoreResources.ResourceManager.GetString(prop.Name),
                                               convertProperty(prop.Name, prop.GetValue(nativeObject, null)), true, true));
                }
                catch (Exception) { }
            }

            return res;
        }

        public override void GetDifferentProperties(LabelObject objToCompare, out PropertyGridList thisObjChangedPropList, out PropertyGridList objToCompareChangedPropList)
        {
            thisObjChangedPropList = new PropertyGridList();
            objToCompareChangedPropList = new PropertyGridList();

            var nativeDocument = nativeObject as Document;
            var objDocument = objToCompare.NativeObject as Document;

            // Both sides must be Documents; otherwise both lists stay empty.
            if (nativeDocument == null || objDocument == null)
                return;

            var props = nativeObject.GetType().GetProperties();

            foreach (var prop in props)
            {
                try
                {
                    if (!DisplayedFields.Contains(prop.Name))
                        continue;

                    // Every field except Background is compared with Equals on the raw values,
                    // before any conversion.
                    if (!prop.Name.Equals("Background"))
                    {
                        // A null value on one side differs from a value on the other.
                        if (!Equals(prop.GetValue(nativeObject, null), prop.GetValue(objToCompare.NativeObject, null)))
                        {
                            thisObjChangedPropList.Add(new CustomProperty(CoreResources.ResourceManager.GetString(prop.Name),
                                convertProperty(prop.Name, prop.GetValue(nativeObject, null)), true, true));

                            objToCompareChangedPropList.Add(new CustomProperty(CoreResources.ResourceManager.GetString(prop.Name),
                                convertProperty(prop.Name, prop.GetValue(objToCompare.NativeObject, null)), true, true));
                        }
                    }
                    else if (prop.Name.Equals("Background"))
                    {
                        var val1 = prop.GetValue(nativeObject, null);
                        var val2 = prop.GetValue(objToCompare.NativeObject, null);

                        // The members to compare come from the runtime type of this side's
                        // Background value.
                        var typeProps = val1.GetType().GetProperties();

                        foreach (var typeProp in typeProps)
                        {
                            // One row pair is added for the first differing member, since each row
                            // shows the whole Background; a null member reads as empty text.
                            if (!Convert.ToString(typeProp.GetValue(val1, null)).Equals(Convert.ToString(typeProp.GetValue(val2, null))))
                            {
                                thisObjChangedPropList.Add(new CustomProperty(CoreResources.ResourceManager.GetString(prop.Name),
                                                                              convertProperty(prop.Name, prop.GetValue(nativeObject, null)), true, true));

                                objToCompareChangedPropList.Add(new CustomProperty(CoreResources.ResourceManager.GetString(prop.Name),
                                                                convertProperty(prop.Name, prop.GetValue(objToCompare.NativeObject, null)), true, true));
                                break;
                            }
                        }
                    }
                }
                catch (Exception ) { }
            }
        }

        protected override object convertProperty(string propertyName, object propertyValue)
        {
            // The conversions here apply only when the base conversion leaves the value's text
            // unchanged; when the base changes the text, its result wins. For example, if the base
            // returns a PrintingOptimizationMode unchanged, the switch below maps it to localized
            // text.
            if (Convert.ToString(base.convertProperty(propertyName, propertyValue)) == Convert.ToString(propertyValue))
            {
                switch (propertyName)
                {
                    case "PrintingOptimizationMode":
                        {
                            switch ((PrintingOptimizationMode)propertyValue)
                            {
                                case PrintingOptimizationMode.lppoAllPrinters:
                                    return CoreResources.OptimizationAllPrinters;

                                case PrintingOptimizationMode.lppoNone:
                                    return CoreResources.OptimizationNone;

                                case PrintingOptimizationMode.lppoThermalPrintersOnly:
                                    return CoreResources.OptimizationThermalPrintersOnly;

                                default:
                                    // A mode value not listed above falls back to its plain text.
                                    return propertyValue.ToString();
                            }
                        }
                    case "Background":
                        {
                            // The native Background is wrapped in the local Background type for
                            // display.
                            return (new Background((Tkx.Lppa.Background)propertyValue));
                        }
                    default:
                        return base.convertProperty(propertyName, propertyValue);
                }
            }
            return base.convertProperty(propertyName, propertyValue);
        }
        public override INode ParentNode
        {
            get { return parentNode; }
        }
        #region Call Delegate
        /// <summary>
        /// This is the same document-properties category node type used for the main document
        /// properties.
        /// </summary>
        private INode parentNode = new DocumentPropertiesCategory();
        #endregion Call Delegate

        public override void Draw(Graphics surface, Color color, float selectionBorderWidth)
        {
            // Do Nothing, non drawable object
        }
    }
}
