/*
 * Holds the scaling percentage and both file paths for preview images saved outside the report.
 */
namespace DorvaRen.Client.LabelComparator.Core.Report
{
	public class LabelPreviewSeparateFile
	{
		public int ImageScalingPercentage { get; set; }
		public string FilePathToPreviewWithoutBorders { get; set; }
		public string FilePathToPreviewWithBorders { get; set; }
	}
}
