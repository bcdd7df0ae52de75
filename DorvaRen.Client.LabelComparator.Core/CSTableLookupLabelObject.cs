/*
 * Wraps a native table lookup variable for the label comparator, and converts its properties case
 * for case like the formula variable. During comparison, NotDisplayedFields gives the properties
 * to skip, and each remaining one goes through convertProperty. That method first tries the base
 * conversion and applies the lookup mappings only when the base left the text unchanged.
 * ObjectName casts the native object to Tkx.Lppa.TableLookup, and Draw is empty, so the object
 * never appears in the preview.
 */
using System.Collections.Generic;
using System.Drawing;
using DorvaRen.Client.LabelComparator.Core.Localization.CoreResources;
using DorvaRen.Common.Localization;

namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// Describes a table lookup variable. Its properties mirror the formula variable's, under a
    /// table lookup category.
    /// </summary>
    public class CSTableLookupLabelObject : CSLabelObject
    {
        /// <summary>
        /// One category node per instance, created when the object is built.
        /// </summary>
        private INode parentNode = new TableLookupCategory();
        public override INode ParentNode
        {
            get
            {
                return this.parentNode;
            }
        }
        /// <summary>
        /// No object type or label size is passed here, unlike the barcode and text elements, so
        /// the single-argument base constructor is used.
        /// </summary>
        public CSTableLookupLabelObject(object nativeObject)
            : base(nativeObject)
        {
        }
        protected override string RCWType
        {
            get
            {
                return "Tkx.Lppa.TableLookup";
            }
        }

        public override string ObjectName
        {
            // The cast throws InvalidCastException if the wrapped object is not a
            // Tkx.Lppa.TableLookup.
            get { return ((Tkx.Lppa.TableLookup)nativeObject).Name; }
        }

        /// <summary>
        /// "FormOrder" is hidden from the comparison for this kind only.
        /// </summary>
        protected override System.Collections.Generic.List<string> NotDisplayedFields
        {
            get
            {
                System.Collections.Generic.List<string> list = base.NotDisplayedFields;
                // Added on top of the names the base list already holds, which stay hidden too.
                list.Add("FormOrder");
                return list;
            }
        }

        /// <summary>
        /// propertyValue must not be null, because the test below calls ToString on it before any
        /// case is chosen.
        /// </summary>
        protected override object convertProperty(string propertyName, object propertyValue)
        {
            // Lookup-specific names apply only when the base returns the value unchanged.
            if (base.convertProperty(propertyName, propertyValue).ToString() == propertyValue.ToString())
            {
                switch (propertyName)
                {
                    // These flag and name properties are shown as their plain text with no
                    // localization.
                    case "IncludeInLogFile":
                        return propertyValue.ToString();
                    case "ISO":
                        return propertyValue.ToString();
                    case "SharedCounter":
                        return propertyValue.ToString();
                    case "CounterUse":
                        return propertyValue.ToString();
                    case "BaseType":
                        return propertyValue.ToString();
                    // The unboxing cast requires propertyValue to hold a DatabaseType value or one
                    // of its underlying integer type.
                    case "DatabaseType":
                        // The four known database kinds get localized names. Other values show as
                        // their enum text.
                        switch ((Tkx.Lppa.DatabaseType)propertyValue)
                        {
                            case Tkx.Lppa.DatabaseType.DB_TYPE_NULL:
                                return CoreResources.lppxDatabaseTypeNull;
                            case Tkx.Lppa.DatabaseType.DB_TYPE_OLEDB:
                                return CoreResources.lppxDatabaseTypeOLEDB;
                            case Tkx.Lppa.DatabaseType.DB_TYPE_ODBC:
                                return CoreResources.lppxDatabaseTypeODBC;
                            case Tkx.Lppa.DatabaseType.DB_TYPE_ASCII:
                                return CoreResources.lppxDatabaseTypeASCII;
                            default:
                                return propertyValue.ToString();
                        }
                    case "TableName":
                        return propertyValue.ToString();
                    case "TriggerMode":
                        // Only the two listed trigger modes are localized. Others keep their enum
                        // text.
                        switch ((Tkx.Lppa.TriggerMode)propertyValue)
                        {
                            case Tkx.Lppa.TriggerMode.MODE_NUMBER_OF_PRINTED_LABELS:
                                return CoreResources.lppxNumberOfPrintedLabels;
                            case Tkx.Lppa.TriggerMode.MODE_RESET_ON_ANOTHER_COUNTER:
                                return CoreResources.lppxResetOfAnotherCounter;
                            default:
                                return propertyValue.ToString();
                        }
                    default:
                        // Any other property name keeps the base conversion.
                        return base.convertProperty(propertyName, propertyValue);
                }
            }
            // Reached when the base changed the value's text. Every lookup case is then skipped,
            // and the base result comes from a second call.
            return base.convertProperty(propertyName, propertyValue);
        }

        /// <summary>
        /// Draws nothing; the object appears only in the property list.
        /// </summary>
        public override void Draw(Graphics surface, Color color, float selectionBorderWidth)
        {

        }
    }
}
