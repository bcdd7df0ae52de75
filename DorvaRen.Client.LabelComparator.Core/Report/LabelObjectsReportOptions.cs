/*
 * Gathers what the label objects report needs: formatting options, preview images with and without
 * borders, the label size text, the object rows and unused data sources. The list and preview
 * properties start non-null, so callers can fill them directly.
 */
using System.Collections.Generic;
using DorvaRen.Common;

namespace DorvaRen.Client.LabelComparator.Core.Report
{
	public class LabelObjectsReportOptions
	{
		public LabelObjectsReportOptions()
		{
			FormattingOptions = new LabelObjectsReportFormattingOptions();
		}
		public LabelObjectsReportOptions(LabelObjectsReportFormattingOptions formattingOptions)
		{
			FormattingOptions = formattingOptions;
			// Property initializers run before this body, so LabelPreviewSeparateFile already
			// exists. Only this constructor reads the configured scaling; the parameterless one
			// leaves it at 0.
			LabelPreviewSeparateFile.ImageScalingPercentage = AssemblyConfigSettings<ConfigSettings>.Instance.ImageScalingForDocumentPreviewInSeparateFile;
		}
		public LabelObjectsReportFormattingOptions FormattingOptions { get; set; }

		public LabelPreviewSeparateFile LabelPreviewSeparateFile { get; set; } = new LabelPreviewSeparateFile();
		public LabelPreviewForReport LabelPreviewForReportWithoutBorders { get; set; } = new LabelPreviewForReport();
		public LabelPreviewForReport LabelPreviewForReportWithBorders { get; set; } = new LabelPreviewForReport();
		public string LabelSize { get; set; }
		public IList<LabelObject> LabelObjects { get; set; } = new List<LabelObject>();
		public IList<LabelDataSource> UnusedDataSources { get; set; } = new List<LabelDataSource>();
	}
}
