/*
 * Pairs a preview image's file path with its size for placement in the report.
 */
using System.Drawing;

namespace DorvaRen.Client.LabelComparator.Core.Report
{
    public class LabelPreviewForReport
    {
        public string FilePath { get; set; }
        public Size ImageSize { get; set; }
    }
}
