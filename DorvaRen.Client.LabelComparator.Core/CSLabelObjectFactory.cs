/*
 * Chooses the wrapper class for a native label item. Document objects are dispatched on their
 * DocObjectType and data sources on their DataSourceType. RF tags, document properties and page
 * setup each have a single wrapper. The label height and width go to every document-object and
 * RF-tag wrapper.
 */
using System;
using Tkx.Lppa;

namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// Creates the wrapper that fits a native label object, data source or setting.
    /// </summary>
    public static class CSLabelObjectFactory
    {
        /// <summary>
        /// Kinds without a wrapper of their own, such as polylines, are wrapped as plain shapes.
        /// </summary>
        public static CSLabelObject CreateCSLabelObject(DocObjectType type, object nativeObject, int labelHeight, int labelWidth, DocObjects docObjects)
        {
            // The native object is passed on untyped. The wrapper chosen relies on `type` alone,
            // because nothing here checks that nativeObject really is of that kind.
            switch (type)
            {
                // Note the argument order: height comes before width.
                case DocObjectType.TEXT_OBJ:
                    return new CSTextLabelObject(nativeObject, labelHeight, labelWidth);
                case DocObjectType.BARCODE_OBJ:
                    return new CSBarcodeLabelObject(nativeObject, labelHeight, labelWidth);
                case DocObjectType.IMAGE_OBJ:
                    return new CSImageLabelObject(nativeObject, labelHeight, labelWidth);
                case DocObjectType.SHAPE_LINE:
                    return new CSLineLabelObject(nativeObject, labelHeight, labelWidth);
                case DocObjectType.SHAPE_RECT:
                    return new CSRectangleLabelObject(nativeObject, labelHeight, labelWidth);
                case DocObjectType.SHAPE_ELLIPSE:
                    return new CSEllipseLabelObject(nativeObject, labelHeight, labelWidth);
                case DocObjectType.SHAPE_POLYGON:
                    return new CSPolygonLabelObject(nativeObject, labelHeight, labelWidth);
                case DocObjectType.SHAPE_OBLIQUE:
                    return new CSObliqueLabelObject(nativeObject, labelHeight, labelWidth);
                case DocObjectType.SHAPE_ROUNDEDRECT:
                    return new CSRoundRectLabelObject(nativeObject, labelHeight, labelWidth);
                case DocObjectType.OLE_OBJ:
                    return new CSOLEObjectLabelObject(nativeObject, labelHeight, labelWidth);
                case DocObjectType.LISTFIELD_OBJ:
                    return new CSListFieldLabelObject(nativeObject, labelHeight, labelWidth);
                case DocObjectType.RICHTEXT_OBJ:
                    return new CSRichTextLabelObject(nativeObject, labelHeight, labelWidth);
                case DocObjectType.TEXTART_OBJ:
                    return new CSTextArtLabelObject(nativeObject, labelHeight, labelWidth);
                // This branch catches every type value without its own case, including numbers the
                // enum does not name. The type is passed on so the generic wrapper still knows
                // which kind it holds.
                default:
                    return new CSShapeLabelObject(type, nativeObject, labelHeight, labelWidth);
            }
        }

        public static CSLabelObject CreateCSDataSourceLabelObject(DataSourceType dataSourceType, Variable variable, Variables variables)
        {
            // This method has no fallback, unlike the document-object dispatch. A type outside
            // these seven cases throws ArgumentOutOfRangeException, and the offending value is
            // stored in the exception's ActualValue.
            switch (dataSourceType)
            {
                case DataSourceType.DS_FREE:
                    return new CSFreeLabelObject(variable);
                case DataSourceType.DS_COUNTER:
                    return new CSCounterLabelObject(variable);
                case DataSourceType.DS_FROM_FORMULA:
                    return new CSFormulaLabelObject(variable);
                case DataSourceType.DS_TABLE_LOOkUP:
                    return new CSTableLookupLabelObject(variable);
                case DataSourceType.DS_DATE:
                    return new CSDateLabelObject(variable);
                case DataSourceType.DS_FORM:
                    return new CSFormLabelObject(variable);
                case DataSourceType.DS_DATABASE:
                    return new CSDataBaseLabelObject(variable);
                default:
                    throw new ArgumentOutOfRangeException(nameof(dataSourceType), dataSourceType, null);
            }
        }

        /// <summary>
        /// Every RF tag gets the same wrapper, sized by the label like the document objects.
        /// </summary>
        public static CSLabelObject CreateCSRfTagLabelObject(RfTag rfTag, int labelHeight, int labelWidth)
        {
            return new CSRfTagLabelObject(rfTag, labelHeight, labelWidth);
        }

        public static CSLabelObject CreateCSDocumentPropertiesLabelObject(DocumentProperties documentProperties)
        {
            // Document properties and page setup are not drawn objects, so their wrappers take no
            // label size.
            return new CSDocPropsLabelObject(documentProperties);
        }

        public static CSLabelObject CreateCSPageSetupLabelObject(Format format)
        {
            return new CSPageSetupLabelObject(format);
        }
    }
}
