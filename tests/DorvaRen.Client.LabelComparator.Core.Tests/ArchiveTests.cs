/*
 * Checks that a label opened from a label archive is listed like a file label. It also checks that
 * the label stays held, blocking a second comparator, until the first comparator is disposed or
 * loads another label. Each test instance copies the rich test label into its own temporary folder
 * and connects an archive to that folder. It installs the archive on the shared CSApplication
 * instance, and Dispose clears it again.
 */
using System;
using System.IO;
using System.Linq;
using DorvaRen.Client.LabelComparator.Core.Exceptions;
using DorvaRen.Client.LabelComparator.Core.LabelAccessors;
using DorvaRen.Client.LabelComparator.Core.LppaExtensions;
using DorvaRen.Client.LabelComparator.Core.Report;
using Xunit;

namespace DorvaRen.Client.LabelComparator.Core.Tests
{
    public class ArchiveTests : IDisposable
    {
        /// <summary>
        /// xUnit creates one instance per test, so the GUID gives each test its own folder and
        /// archive.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "archive_" + Guid.NewGuid().ToString("N"));

        public ArchiveTests()
        {
            Directory.CreateDirectory(_folder);
            File.Copy(TestLabels.Write(TestLabels.Rich), Path.Combine(_folder, "rich.lab"));
            Tkx.Lppa.LabelArchive archive = new Tkx.Lppa.LabelArchive(_folder);
            // A failed connection fails the test during setup, before any test body runs.
            Assert.True(archive.Connect("user", "password"));
            CSApplication.Instance.LabelArchive = archive;
        }

        public void Dispose()
        {
            CSApplication.Instance.LabelArchive = null;
        }

        private static UpToDateBidirectionalIterator<LabelObjectChange> Open(CSLabelGetProperties comparator, LabelAccessorBase label)
        {
            return comparator.GetLabelProperties(label, new LabelObjectsReportFormattingOptions());
        }

        [Fact]
        public void ArchiveLabel_IsListedLikeAFileLabel_AndHeldUntilDispose()
        {
            CSLabelGetProperties comparator = TestLabels.NewComparator();
            // The rich label yields 19 entries, and its ProductText entry has the Value "Widget".
            LabelObjectChange[] entries = Open(comparator, new LALabelAccessor("rich.lab")).GetList().ToArray();
            Assert.Equal(19, entries.Length);
            Assert.Equal("Widget", TestLabels.Row(TestLabels.Entry(entries, "ProductText"), "Value"));
            Assert.Equal("rich.lab", comparator.FirstDocName);

            using (CSLabelGetProperties other = TestLabels.NewComparator())
            {
                // The order of steps matters. While the first comparator holds the label, a second
                // open throws. Once the first comparator is disposed, the same open succeeds.
                Assert.Throws<LabelIsCheckedOutOrDamagedOrMissingException>(() => Open(other, new LALabelAccessor("rich.lab")));
                comparator.Dispose();
                Assert.NotEmpty(Open(other, new LALabelAccessor("rich.lab")).GetList());
            }
        }

        [Fact]
        public void ArchiveLabel_IsClosedWhenTheNextLabelIsLoaded()
        {
            using (CSLabelGetProperties comparator = TestLabels.NewComparator())
            using (CSLabelGetProperties other = TestLabels.NewComparator())
            {
                Open(comparator, new LALabelAccessor("rich.lab"));
                // Loading a file label into the same comparator releases the archived label, so
                // the other comparator can then open it.
                Open(comparator, new LabelAccessorBase(TestLabels.Write(TestLabels.Rich)));
                Assert.NotEmpty(Open(other, new LALabelAccessor("rich.lab")).GetList());
            }
        }
    }
}
