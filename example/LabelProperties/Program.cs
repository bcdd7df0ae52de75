/*
 * A console tool that takes one label path and prints the label's groups with their property rows.
 * It then builds the report data and prints the preview paths, label size, report rows and unused
 * data sources. The same formatting options object is used both for the listing and inside the
 * report options. All of these calls run inside one using block, before the comparator is
 * disposed.
 */
using System;
using System.IO;
using DorvaRen.Client.LabelComparator.Core;
using DorvaRen.Client.LabelComparator.Core.LabelAccessors;
using DorvaRen.Client.LabelComparator.Core.Lppa;
using DorvaRen.Client.LabelComparator.Core.Report;
using DorvaRen.Common.UI;

namespace LabelProperties
{
    /// <summary>
    /// Lists every group of a label file with its property rows, then prepares the label's report
    /// data and prints it.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // The tool returns exit code 1 when it is not given exactly one argument, and 0 after
            // a full run.
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: LabelProperties <label file>");
                return 1;
            }

            LabelObjectsReportFormattingOptions formattingOptions = new LabelObjectsReportFormattingOptions();
            using (CSLabelGetProperties labelProperties = new CSLabelGetProperties(new ScreenResolution(96, 96)))
            {
                UpToDateBidirectionalIterator<LabelObjectChange> entries
                    = labelProperties.GetLabelProperties(new LabelAccessorBase(Path.GetFullPath(args[0])), formattingOptions);
                Console.WriteLine("Label: " + labelProperties.FirstDocName);
                while (entries.MoveNext())
                {
                    // When a single label is listed, each entry's FirstObject carries the object
                    // whose rows are printed.
                    DorvaRen.Client.LabelComparator.Core.LabelObject labelObject = entries.Current.FirstObject;
                    Console.WriteLine("[" + labelObject.DisplayName + "]");
                    foreach (CustomProperty row in labelObject.GetProperties())
                    {
                        Console.WriteLine("    " + row.Name + ": " + row.Value);
                    }
                }

                LabelObjectsReportOptions reportOptions = new LabelObjectsReportOptions(formattingOptions);
                DocumentWrapper document = labelProperties.GetDocumentForReport(reportOptions);
                // This call runs before the preview paths, label size, rows and unused data
                // sources are read from reportOptions below.
                new ReportDataPreparer(document, reportOptions).CreatePreviewsAndInitReportOptions(false);
                Console.WriteLine("Preview: " + reportOptions.LabelPreviewForReportWithoutBorders.FilePath);
                Console.WriteLine("Outlined preview: " + reportOptions.LabelPreviewForReportWithBorders.FilePath);
                Console.WriteLine("Label size: " + reportOptions.LabelSize);
                Console.WriteLine("Report rows:");
                foreach (DorvaRen.Client.LabelComparator.Core.Report.LabelObject row in reportOptions.LabelObjects)
                {
                    // The columns are joined with " | " in a fixed order. The highlight color is
                    // printed as eight hex ARGB digits, so opaque red shows as "#FFFF0000".
                    Console.WriteLine("    " + string.Join(" | ", row.Name, row.Type, row.DataSourceNames, row.VariableName, row.Formula,
                        row.FontNameSize, row.Prompt, row.Location, row.AnchorPosition, row.AnchorLocation, "#" + row.HighlightColor.ToArgb().ToString("X8")));
                }
                Console.WriteLine("Unused data sources:");
                foreach (LabelDataSource dataSource in reportOptions.UnusedDataSources)
                {
                    Console.WriteLine("    " + dataSource.Name + " (" + dataSource.TypeName + ")");
                }
            }
            return 0;
        }
    }
}
