/*
 * Opens the rich test label on its own and checks the entries: one per object, then one per data
 * source, then the fixed groups from PageSetup to Statistics. Each entry must carry properties
 * holding the label's own values.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace DorvaRen.Client.LabelComparator.Core.Tests
{
    public class LabelPropertiesTests
    {
        [Fact]
        public void GetLabelProperties_ListsEveryGroupWithTheLabelsOwnValues()
        {
            string path = TestLabels.Write(TestLabels.Rich);
            using (CSLabelGetProperties comparator = TestLabels.NewComparator())
            {
                LabelObjectChange[] entries = TestLabels.Entries(comparator, path);

                // With a single label, every entry is a deletion.
                Assert.All(entries, e => Assert.Equal(ChangeType.Deletion, e.ChangeType));
                Assert.Equal(new[]
                    {
                        "ProductText", "Caption", "Ean", "Logo", "Draft",
                        "Product", "LogoFile", "Operator", "EanCode", "Serial", "Today", "FullName", "Price",
                        "PageSetup", "MainDocumentProperties", "RfTag", "PrinterProperties", "ExtendedDocumentProperties", "Statistics"
                    },
                    entries.Select(e => e.FirstObject.ObjectName));
                Assert.All(entries, e => Assert.NotEmpty(e.FirstObject.GetProperties()));

                Assert.Equal("Widget", TestLabels.Row(TestLabels.Entry(entries, "ProductText"), "Value"));
                Assert.Equal("4006381333931", ((CSBarcodeLabelObject)TestLabels.Entry(entries, "Ean")).Value);
                // Index 16 is PrinterProperties and 18 is Statistics, following the order asserted
                // above.
                Assert.Equal("Thermal 300", TestLabels.Row(entries[16].FirstObject, "Name"));
                // Statistics' first row counts the five objects, ProductText through Draft.
                Assert.Equal(5, entries[18].FirstObject.GetProperties()[0].Value);
                Assert.Contains(entries[17].FirstObject.GetProperties(), p => p.Value.ToString() == "All printers");
                Assert.Equal("Rich label", entries[14].FirstObject.GetProperties().Single(p => p.Name == "Title").Value);
                Assert.Equal(Path.GetFileName(path), comparator.FirstDocName);
                // 100 x 50 mm at 96 pixels an inch: 100 / 25.4 × 96 ≈ 377.95 → 378 and 50 / 25.4 ×
                // 96 ≈ 188.98 → 189.
                Assert.Equal(new System.Drawing.Size(378, 189), comparator.FirstDocImage.Size);
            }
        }
    }
}
