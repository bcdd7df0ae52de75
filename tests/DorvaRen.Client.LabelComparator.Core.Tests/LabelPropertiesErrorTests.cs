/*
 * Checks how GetLabelProperties rejects bad input and that the comparator stays usable afterwards.
 * Also checks how one comparator handles its preview image: a later label replaces the earlier one
 * and its preview, and Dispose deletes the preview and blocks further use. Preview files are
 * counted as tmp*.png files in the temporary folder, relative to a count taken at the start.
 */
using System;
using System.IO;
using DorvaRen.Client.LabelComparator.Core.Exceptions;
using DorvaRen.Client.LabelComparator.Core.LabelAccessors;
using DorvaRen.Client.LabelComparator.Core.Report;
using Xunit;

namespace DorvaRen.Client.LabelComparator.Core.Tests
{
    public class LabelPropertiesErrorTests
    {
        /// <summary>
        /// A 60 x 30 mm label; its preview is 60 / 25.4 × 96 ≈ 226.8 → 227 by 30 / 25.4 × 96 ≈
        /// 113.4 → 113 pixels.
        /// </summary>
        private const string Small = "<Format LabelWidth='60000' LabelHeight='30000'/><Text Name='Hello' Left='5000' Top='5000' Width='40000' Height='8000' Value='Hello'/>";

        private static void Open(CSLabelGetProperties comparator, LabelAccessorBase label)
        {
            comparator.GetLabelProperties(label, new LabelObjectsReportFormattingOptions());
        }

        private static int PreviewFileCount()
        {
            return Directory.GetFiles(Path.GetTempPath(), "tmp*.png").Length;
        }

        [Fact]
        public void GetLabelProperties_RejectsBadLabelsAndStaysUsable()
        {
            string unreadable = Path.Combine(Path.GetTempPath(), "broken_" + Guid.NewGuid().ToString("N") + ".lab");
            File.WriteAllText(unreadable, "not a label");
            using (CSLabelGetProperties comparator = TestLabels.NewComparator())
            {
                // A null accessor is an argument error, while a relative path, a missing file and
                // an LALabelAccessor are each unsupported.
                Assert.Throws<ArgumentNullException>(() => Open(comparator, null));
                Assert.Throws<NotSupportedException>(() => Open(comparator, new LabelAccessorBase("relative.lab")));
                Assert.Throws<NotSupportedException>(() => Open(comparator, new LabelAccessorBase(unreadable + ".missing")));
                Assert.Throws<NotSupportedException>(() => Open(comparator, new LALabelAccessor("sample.lab")));
                // A file that exists but is not a label gives the damaged-label exception, with
                // the path in its message.
                LabelIsCheckedOutOrDamagedOrMissingException damaged
                    = Assert.Throws<LabelIsCheckedOutOrDamagedOrMissingException>(() => Open(comparator, new LabelAccessorBase(unreadable)));
                Assert.Contains(unreadable, damaged.Message);
                Tkx.Lppa.Options options = CSApplication.Instance.Application.Options;
                // After these failures, none of these application options is left switched on.
                Assert.False(options.LoadPrinter || options.LoadPrinterSetup || options.DoNotDisplayWarning || options.OpenReadOnly);
                // A label written at version 11 is refused with its own exception type.
                Assert.Throws<OldCodesoftException>(() => Open(comparator, new LabelAccessorBase(TestLabels.Write(Small, 11))));

                // After every failure, a valid label still opens and gets a preview of the
                // expected size.
                Open(comparator, new LabelAccessorBase(TestLabels.Write(Small)));
                Assert.Equal(new System.Drawing.Size(227, 113), comparator.FirstDocImage.Size);
            }
        }

        [Fact]
        public void GetDocumentForReport_WithoutALoadedLabel_Throws()
        {
            using (CSLabelGetProperties comparator = TestLabels.NewComparator())
            {
                // Only the path is reused; the .txt file is then filled with content that is not a
                // label.
                string unreadable = TestLabels.Write(Small).Replace(".lab", ".txt");
                File.WriteAllText(unreadable, "<Other/>");
                Assert.Throws<LabelIsCheckedOutOrDamagedOrMissingException>(() => Open(comparator, new LabelAccessorBase(unreadable)));
                // No label is loaded after the failed open, so preparing a report fails the same
                // way.
                Assert.Throws<LabelIsCheckedOutOrDamagedOrMissingException>(() => comparator.GetDocumentForReport(new LabelObjectsReportOptions()));
            }
        }

        [Fact]
        public void SecondLabel_ReplacesTheFirstAndItsPreview_DisposeDeletesIt()
        {
            int before = PreviewFileCount();
            CSLabelGetProperties comparator = TestLabels.NewComparator();
            Open(comparator, new LabelAccessorBase(TestLabels.Write(TestLabels.Rich)));
            // Loading a label adds exactly one preview file.
            Assert.Equal(before + 1, PreviewFileCount());

            string second = TestLabels.Write(Small);
            Open(comparator, new LabelAccessorBase(second));
            // The second label replaces the first preview instead of adding another.
            Assert.Equal(before + 1, PreviewFileCount());
            Assert.Equal(Path.GetFileName(second), comparator.FirstDocName);
            Assert.Equal(new System.Drawing.Size(227, 113), comparator.FirstDocImage.Size);

            comparator.Dispose();
            // Dispose deletes the remaining preview.
            Assert.Equal(before, PreviewFileCount());
            // After Dispose, both reading members and opening a label throw
            // ObjectDisposedException.
            Assert.Throws<ObjectDisposedException>(() => comparator.FirstDocName);
            Assert.Throws<ObjectDisposedException>(() => Open(comparator, new LabelAccessorBase(second)));
        }
    }
}
