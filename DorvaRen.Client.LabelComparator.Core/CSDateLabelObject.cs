/*
 * Presents a date label object from the native Tkx.Lppa library under a date category and turns
 * its raw property values into display text. convertProperty lets CSLabelObject try each value
 * first. When that leaves the text unchanged, it maps the data source and offset unit enums to
 * localized resource strings and returns a few fields as plain text. NotDisplayedFields hides the
 * raw _Value field, and ObjectName reads the name straight from the wrapped Tkx.Lppa.DateTime.
 */
using System.Collections.Generic;
using System.Drawing;
using System;
using DorvaRen.Client.LabelComparator.Core.Localization.CoreResources;
using DorvaRen.Common;
using DorvaRen.Common.Localization;

namespace DorvaRen.Client.LabelComparator.Core
{
    public class CSDateLabelObject : CSLabelObject
    {
        /// <summary>
        /// Each instance creates its own DateCategory, and ParentNode returns that same node for
        /// the object's lifetime.
        /// </summary>
        private INode parentNode = new DateCategory();
        public override INode ParentNode
        {
            get
            {
                return this.parentNode;
            }
        }
        public CSDateLabelObject(object nativeObject)
            : base(nativeObject)
        {
        }
        /// <summary>
        /// Names the native wrapper type; it matches the Tkx.Lppa.DateTime cast that ObjectName
        /// applies to nativeObject.
        /// </summary>
        protected override string RCWType
        {
            get
            {
                return "Tkx.Lppa.DateTime";
            }
        }

        public override string ObjectName
        {
            // The cast throws InvalidCastException if nativeObject is not a Tkx.Lppa.DateTime.
            get { return ((Tkx.Lppa.DateTime)nativeObject).Name; }
        }

        protected override System.Collections.Generic.List<string> NotDisplayedFields
        {
            get
            {
                // Starts from the base list of hidden fields and appends _Value, so the raw value
                // is left out of the displayed properties.
                System.Collections.Generic.List<string> list = base.NotDisplayedFields;
                list.Add("_Value");
                return list;
            }
        }

        /// <summary>
        /// propertyValue must not be null, because ToString is called on it in the comparison
        /// below.
        /// </summary>
        protected override object convertProperty(string propertyName, object propertyValue)
        {
            // The base conversion runs first. The date-specific names below apply only when the
            // base hands back text equal to the raw value. If the base did change the value, its
            // result is returned.
            if (base.convertProperty(propertyName, propertyValue).ToString() == propertyValue.ToString())
            {
                switch (propertyName)
                {
                    // A known DataSource member becomes its localized name; anything else falls
                    // back to the enum's own ToString text.
                    case "DataSource":
                        switch ((Tkx.Lppa.DataSourceType)propertyValue)
                        {
                            case Tkx.Lppa.DataSourceType.DS_DATE:
                                return CoreResources.lppxDataSourceDate;
                            case Tkx.Lppa.DataSourceType.DS_TABLE_LOOkUP:
                                return CoreResources.lppxDataSourceTableLookup;
                            case Tkx.Lppa.DataSourceType.DS_FREE:
                                return CoreResources.lppxDataSourceFree;
                            case Tkx.Lppa.DataSourceType.DS_FROM_FORMULA:
                                return CoreResources.lppxDataSourceFormula;
                            case Tkx.Lppa.DataSourceType.DS_FORM:
                                return CoreResources.lppxDataSourceForm;
                            case Tkx.Lppa.DataSourceType.DS_DATABASE:
                                return CoreResources.lppxDataSourceDataBase;
                            case Tkx.Lppa.DataSourceType.DS_COUNTER:
                                return CoreResources.lppxDataSourceCounter;
                            default:
                                return propertyValue.ToString();
                        }
                    // This field, OffsetVariableObject and OffsetValue return their plain ToString
                    // text without any further base conversion.
                    case "IncludeInLogFile":
                        return propertyValue.ToString();
                    case "OffsetVariableObject":
                        return propertyValue.ToString();
                    case "OffsetUnit":
                        // Unlike DataSource, an OffsetUnit other than minute, hour, day or month
                        // maps to the localized Undefined text rather than the raw enum name.
                        switch ((Tkx.Lppa.OffsetUnit)propertyValue)
                        {
                            case Tkx.Lppa.OffsetUnit.OFF_MINUTE:
                                return CoreResources.Minute;
                            case Tkx.Lppa.OffsetUnit.OFF_HOUR:
                                return CoreResources.Hour;
                            case Tkx.Lppa.OffsetUnit.OFF_DAY:
                                return CoreResources.Day;
                            case Tkx.Lppa.OffsetUnit.OFF_MONTH:
                                return CoreResources.Mounth;
                            default:
                                return CoreResources.Undefined;
                        }
                    case "OffsetValue":
                        return propertyValue.ToString();
                    // Any other property name goes back to the base conversion, whose text here
                    // equals the raw value's text.
                    default:
                        return base.convertProperty(propertyName, propertyValue);
                }
            }
            // Reached when the base conversion changed the value; the conversion runs again and
            // its result is returned as is.
            return base.convertProperty(propertyName, propertyValue);
        }
        public override void Draw(Graphics surface, Color color, float selectionBorderWidth)
        {

        }
    }
}
