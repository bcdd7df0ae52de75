/*
 * Describes one data source listed in the label objects report, with DisplayName attributes
 * supplying column captions.
 */
using System;
using System.ComponentModel;
using Tkx.Lppa;

namespace DorvaRen.Client.LabelComparator.Core.Report
{
    [Serializable]
    public class LabelDataSource
    {
        [DisplayName("Data source name")]
        public string Name { get; set; }
        public DataSourceType Type { get; set; }

        [DisplayName("Data source type")]
        public string TypeName
        {
            get
            {
                // Lookup, Triggered and Sequence get fixed captions. Any other value falls back to
                // its enum member name, or to an empty string when the value has no named member.
                switch (Type)
                {
                    case DataSourceType.Lookup:
                        return "Table lookup";
                    case DataSourceType.Triggered:
                        return "When printed";
                    case DataSourceType.Sequence:
                        return "Advanced";
                    default:
                        return Enum.GetName(typeof(DataSourceType), Type) ?? "";
                }
            }
        }
    }
}
