/*
 * Checks the report formatting options: Equals covers each setting, Clone gives an equal but
 * separate copy, the file extension follows the format name, and scaling and length defaults are
 * read from the shipped settings.
 */
using DorvaRen.Client.LabelComparator.Core.Report;
using DorvaRen.Common;
using Xunit;

namespace DorvaRen.Client.LabelComparator.Core.Tests
{
    public class ReportOptionsTests
    {
        [Fact]
        public void Equals_ComparesEverySetting_AndCloneIsAnEqualIndependentCopy()
        {
            LabelObjectsReportFormattingOptions options = new LabelObjectsReportFormattingOptions();
            LabelObjectsReportFormattingOptions clone = options.Clone();
            Assert.NotSame(options, clone);
            Assert.Equal(options, clone);

            // Changing the clone leaves the original at DoNotExport.
            clone.ExportLabelPreviewToSeparateFile = ExportLabelPreviewToSeparateFileMode.WithBorders;
            Assert.NotEqual(options, clone);
            Assert.Equal(ExportLabelPreviewToSeparateFileMode.DoNotExport, options.ExportLabelPreviewToSeparateFile);

            clone = options.Clone();
            clone.ReportExportFolder = "elsewhere";
            Assert.False(options.Equals(clone));
            Assert.False(options.Equals(null));
            Assert.False(options.Equals(new object()));
        }

        [Theory]
        [InlineData("excel", "xls")]
        [InlineData("word", "doc")]
        [InlineData("PDF", "pdf")]
        [InlineData("Excel", "pdf")]
        public void ReportExportFileNameExtension_FollowsTheExactFormatName(string format, string extension)
        {
            // Only the exact names "excel" and "word" map to xls and doc; any other name,
            // including "Excel", gives pdf.
            Assert.Equal(extension, new LabelObjectsReportFormattingOptions { ReportExportFormat = format }.ReportExportFileNameExtension);
        }

        [Fact]
        public void Settings_ComeFromTheShippedSettingsFile()
        {
            // Built from formatting options, the scaling is 200 percent; the parameterless
            // constructor leaves it at 0.
            Assert.Equal(200, new LabelObjectsReportOptions(new LabelObjectsReportFormattingOptions()).LabelPreviewSeparateFile.ImageScalingPercentage);
            Assert.Equal(0, new LabelObjectsReportOptions().LabelPreviewSeparateFile.ImageScalingPercentage);
            Assert.Equal(20, AssemblyConfigSettings<ConfigSettings>.Instance.MaximumStringLengthOfReplacedWithXxxValue);
        }
    }
}
