/*
 * Shows a formula label object from the native library under a formula category and converts its
 * property values to text for display. convertProperty defers to CSLabelObject first. When that
 * leaves a value's text unchanged, it maps the database type and trigger mode enums to localized
 * strings and returns several flag and name fields as plain text. The raw _Value field is hidden
 * from the display list.
 */
using System.Collections.Generic;
using System.Drawing;
using DorvaRen.Client.LabelComparator.Core.Localization.CoreResources;
using DorvaRen.Common.Localization;

namespace DorvaRen.Client.LabelComparator.Core
{
    public class CSFormulaLabelObject : CSLabelObject
    {
        /// <summary>
        /// One FormulaCategory per instance, returned unchanged by ParentNode.
        /// </summary>
        private INode parentNode = new FormulaCategory();
        public override INode ParentNode
        {
            get
            {
                return this.parentNode;
            }
        }
        public CSFormulaLabelObject(object nativeObject)
            : base(nativeObject)
        {
        }
        protected override string RCWType
        {
            get
            {
                return "Tkx.Lppa.Formula";
            }
        }

        public override string ObjectName
        {
            // Reads Name from the wrapped Tkx.Lppa.Formula; the cast throws for any other native
            // type.
            get { return ((Tkx.Lppa.Formula)nativeObject).Name; }
        }

        protected override System.Collections.Generic.List<string> NotDisplayedFields
        {
            get
            {
                // Extends the base hidden-field list with _Value.
                System.Collections.Generic.List<string> list = base.NotDisplayedFields;
                list.Add("_Value");
                return list;
            }
        }

        protected override object convertProperty(string propertyName, object propertyValue)
        {
            // The cases below apply only when the base conversion's text equals the raw value's
            // text; a value the base already converted is returned from the last line instead.
            if (base.convertProperty(propertyName, propertyValue).ToString() == propertyValue.ToString())
            {
                switch (propertyName)
                {
                    // IncludeInLogFile, ISO, SharedCounter, CounterUse, BaseType and TableName are
                    // each returned as their plain ToString text.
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
                    case "DatabaseType":
                        // A database type outside the four listed members falls back to the enum's
                        // own name.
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
                        // Only two trigger modes have localized names; any other mode is shown by
                        // its enum name.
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
                        return base.convertProperty(propertyName, propertyValue);
                }
            }
            // The base result is computed again here rather than reused from the check above.
            return base.convertProperty(propertyName, propertyValue);
        }

        public override void Draw(Graphics surface, Color color, float selectionBorderWidth)
        {

        }
    }
}
