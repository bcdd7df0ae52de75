// Stand-in for the label-design application's .NET API (Tkx.Lppa), written from the calls of the core.
// It does not reproduce any real product: a document holds what LabelReader read from a label file, and
// CopyImageToFile is a plain renderer that outlines the visible objects.

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Tkx.Lppa
{
    public class Document
    {
        private readonly string name;
        private readonly Application application;

        internal Document(Application application, string name)
        {
            this.application = application;
            this.name = name;
            this.Format = new Format();
            this.BuiltInDocumentProperties = new DocumentProperties();
            this.Printer = new Printer();
            this.Background = new Background();
            this.PrintingOptimizationMode = PrintingOptimizationMode.lppoNone;
        }

        /// <summary>The file name of the label, e.g. "sample.lab".</summary>
        public string Name
        {
            get { return this.name; }
        }

        public Application Application
        {
            get { return this.application; }
        }

        public Format Format { get; }

        public DocumentProperties BuiltInDocumentProperties { get; }

        public DocObjects DocObjects { get; internal set; }

        public Variables Variables { get; internal set; }

        public Printer Printer { get; }

        public bool WindowsGraphicalEmulation { get; internal set; }

        public bool IsResolutionIndependentWysiwyg { get; internal set; }

        public Background Background { get; }

        public bool RefreshDatabaseBeforePrinting { get; internal set; }

        public PrintingOptimizationMode PrintingOptimizationMode { get; internal set; }

        /// <summary>The version of the application that wrote the label.</summary>
        public int Version { get; internal set; }

        internal RfTag Tag { get; set; }

        /// <summary>The label's RF tag, or null when it has none.</summary>
        public RfTag RfTag(int reserved)
        {
            return this.Tag;
        }

        /// <summary>Run by Close; a label checked out of the archive is released there. No file is written.</summary>
        internal Action Closed { get; set; }

        public void Close(bool save)
        {
            Action closed = this.Closed;
            this.Closed = null;
            closed?.Invoke();
        }

        /// <summary>
        /// Renders a white image of the label size at 96 dpi * percent / 100 with each visible DrawObject's rectangle
        /// outlined in black, and saves it as Bmp, Jpg or Png (by format.ToString(); anything else Png) to fileName,
        /// or to a new temp file when fileName is null or empty. Returns the path. colors and rotation are ignored.
        /// </summary>
        public string CopyImageToFile(BitsPerPixel colors, Enum format, short rotation, short percent, string fileName)
        {
            double unitsPerInch = this.application.Options.MeasureSystem == enumMeasureSystem.Inch ? 1.0 : 25.4;
            double scale = 96.0 * percent / 100.0 / unitsPerInch / 1000.0;
            int width = Math.Max(1, (int)Math.Round(this.Format.LabelWidth * scale));
            int height = Math.Max(1, (int)Math.Round(this.Format.LabelHeight * scale));

            string formatName = format == null ? string.Empty : format.ToString();
            ImageFormat imageFormat = ImageFormat.Png;
            string extension = ".png";
            if (string.Equals(formatName, "Bmp", StringComparison.OrdinalIgnoreCase))
            {
                imageFormat = ImageFormat.Bmp;
                extension = ".bmp";
            }
            else if (string.Equals(formatName, "Jpg", StringComparison.OrdinalIgnoreCase))
            {
                imageFormat = ImageFormat.Jpeg;
                extension = ".jpg";
            }

            if (string.IsNullOrEmpty(fileName))
            {
                string tempFile = Path.GetTempFileName();
                File.Delete(tempFile);
                fileName = Path.ChangeExtension(tempFile, extension);
            }

            using (Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.White);
                    for (int index = 0; index < this.DocObjects.Count; index++)
                    {
                        DrawObject drawObject = this.DocObjects[index] as DrawObject;
                        if (drawObject != null && drawObject.Visible)
                        {
                            graphics.DrawRectangle(
                                Pens.Black,
                                (float)(drawObject.Left * scale),
                                (float)(drawObject.Top * scale),
                                (float)(drawObject.Width * scale),
                                (float)(drawObject.Height * scale));
                        }
                    }
                }
                bitmap.Save(fileName, imageFormat);
            }
            return fileName;
        }
    }

    public class DocumentProperties
    {
        private static readonly string[] Names =
        {
            "Title", "Subject", "Author", "Keywords", "Comments", "Template", "LastAuthor", "RevisionNumber",
        };

        private readonly DocumentProperty[] properties;

        internal DocumentProperties()
        {
            this.properties = new DocumentProperty[Names.Length];
            for (int index = 0; index < Names.Length; index++)
            {
                this.properties[index] = new DocumentProperty(Names[index]);
            }
        }

        public int Count
        {
            get { return this.properties.Length; }
        }

        /// <summary>1-based: 1 Title, 2 Subject, 3 Author, 4 Keywords, 5 Comments, 6 Template, 7 LastAuthor, 8 RevisionNumber.</summary>
        public DocumentProperty this[int index]
        {
            get { return this.properties[index - 1]; }
        }

        /// <summary>The property of that name, or null when there is none.</summary>
        internal DocumentProperty Find(string name)
        {
            int index = Array.IndexOf(Names, name);
            return index < 0 ? null : this.properties[index];
        }
    }

    public class DocumentProperty
    {
        internal DocumentProperty(string name)
        {
            this.Name = name;
            this.Value = string.Empty;
        }

        public string Name { get; }

        /// <summary>A string; "" when the label does not set it.</summary>
        public object Value { get; internal set; }
    }

    public class Format
    {
        internal Format()
        {
        }

        /// <summary>Thousandths of the measure unit: 100000 = 100 mm.</summary>
        public int LabelWidth { get; internal set; }

        /// <summary>Thousandths of the measure unit.</summary>
        public int LabelHeight { get; internal set; }

        public SupportType SupportType { get; internal set; }
    }

    public class Printer
    {
        internal Printer()
        {
            this.Name = string.Empty;
            this.Port = string.Empty;
        }

        public string Name { get; internal set; }

        public string Port { get; internal set; }

        public int Resolution { get; internal set; }
    }

    public class Background
    {
        internal Background()
        {
            this.Color = 0xFFFFFF;
            this.Picture = string.Empty;
        }

        /// <summary>0xRRGGBB.</summary>
        public int Color { get; internal set; }

        /// <summary>The picture's file name; "" when none.</summary>
        public string Picture { get; internal set; }
    }
}
