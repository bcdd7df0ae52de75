/*
 * Writes small label bodies to temporary files, opens each with its own comparator and checks what
 * comparing objects of two labels yields. With creates one comparator per body, hands the check
 * one array of objects per label and disposes every comparator afterwards. Diff turns
 * GetDifferentProperties output into a "caption=first>second" string and asserts the two row lists
 * pair up. Further tests cover the RF tag: its block tables, its comparability checks and its
 * drawing, which are checked pixel by pixel through Wrong.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;

namespace DorvaRen.Client.LabelComparator.Core.Tests
{
    /// <summary>Compares objects of two labels as a comparison screen does, each label opened with its own comparator.</summary>
    public class ComparisonTests
    {
        /// <summary>
        /// One object of each kind plus the format; the first test builds the second label by plain
        /// string replacements. A replacement such as "'25'" or "'50'" hits every attribute with
        /// exactly that quoted value, so adding an attribute with such a value here changes it too.
        /// LabelHeight='50000' is not hit, because the quotes bound the match.
        /// </summary>
        private const string Objects = @"<Format LabelWidth='100000' LabelHeight='50000' SupportType='LabelGap'/>
  <Text Name='T' Left='10000' Value='Widget'><Font Name='Arial' Size='12'/></Text><Text Name='Same' Value='same'/>
  <Barcode Name='B' Symbology='lppxEAN13' CheckMode='1' Ratio='25'/><Image Name='I' NumColors='2'/><Ellipse Name='E' LineWidth='50'/>
  <Free Name='F' Prompt='p1'/><Form Name='Fo' Required='true'/><Database Name='D' Value='x'/><Counter Name='C' Increment='1'/>
  <Date Name='Dt' OffsetUnit='OFF_DAY'/><Formula Name='Fm' Expression='a'/><TableLookup Name='Tl' TableName='P'/>";

        // A tag at (50, 25) of a 100 x 50 label, 25 x 10 in size. Blocks: EPC readable and locked with two
        // fields, User writable and verified and linked, Cfg read/write supported but neither set, Tid
        // supporting nothing.
        private const string Tag = @"<Format LabelWidth='100000' LabelHeight='50000'/>
  <RfTag Name='UHF' Frequency='868000' ISO='18000-6C' Language='rftagEnglish' MeasureSystem='rftagMillimeter' Memory='512'>
    <Property ID='rftagLeft' Value='50000'/><Property ID='rftagTop' Value='25000'/><Property ID='rftagWidth' Value='25000'/>
    <Property ID='rftagHeight' Value='10000'/><Property ID='rftagDataIsVisible' Value='1'/><Property ID='rftagErrorCode' Value='0'/>
    <Property ID='rftagKey' Value='00AF'/>
    <Block Name='EPC' Attributes='rftagLSAReadAttribute, rftagLSALockAttribute' SupportedAttributes='rftagLSAReadAttribute, rftagLSALockAttribute' DataType='rftagBlockHexa' Value='3000'>
      <Field Name='Header' DataType='rftagBlockHexa' Value='30'/><Field Name='Tail' Value='00'/></Block>
    <Block Name='User' Attributes='rftagLSAWriteAttribute, rftagLSAVerifyAttribute' SupportedAttributes='rftagLSAReadAttribute, rftagLSAWriteAttribute, rftagLSAVerifyAttribute' DataType='rftagBlockAnsi' Value='hello' LinkedObjectName='T'/>
    <Block Name='Cfg' SupportedAttributes='rftagLSAReadAttribute, rftagLSAWriteAttribute' FieldsStructure='s1' Value='1'><Field Name='Mode' Value='1'/></Block>
    <Block Name='Tid'/>
  </RfTag>";

        /// <summary>
        /// Version defaults to 9; the extended-properties test passes 8 and expects a
        /// "Version=9&gt;8" row. The objects are gathered into an array before the label file is
        /// deleted.
        /// </summary>
        private static LabelObject[] Open(CSLabelGetProperties comparator, string body, int version = 9)
        {
            // Writes the body to a temporary label file at the given version.
            string path = TestLabels.Write(body, version);
            LabelObject[] objects = TestLabels.Entries(comparator, path).Select(e => e.FirstObject).ToArray();
            File.Delete(path);
            return objects;
        }

        /// <summary>Opens each body with its own comparator and hands over the objects of each label.</summary>
        private static void With(Action<LabelObject[][]> check, params string[] bodies)
        {
            // The body itself is ignored, so there is one fresh comparator per body. ToArray
            // creates each comparator once, so the array that opens the labels is the same one
            // that gets disposed.
            CSLabelGetProperties[] comparators = bodies.Select(b => TestLabels.NewComparator()).ToArray();
            try
            {
                // Label i is opened with comparator i, so labels[i] follows the order of bodies.
                check(bodies.Select((b, i) => Open(comparators[i], b)).ToArray());
            }
            finally
            {
                // Runs even when the check fails, so no comparator is left open.
                foreach (CSLabelGetProperties comparator in comparators)
                {
                    comparator.Dispose();
                }
            }
        }

        /// <summary>
        /// Single fails the test both when the name is missing and when it occurs twice.
        /// </summary>
        private static LabelObject Find(LabelObject[] objects, string name) => objects.Single(o => o.ObjectName == name);

        /// <summary>The row pairs as "caption=first>second; ...", checking that the two lists pair up.</summary>
        private static string Diff(LabelObject first, LabelObject second)
        {
            PropertyGridList rows1, rows2;
            // Fills one list of rows for each side, captions in the same order.
            first.GetDifferentProperties(second, out rows1, out rows2);
            // Pairing in the next line is by index, so the captions must match one for one.
            Assert.Equal(rows1.Select(p => p.Name), rows2.Select(p => p.Name));
            // With no differing rows this gives an empty string, which the first test uses to tell
            // equal objects apart.
            return string.Join("; ", rows1.Select((p, i) => p.Name + "=" + p.Value + ">" + rows2[i].Value));
        }

        private static string Diff(string first, string second, string objectName)
        {
            // With takes an Action, so the result leaves the lambda through this captured local.
            string rows = null;
            With(labels => rows = Diff(Find(labels[0], objectName), Find(labels[1], objectName)), first, second);
            return rows;
        }

        /// <summary>
        /// Cells are joined with "|", and an empty cell shows as nothing between two separators, as
        /// in the field rows "|Header|...".
        /// </summary>
        private static string[] Rows(DataTable table) => table.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToArray();

        [Fact]
        public void GetDifferentProperties_GivesOneRowPairPerDifferingShownValue_AndNothingForEqualObjects()
        {
            // Every shown value of every object changes except for the object named Same, and
            // SupportType changes on the format.
            string second = Objects.Replace("Left='10000'", "Left='12500'").Replace("Size='12'", "Size='14'").Replace("CheckMode='1'", "CheckMode='2'").Replace("'25'", "'30'")
                .Replace("NumColors='2'", "NumColors='16'").Replace("'50'", "'75'").Replace("p1", "p2").Replace("'true'", "'false'")
                .Replace("Value='x'", "Value='y'").Replace("Increment='1'", "Increment='2'").Replace("OFF_DAY", "OFF_MONTH")
                .Replace("'a'", "'b'").Replace("'P'", "'Q'").Replace("LabelGap", "Continuous");
            // Traced values: Left 10000 shows as 10 and 12500 as 12.5, and a Text also gets an X
            // row for it; Ratio 25 shows as 2.5; LineWidth 50 shows as 0.50; NumColors 2 shows as
            // Monochrome.
            var expected = new Dictionary<string, string>
            {
                { "T", "Font=Arial, 12, Regular>Arial, 14, Regular; Left=10>12.5; X=10>12.5" },
                { "B", "CheckMode=1>2; Ratio=2.5>3.0" }, { "I", "NumColors=Monochrome>16 colors" }, { "E", "LineWidth=0.50>0.75" },
                { "F", "Prompt=p1>p2" }, { "Fo", "Required=True>False" }, { "D", "Value=x>y" }, { "C", "Increment=1>2" },
                { "Dt", "OffsetUnit=Day>Month" }, { "Fm", "Expression=a>b" }, { "Tl", "TableName=P>Q" },
                { "PageSetup", "SupportType=Label gap>Continuous" },
            };
            With(labels =>
            {
                // Each object of the first label is diffed against the object of the same name in
                // the second; ToDictionary would throw on a repeated name.
                Dictionary<string, string> actual = labels[0].ToDictionary(o => o.ObjectName, o => Diff(o, Find(labels[1], o.ObjectName)));
                // Same must be compared even though its diff is empty.
                Assert.Contains("Same", actual.Keys);
                // Only non-empty diffs are kept, so an object missing from expected must have no
                // differing rows at all.
                Assert.Equal(expected, actual.Where(kv => kv.Value.Length > 0).ToDictionary(kv => kv.Key, kv => kv.Value));
            }, Objects, second);
        }

        [Fact]
        public void DocumentProperties_CompareAllEightInDisplayOrder()
        {
            // Five properties are set; all but Author change.
            const string first = "<DocumentProperty Name='Title' Value='A'/><DocumentProperty Name='Author' Value='Anna'/>"
                + "<DocumentProperty Name='Keywords' Value='k1'/><DocumentProperty Name='LastAuthor' Value='x'/><DocumentProperty Name='RevisionNumber' Value='1'/>";
            // Each quoted search value occurs once, so, for example, "'A'" changes Title and
            // leaves Author alone.
            string second = first.Replace("'A'", "'B'").Replace("k1", "k2").Replace("'x'", "'y'").Replace("'1'", "'2'");
            // Rows follow display order rather than the order in the body, and the unchanged
            // Author gives no row.
            Assert.Equal("Keywords=k1>k2; Title=A>B; Last saved by=x>y; Revision number=1>2", Diff(first, second, "MainDocumentProperties"));
        }

        [Fact]
        public void ExtendedProperties_GiveOneRowPairForADifferingBackground_AndForOtherSettings()
        {
            // Opened directly because the second label needs version 8, while With always writes
            // the default.
            using (CSLabelGetProperties c1 = TestLabels.NewComparator())
            using (CSLabelGetProperties c2 = TestLabels.NewComparator())
            {
                LabelObject first = Find(Open(c1, "<Background Color='0xFFFFE0'/>"), "ExtendedDocumentProperties");
                LabelObject second = Find(Open(c2, "<Background Color='0xFFFFFF' Picture='p.bmp'/>", 8), "ExtendedDocumentProperties");
                // The background shows as a hex colour with the picture file appended after a
                // comma.
                Assert.Equal("Background=#FFFFE0>#FFFFFF, p.bmp; Version=9>8", Diff(first, second));
            }
        }

        [Fact]
        public void Printer_ComparesTheSettingsOfCSPrinter()
        {
            // Port is the same on both sides, so it gives no row.
            Assert.Equal("Name=Thermal 300>Thermal 600; Resolution=300>600", Diff(
                "<Printer Name='Thermal 300' Port='USB001' Resolution='300'/>",
                "<Printer Name='Thermal 600' Port='USB001' Resolution='600'/>", "PrinterProperties"));
        }

        [Fact]
        public void Statistics_CompareTheCountsOfEachKind()
        {
            // Worked counts: the first label has Text and Image as objects and Free as its one
            // data source. The second has T, U, E, L and O as objects, two drawings (Ellipse,
            // Line), one OLE object and two data sources (Free, Counter).
            Assert.Equal("Objects=2>5; Data sources=1>2; Images=1>0; Texts=1>2; Drawings=0>2; OLE objects=0>1", Diff(
                "<Text Name='T'/><Image Name='I'/><Free Name='F'/>",
                "<Text Name='T'/><Text Name='U'/><Ellipse Name='E'/><Line Name='L'/><OLEObject Name='O'/><Free Name='F'/><Counter Name='C'/>",
                "Statistics"));
        }

        [Fact]
        public void RfTag_ShowsItsDifferingSettingsAndIdListProperties_AMissingOneAsUndefined()
        {
            // Every setting changes, and the rftagKey property is swapped for rftagTagID, so each
            // side lacks one ID property.
            string second = Tag.Replace("'UHF'", "'HF'").Replace("868000", "915000").Replace("18000-6C", "29160").Replace("English", "German")
                .Replace("Millimeter", "Inch").Replace("'512'", "'1024'").Replace("'rftagDataIsVisible' Value='1'", "'rftagDataIsVisible' Value='0'")
                .Replace("'rftagErrorCode' Value='0'", "'rftagErrorCode' Value='2'").Replace("ID='rftagKey' Value='00AF'", "ID='rftagTagID' Value='E200'");
            // Frequency 868000 shows as 868 kHz. The ID property missing on one side shows as
            // Undefined there.
            Assert.Equal("Model=UHF>HF; Frequency=868 kHz>915 kHz; ISO=180>291; Language=English>German; Measure system=Millimeter>Inch; "
                + "Memory=512>1024; Key=00AF>Undefined; Error code=No action>Printer in error; Data is visible=True>False; Tag ID=Undefined>E200",
                Diff(Tag, second, "RfTag"));
        }

        [Fact]
        public void RfTag_AValueNotSet_IsShownAsUndefinedAndComparedAsEmpty_WithoutChangingTheTag()
        {
            // Drops the values of two properties while keeping the properties themselves.
            string unset = Tag.Replace("'rftagDataIsVisible' Value='1'", "'rftagDataIsVisible'").Replace("ID='rftagKey' Value='00AF'", "ID='rftagKey'");
            With(labels =>
            {
                LabelObject tag = Find(labels[0], "RfTag");
                // An unset value is shown as Undefined in the object's own property list.
                Assert.Contains(tag.GetProperties(), p => p.Name == "Data is visible" && "Undefined".Equals(p.Value));
                // In the comparison, the same unset values count as empty strings.
                Assert.Equal("Key=>00AF; Data is visible=>True", Diff(tag, Find(labels[1], "RfTag")));
            }, unset, Tag);
        }

        [Fact]
        public void BlockTables_ForAChange_HoldOnlyDifferingBlocksAndUnderEachItsDifferingFields()
        {
            // EPC unlocked with another Header; User's stored value changed but it stays linked to T; Cfg with
            // another field structure, so its fields are not compared.
            string second = Tag.Replace("Attributes='rftagLSAReadAttribute, rftagLSALockAttribute' S", "Attributes='rftagLSAReadAttribute' S")
                .Replace("'30'", "'31'").Replace("'hello'", "'world'").Replace("'s1' Value='1'><Field Name='Mode' Value='1'", "'s2' Value='2'><Field Name='Mode' Value='2'");
            With(labels =>
            {
                var tags = labels.Select(l => (CSRfTagLabelObject)Find(l, "RfTag")).ToArray();
                // Blocks holds the rows of this tag and BlocksToCompare the matching rows of the
                // other.
                DataSet tables = tags[0].GetDifferentBlocks(tags[1], ChangeType.Change);
                // Columns are index, name, value, data type, linked object, read/write, lock and
                // verify. Field rows have an empty index and repeat their block's attribute
                // columns. Tail is unchanged, so it is absent, and User does not appear in either
                // table.
                Assert.Equal(new[]
                {
                    "0|EPC|3000|Hexadecimal|(none)|Read|Locked|Not supported", "|Header|30|Hexadecimal|(none)|Read|Locked|Not supported",
                    "2|Cfg|1|None|(none)||Not supported|Not supported",
                }, Rows(tables.Tables["Blocks"]));
                Assert.Equal(new[]
                {
                    "0|EPC|3000|Hexadecimal|(none)|Read|Unlocked|Not supported", "|Header|31|Hexadecimal|(none)|Read|Unlocked|Not supported",
                    "2|Cfg|2|None|(none)||Not supported|Not supported",
                }, Rows(tables.Tables["BlocksToCompare"]));

                // Arguments in order: tags[0] is Tag, tags[1] is the change, tags[2] is the change
                // with another model, and tags[3] is Tag without its Tid block.
                Assert.True(tags[0].IsBlocksComparable(tags[1]) && tags[0].IsRfTagComparable(tags[1]));
                // A tag is not RF-tag-comparable with itself.
                Assert.False(tags[0].IsRfTagComparable(tags[0]));
                // A different model makes the tags neither block- nor RF-tag-comparable.
                Assert.False(tags[0].IsBlocksComparable(tags[2]) || tags[0].IsRfTagComparable(tags[2]));
                // A different number of blocks has the same effect.
                Assert.False(tags[0].IsBlocksComparable(tags[3]) || tags[0].IsRfTagComparable(tags[3]));
            }, Tag, second, second.Replace("'UHF'", "'HF'"), Tag.Replace("<Block Name='Tid'/>", ""));
        }

        [Fact]
        public void BlockTables_ForADeletionOrAddition_ListEveryBlockWithAllItsFields()
        {
            With(labels =>
            {
                var tag = (CSRfTagLabelObject)Find(labels[0], "RfTag");
                // No other tag is needed here, so null is passed.
                DataSet deletion = tag.GetDifferentBlocks(null, ChangeType.Deletion);
                // Every block appears in order with all of its fields. Cfg has Read/Write
                // supported but neither set, which gives an empty cell; Tid supports nothing, so
                // every attribute column says Not supported.
                Assert.Equal(new[]
                {
                    "0|EPC|3000|Hexadecimal|(none)|Read|Locked|Not supported", "|Header|30|Hexadecimal|(none)|Read|Locked|Not supported",
                    "|Tail|00|None|(none)|Read|Locked|Not supported", "1|User|hello|ANSI|T|Write|Not supported|Verified",
                    "2|Cfg|1|None|(none)||Not supported|Not supported", "|Mode|1|None|(none)||Not supported|Not supported",
                    "3|Tid||None|(none)|Not supported|Not supported|Not supported",
                }, Rows(deletion.Tables["Blocks"]));
                // With no other tag there is nothing to compare against.
                Assert.Empty(deletion.Tables["BlocksToCompare"].Rows);
                // An addition lists exactly the same rows as a deletion.
                Assert.Equal(Rows(deletion.Tables["Blocks"]), Rows(tag.GetDifferentBlocks(null, ChangeType.Addition).Tables["Blocks"]));
            }, Tag);
        }

        /// <summary>The pixels whose colour is not the expected one.</summary>
        private static Point[] Wrong(Bitmap image, Func<Point, Color> expected)
        {
            // Pixel index i maps to x = i % Width and y = i / Width, row by row. Colours are
            // compared through ToArgb because GetPixel returns unnamed colours, which would never
            // equal named ones such as Color.Blue.
            return Enumerable.Range(0, image.Width * image.Height).Select(i => new Point(i % image.Width, i / image.Width))
                .Where(p => image.GetPixel(p.X, p.Y).ToArgb() != expected(p).ToArgb()).ToArray();
        }

        [Fact]
        public void RfTag_IsOutlinedAndDrawnAtItsShareOfTheLabelImage()
        {
            // The tag takes 50..75 % of the width and 50..70 % of the height: (200, 100, 100, 40) on 400 x 200.
            Rectangle place = new Rectangle(200, 100, 100, 40);
            With(labels =>
            {
                var tag = (CSRfTagLabelObject)Find(labels[0], "RfTag");
                // Draw pushes the outline out by two pixels and grows it by two plus the pen width.
                using (Bitmap surface = new Bitmap(400, 200))
                {
                    using (Graphics g = Graphics.FromImage(surface))
                    {
                        g.Clear(Color.White);
                        tag.Draw(g, Color.Blue, 1);
                    }
                    // Worked outline: 200 - 2 = 198 on the left and 100 - 2 = 98 at the top. The
                    // width grows by 2 + 1, so the right edge is 198 + 103 = 301; the height 40 +
                    // 3 gives a bottom edge of 98 + 43 = 141.
                    Assert.Empty(Wrong(surface, p => (p.X == 198 || p.X == 301) && p.Y >= 98 && p.Y <= 141
                        || (p.Y == 98 || p.Y == 141) && p.X >= 198 && p.X <= 301 ? Color.Blue : Color.White));
                }

                // Render draws the tag's image in label units: 100 mm at 4 pixels a millimetre.
                using (Bitmap surface = new Bitmap(400, 200))
                {
                    using (Graphics g = Graphics.FromImage(surface))
                    {
                        g.Clear(Color.Red);
                        // 100000 label units × 0.004 = 400 pixels, the surface width.
                        g.ScaleTransform(0.004f, 0.004f);
                        tag.Render(g);
                    }
                    // (250, 120) falls inside the tag area of 200..300 by 100..140, so it is
                    // painted white; (100, 50) lies outside and keeps the red background.
                    Assert.Equal(new[] { Color.White.ToArgb(), Color.Red.ToArgb() }, new[] { surface.GetPixel(250, 120).ToArgb(), surface.GetPixel(100, 50).ToArgb() });
                }

                // An all-red PNG of the preview size stands in as the label image.
                string labelImage = Path.Combine(Path.GetTempPath(), "label_" + Guid.NewGuid().ToString("N") + ".png");
                using (Bitmap red = new Bitmap(400, 200))
                {
                    using (Graphics g = Graphics.FromImage(red))
                    {
                        g.Clear(Color.Red);
                    }
                    red.Save(labelImage, System.Drawing.Imaging.ImageFormat.Png);
                }
                // Returns the path of a new image file, which the finally block deletes.
                string result = tag.DrawRfTagImage(labelImage);
                try
                {
                    using (Bitmap image = new Bitmap(result))
                    {
                        Assert.Equal(new Size(400, 200), image.Size);
                        // The stretched placeholder blends into the label along its one-pixel edge.
                        Rectangle inner = Rectangle.Inflate(place, -2, -2), outer = Rectangle.Inflate(place, 2, 2);
                        // Pixels more than two inside the tag area must be white and everything
                        // beyond two outside must stay red. The band in between is compared with
                        // itself, so any colour is accepted there.
                        Assert.Empty(Wrong(image, p => inner.Contains(p) ? Color.White : outer.Contains(p) ? image.GetPixel(p.X, p.Y) : Color.Red));
                    }
                }
                finally
                {
                    File.Delete(result);
                }
            }, Tag);
        }
    }
}
