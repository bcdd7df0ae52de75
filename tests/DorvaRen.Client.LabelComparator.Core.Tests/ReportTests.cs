/*
 * Checks report preparation. GetDocumentForReport adjusts the loaded label for the options by
 * hiding non-printable objects and replacing variable values with placeholders, and a later call
 * undoes both. ReportDataPreparer then writes a plain and an outlined preview and fills the report
 * rows, unused data sources and label size. CornerArgb samples a preview at an object's top-left
 * corner to check that its outline has the colour of its row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using DorvaRen.Client.LabelComparator.Core.LabelAccessors;
using DorvaRen.Client.LabelComparator.Core.Localization.CoreResources;
using DorvaRen.Client.LabelComparator.Core.Lppa;
using DorvaRen.Client.LabelComparator.Core.Report;
using DorvaRen.Common;
using Xunit;
using ReportRow = DorvaRen.Client.LabelComparator.Core.Report.LabelObject;

namespace DorvaRen.Client.LabelComparator.Core.Tests
{
    public class ReportTests
    {
        // A text bound to a prompted form variable and a formula, anchored at its centre.
        private const string Who = @"
  <Text Name='Who' Left='30500' Top='28000' Width='24000' Height='8000' AnchorPoint='Center' VariableName='FullName' DataSourceNames='Operator, FullName'>
    <Font Name='Courier New' Size='9'/>
  </Text>";

        /// <summary>
        /// The caller owns the returned comparator and disposes it.
        /// </summary>
        private static CSLabelGetProperties Open(string body, LabelObjectsReportFormattingOptions formatting)
        {
            CSLabelGetProperties comparator = TestLabels.NewComparator();
            comparator.GetLabelProperties(new LabelAccessorBase(TestLabels.Write(body)), formatting);
            return comparator;
        }

        // GetDocumentForReport then CreatePreviewsAndInitReportOptions, as the program joins them.
        private static LabelObjectsReportOptions Prepare(CSLabelGetProperties comparator, LabelObjectsReportFormattingOptions formatting,
            bool separateFiles = false, Action<LabelObjectsReportOptions> setUp = null)
        {
            var options = new LabelObjectsReportOptions(formatting);
            // Runs before preparing, so settings such as separate-file paths are in place when the
            // previews are written.
            setUp?.Invoke(options);
            new ReportDataPreparer(comparator.GetDocumentForReport(options), options).CreatePreviewsAndInitReportOptions(separateFiles);
            return options;
        }

        // The pixel at the object's top-left corner, scaled from label units to the image.
        private static int CornerArgb(string imagePath, DocumentWrapper doc, string objectName)
        {
            // The object's position in label units, used with the label's own width and height.
            Tkx.Lppa.DrawObject drawObject = (Tkx.Lppa.DrawObject)doc.DocObjects[objectName];
            using (Bitmap image = new Bitmap(imagePath))
            {
                // Example: Who at Left 30500 on a 100000-wide label and a 378-pixel image gives x
                // = 378 × 0.305 ≈ 115.3 → 115, since the cast truncates.
                return image.GetPixel(
                    (int)((float)image.Width * drawObject.Left / doc.Format.LabelWidth),
                    (int)((float)image.Height * drawObject.Top / doc.Format.LabelHeight)).ToArgb();
            }
        }

        private static bool IsBlackAndWhiteOnly(string imagePath)
        {
            using (Bitmap image = new Bitmap(imagePath))
                return Enumerable.Range(0, image.Width * image.Height).Select(i => image.GetPixel(i % image.Width, i / image.Width).ToArgb())
                    .All(argb => argb == Color.Black.ToArgb() || argb == Color.White.ToArgb());
        }

        /// <summary>
        /// Cap on the length of a run of replacement characters.
        /// </summary>
        private static int MaxX => AssemblyConfigSettings<ConfigSettings>.Instance.MaximumStringLengthOfReplacedWithXxxValue;

        [Fact]
        public void GetDocumentForReport_HidesNonPrintableObjectsAndReplacesValues_NextCallUndoesBoth()
        {
            string guide = "<Line Name='Guide' Visible='false' Printable='false'/>";
            using (var comparator = Open(TestLabels.Rich + guide, new LabelObjectsReportFormattingOptions()))
            {
                // Excludes non-printable objects and replaces variable values.
                DocumentWrapper doc = comparator.GetDocumentForReport(new LabelObjectsReportOptions(
                    new LabelObjectsReportFormattingOptions { IncludeNonPrintableObjects = false, ReplaceVariableValuesWithX = true }));

                Assert.False(doc.DocObjects["Draft"].Visible);
                Assert.True(doc.DocObjects["ProductText"].Visible);
                // The run of X is the smaller of 30 and the cap.
                Assert.Equal(new string('X', Math.Min(30, MaxX)), doc.Variables["Product"].Value);

                // The second call, with both settings reversed, must restore what the first call
                // changed.
                doc = comparator.GetDocumentForReport(new LabelObjectsReportOptions(
                    new LabelObjectsReportFormattingOptions { IncludeNonPrintableObjects = true, ReplaceVariableValuesWithX = false }));

                Assert.True(doc.DocObjects["Draft"].Visible);
                // Guide is invisible in the label itself, so including non-printable objects does
                // not show it.
                Assert.False(doc.DocObjects["Guide"].Visible);
                Assert.Equal("Widget", doc.Variables["Product"].Value);
            }
        }

        [Fact]
        public void CreatePreviewsAndInitReportOptions_WritesBothPreviewsAndFillsTheReportData()
        {
            // Requests BMP so that both the extension and the raw format of the previews can be
            // checked.
            var formatting = new LabelObjectsReportFormattingOptions { LabelPreviewImageFormat = CsImageFormat.Bmp };
            using (var comparator = Open(TestLabels.Rich + Who, formatting))
            {
                var options = Prepare(comparator, formatting);
                LabelPreviewForReport plain = options.LabelPreviewForReportWithoutBorders, outlined = options.LabelPreviewForReportWithBorders;

                Assert.NotEqual(plain.FilePath, outlined.FilePath);
                foreach (LabelPreviewForReport preview in new[] { plain, outlined })
                {
                    Assert.Equal(".bmp", Path.GetExtension(preview.FilePath));
                    using (Bitmap image = new Bitmap(preview.FilePath))
                    {
                        Assert.Equal(ImageFormat.Bmp, image.RawFormat);
                        Assert.Equal(new Size(378, 189), image.Size);
                        Assert.Equal(image.Size, preview.ImageSize);
                    }
                }
                // The preview without borders has no outline colours.
                Assert.True(IsBlackAndWhiteOnly(plain.FilePath));

                // Who is added last to the rich body, so it comes after the rich label's objects.
                Assert.Equal(new[] { "ProductText", "Caption", "Ean", "Logo", "Draft", "Who" }, options.LabelObjects.Select(o => o.Name));
                ReportRow who = options.LabelObjects.Single(o => o.Name == "Who");
                Assert.Equal(
                    new[] { CoreResources.Text, "Operator, FullName", "FullName", "{Product} + \"-\" + {Serial}", "Courier New 9", "Operator name?", "30.5/28", "Center", "42.5/32" },
                    new[] { who.Type, who.DataSourceNames, who.VariableName, who.Formula, who.FontNameSize, who.Prompt, who.Location, who.AnchorPosition, who.AnchorLocation });
                DocumentWrapper doc = comparator.GetDocumentForReport(options);
                // The outlined preview shows Who's highlight colour at its top-left corner.
                Assert.Equal(who.HighlightColor.ToArgb(), CornerArgb(outlined.FilePath, doc, "Who"));

                // Serial appears in Who's formula yet is still listed as unused.
                Assert.Equal(new[] { "Serial DS_COUNTER", "Today DS_DATE", "Price Table lookup" }, options.UnusedDataSources.Select(d => d.Name + " " + d.TypeName));
                Assert.Equal("100x50 mm", options.LabelSize);
            }
        }

        [Fact]
        public void ReplaceWithX_GivesXsOnesAndKeepsFormulaAndImageInputs_RestoreBringsBackEveryValue()
        {
            const string body = @"
  <Format LabelWidth='100000' LabelHeight='50000'/>
  <Barcode Name='Ean' Symbology='lppxEAN13' DataSourceNames='Gtin' Value='4006381333931'/>
  <Barcode Name='Lot128' Symbology='lppxCode128' DataSourceNames='Lot' Value='L-2024-07'/>
  <Barcode Name='Qr' Symbology='lppxQrcode' DataSourceNames='Full' Value='P1-B1'/>
  <Image Name='Pic' DataSourceNames='Logo, PicPath'/>
  <Text Name='Note' DataSourceNames='Remark, Long'/>
  <Database Name='Gtin' Value='4006381333931'/>
  <Free Name='Lot' Value='L-2024-07' Length='30'/>
  <Free Name='Part' Value='P1'/>
  <Counter Name='Batch' Value='B1'/>
  <Formula Name='Full' Value='P1-B1' Expression='{Part} + &quot;-&quot; + {Batch}'/>
  <Free Name='Logo' Value='logo.png'/>
  <Free Name='Dir' Value='/img'/>
  <Formula Name='PicPath' Value='/img/x.png' Expression='{Dir} + &quot;/x.png&quot;'/>
  <Free Name='Remark' Value='hi' Length='8'/>
  <Free Name='Long' Value='x' Length='50'/>";
            using (var comparator = Open(body, new LabelObjectsReportFormattingOptions()))
            {
                Func<bool, Dictionary<string, string>> report = withX =>
                {
                    DocumentWrapper doc = comparator.GetDocumentForReport(new LabelObjectsReportOptions(
                        new LabelObjectsReportFormattingOptions { ReplaceVariableValuesWithX = withX }));
                    return Enumerable.Range(0, doc.Variables.Count).Select(i => doc.Variables[i]).ToDictionary(v => v.Name, v => v.Value);
                };
                Dictionary<string, string> original = report(false);
                Dictionary<string, string> replaced = report(true);

                // EAN-13 Gtin becomes twelve ones.
                Assert.Equal(new string('1', 12), replaced["Gtin"]);
                // Lot becomes nine ones, the length of its current value rather than its Length of
                // 30.
                Assert.Equal(new string('1', 9), replaced["Lot"]);
                // Part and Batch feed the formula Full, and Logo and Dir feed the image Pic (Dir
                // through PicPath); all of them keep their values.
                Assert.Equal(new[] { "P1", "B1", "logo.png", "/img" }, new[] { replaced["Part"], replaced["Batch"], replaced["Logo"], replaced["Dir"] });
                // Remark gets one X for each of its Length of 8.
                Assert.Equal("XXXXXXXX", replaced["Remark"]);
                Assert.Equal(new string('X', Math.Min(50, MaxX)), replaced["Long"]);

                // Switching the replacement off and on again gives the same values, so neither
                // call leaves a lasting change.
                Assert.Equal(original, report(false));
                Assert.Equal(replaced, report(true));
            }
        }

        [Fact]
        public void ReportObjects_WithoutIncludeAllObjects_KeepOnlyVisibleBoundObjectsOfTheSelectedKinds()
        {
            const string body = @"
  <Format LabelWidth='100000' LabelHeight='50000'/>
  <Text Name='Bound' VariableName='A'/>
  <Text Name='ByDs' DataSourceNames='A'/>
  <Text Name='Plain' Value='fixed'/>
  <Text Name='Hidden' VariableName='A' Visible='false'/>
  <Text Name='Ghost' VariableName='A' Printable='false'/>
  <Barcode Name='Code' DataSourceNames='B'/>
  <Barcode Name='Fixed' Value='123'/>
  <Image Name='Pic' VariableName='C'/>
  <Image Name='Still' FileName='x.png'/>
  <Rectangle Name='Box'/>
  <Free Name='A' Value='a'/>
  <Free Name='B' Value='123'/>
  <Free Name='C' Value='c.png'/>";
            // Hidden and Ghost never appear, because non-printable objects are excluded. Without
            // IncludeAllObjects, only objects bound through VariableName or DataSourceNames of the
            // selected kinds remain; Plain, Fixed, Still and the rectangle Box drop out.
            var cases = new (bool all, bool text, bool barcode, bool image, string expected)[]
            {
                (true, true, true, true, "Bound ByDs Plain Code Fixed Pic Still Box"),
                (false, true, true, true, "Bound ByDs Code Pic"),
                (false, false, true, true, "Code Pic"),
                (false, true, false, true, "Bound ByDs Pic"),
                (false, true, true, false, "Bound ByDs Code"),
            };
            using (var comparator = Open(body, new LabelObjectsReportFormattingOptions()))
            {
                foreach (var c in cases)
                {
                    var formatting = new LabelObjectsReportFormattingOptions
                    {
                        IncludeNonPrintableObjects = false, IncludeAllObjects = c.all,
                        IncludeTextLabelObject = c.text, IncludeBarcodeLabelObject = c.barcode, IncludeImageLabelObject = c.image,
                    };
                    var options = Prepare(comparator, formatting);
                    Assert.Equal(c.expected, string.Join(" ", options.LabelObjects.Select(o => o.Name)));
                }
            }
        }

        [Theory]
        [InlineData(ExportLabelPreviewToSeparateFileMode.DoNotExport)]
        [InlineData(ExportLabelPreviewToSeparateFileMode.WithoutBorders)]
        [InlineData(ExportLabelPreviewToSeparateFileMode.WithBorders)]
        public void SeparateFiles_AreWrittenForTheModeAtTheSeparateFileScaling(ExportLabelPreviewToSeparateFileMode mode)
        {
            // The using statement's body is the try/finally, so the files are deleted before the
            // comparator is disposed.
            var formatting = new LabelObjectsReportFormattingOptions { ExportLabelPreviewToSeparateFile = mode };
            string stem = Path.Combine(Path.GetTempPath(), "separate_" + Guid.NewGuid().ToString("N"));
            using (var comparator = Open(TestLabels.Rich, formatting))
            try
            {
                var options = Prepare(comparator, formatting, true, o =>
                {
                    o.LabelPreviewSeparateFile.FilePathToPreviewWithoutBorders = stem + "_plain.png";
                    o.LabelPreviewSeparateFile.FilePathToPreviewWithBorders = stem + "_outlined.png";
                });
                string plain = options.LabelPreviewSeparateFile.FilePathToPreviewWithoutBorders;
                string outlined = options.LabelPreviewSeparateFile.FilePathToPreviewWithBorders;
                int percent = options.LabelPreviewSeparateFile.ImageScalingPercentage;
                // At 200 percent: 100 / 25.4 × 96 × 2 ≈ 755.9 → 756 and 50 / 25.4 × 96 × 2 ≈
                // 377.95 → 378.
                Size expected = new Size((int)Math.Round(100 / 25.4 * 96 * percent / 100), (int)Math.Round(50 / 25.4 * 96 * percent / 100));

                if (mode == ExportLabelPreviewToSeparateFileMode.DoNotExport)
                {
                    Assert.False(File.Exists(outlined));
                    return;
                }
                // The plain file exists only in WithoutBorders mode.
                Assert.Equal(mode == ExportLabelPreviewToSeparateFileMode.WithoutBorders, File.Exists(plain));
                string written = mode == ExportLabelPreviewToSeparateFileMode.WithBorders ? outlined : plain;
                using (Image image = Image.FromFile(written)) Assert.Equal(expected, image.Size);
                DocumentWrapper doc = comparator.GetDocumentForReport(options);
                // The highlight colour is found at each object's corner only in the outlined file.
                Assert.All(options.LabelObjects, row => Assert.Equal(written == outlined,
                    row.HighlightColor.ToArgb() == CornerArgb(written, doc, row.Name)));
            }
            finally
            {
                File.Delete(stem + "_plain.png");
                File.Delete(stem + "_outlined.png");
            }
        }

        [Fact]
        public void OutlinedPreview_OutlinesEachObjectInAColourOfItsOwn()
        {
            // Thirteen kinds are cycled over 60 objects on a 10 by 6 grid, each 15000 x 12000 with
            // gaps of 5000 and 4000 between them. For example, O23 is at column 3, row 2, giving
            // Left 61500 and Top 33500, and its kind is 23 % 13 = 10, ListField.
            string[] kinds = "Text Barcode Image Line Rectangle Ellipse Polygon Oblique RoundRect OLEObject ListField RichText TextArt".Split(' ');
            string body = "<Format LabelWidth='200000' LabelHeight='100000'/>" + string.Concat(Enumerable.Range(0, 60).Select(i =>
                $"<{kinds[i % kinds.Length]} Name='O{i}' Left='{(i % 10) * 20000 + 1500}' Top='{(i / 10) * 16000 + 1500}' Width='15000' Height='12000'/>"));
            var formatting = new LabelObjectsReportFormattingOptions();
            using (var comparator = Open(body, formatting))
            {
                var options = Prepare(comparator, formatting);
                DocumentWrapper doc = comparator.GetDocumentForReport(options);
                int[] colours = options.LabelObjects.Select(o => o.HighlightColor.ToArgb()).ToArray();

                Assert.Equal(60, colours.Length);
                // All 60 highlight colours must differ from one another and from black and white.
                Assert.Equal(colours.Length, colours.Distinct().Count());
                Assert.DoesNotContain(Color.Black.ToArgb(), colours);
                Assert.DoesNotContain(Color.White.ToArgb(), colours);
                // Each object's own colour shows at its corner in the outlined preview.
                Assert.All(options.LabelObjects, row =>
                    Assert.Equal(row.HighlightColor.ToArgb(), CornerArgb(options.LabelPreviewForReportWithBorders.FilePath, doc, row.Name)));
            }
        }
    }
}
