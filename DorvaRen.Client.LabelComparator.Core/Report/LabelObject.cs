/*
 * Holds one row of the label objects report. Every property except the highlight color is a
 * preformatted string, and DisplayName attributes give each column its caption; Serializable lets
 * instances pass through the runtime's serializers.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace DorvaRen.Client.LabelComparator.Core.Report
{
    [Serializable]
    public class LabelObject
    {
        [DisplayName("Highlight color")]
        public Color HighlightColor { get; set; }
        [DisplayName("Name")]
        public string Name { get; set; }
        [DisplayName("Type")]
        public string Type { get; set; }
        [DisplayName("Data source name")]
        public string DataSourceNames { get; set; }
        [DisplayName("Variable name")]
        public string VariableName { get; set; }
        [DisplayName("Formula")]
        public string Formula { get; set; }
        [DisplayName("Font name/size")]
        public string FontNameSize { get; set; }
        [DisplayName("Prompt")]
        public string Prompt { get; set; }
        /// <summary>
        /// Location and AnchorLocation carry X/Y pairs already rendered as text, not numeric
        /// points.
        /// </summary>
        [DisplayName("X/Y coordinates")]
        public string Location { get; set; }
        [DisplayName("Anchor point position")]
        public string AnchorPosition { get; set; }
        [DisplayName("Anchor point X/Y coordinates")]
        public string AnchorLocation { get; set; }
    }
}
