// Stand-in for the label-design application's .NET API (Tkx.Lppa), written from the calls of the core.
// It does not reproduce any real product: the label's objects as plain data read from a label file.

using System.Collections.Generic;
using Tkx.Lppa.Collections;

namespace Tkx.Lppa
{
    public class DocObjects : ObjectsOfKind<DocObject>
    {
        internal DocObjects(List<DocObject> objects)
            : base(objects)
        {
            this.Texts = new Texts(objects);
            this.Barcodes = new Barcodes(objects);
            this.Images = new Images(objects);
            this.Shapes = new Shapes(objects);
            this.OLEObjects = new OLEObjects(objects);
        }

        /// <summary>The first object of that name (ordinal), or null.</summary>
        public DocObject this[string name]
        {
            get { return this.items.Find(item => string.Equals(item.Name, name, System.StringComparison.Ordinal)); }
        }

        public Texts Texts { get; }

        public Barcodes Barcodes { get; }

        public Images Images { get; }

        public Shapes Shapes { get; }

        public OLEObjects OLEObjects { get; }
    }

    public class DocObject
    {
        internal DocObject(DocObjectType type)
        {
            this.Type = type;
            this.Name = string.Empty;
            this.Visible = true;
            this.Printable = true;
        }

        public string Name { get; internal set; }

        public bool Visible { get; set; }

        public bool Printable { get; internal set; }

        public DocObjectType Type { get; }
    }

    /// <summary>An object with a rectangle; list fields, rich texts and text arts are plain DrawObjects.</summary>
    public class DrawObject : DocObject
    {
        internal DrawObject(DocObjectType type)
            : base(type)
        {
        }

        /// <summary>Thousandths of the measure unit; Left/Top are the top-left corner.</summary>
        public int Left { get; internal set; }

        public int Top { get; internal set; }

        public int Width { get; internal set; }

        public int Height { get; internal set; }

        public AnchorPoint AnchorPoint { get; internal set; }

        /// <summary>The anchor point's x, from the rectangle.</summary>
        public int X
        {
            get { return this.Left + (this.Width * ((int)this.AnchorPoint % 3)) / 2; }
        }

        /// <summary>The anchor point's y, from the rectangle.</summary>
        public int Y
        {
            get { return this.Top + (this.Height * ((int)this.AnchorPoint / 3)) / 2; }
        }
    }

    /// <summary>An object that may take its value from variables.</summary>
    public class DrawPlugin : DrawObject
    {
        internal DrawPlugin(DocObjectType type)
            : base(type)
        {
            this.DataSourceNames = string.Empty;
            this.VariableName = string.Empty;
        }

        /// <summary>Comma-separated variable names; "" when none.</summary>
        public string DataSourceNames { get; internal set; }

        /// <summary>"" when none.</summary>
        public string VariableName { get; internal set; }
    }

    public class Text : DrawPlugin
    {
        internal Text()
            : base(DocObjectType.TEXT_OBJ)
        {
            this.Value = string.Empty;
            this.BackMode = 1;
            this.Font = new FontDisp();
        }

        public string Value { get; internal set; }

        public bool WordWrap { get; internal set; }

        public bool WordHyphenation { get; internal set; }

        /// <summary>1 transparent, 2 opaque.</summary>
        public int BackMode { get; internal set; }

        public Alignment Alignment { get; internal set; }

        public bool FitToFrame { get; internal set; }

        public FontDisp Font { get; }
    }

    public class Barcode : DrawPlugin
    {
        internal Barcode()
            : base(DocObjectType.BARCODE_OBJ)
        {
            this.Value = string.Empty;
            this.Symbology = LabelManager2.enumSymbology.lppxCode11;
            this.BackMode = BackgroundMode.TRANSPARENT;
        }

        public string Value { get; internal set; }

        public LabelManager2.enumSymbology Symbology { get; internal set; }

        public Alignment HRAlignment { get; internal set; }

        /// <summary>The check character mode, a number.</summary>
        public int CheckMode { get; internal set; }

        public HumanReadablePosition HRPosition { get; internal set; }

        public BackgroundMode BackMode { get; internal set; }

        /// <summary>0 linear, 1 circular.</summary>
        public int Shape { get; internal set; }

        public bool HRCheckCharacter { get; internal set; }

        /// <summary>Hundredths of the measure unit, like NarrowBarWidth, HRGap and BarHeight.</summary>
        public int InnerRadius { get; internal set; }

        public int NarrowBarWidth { get; internal set; }

        public int HRGap { get; internal set; }

        public int BarHeight { get; internal set; }

        /// <summary>Tenths.</summary>
        public short Ratio { get; internal set; }
    }

    public class ImageObject : DrawPlugin
    {
        internal ImageObject()
            : base(DocObjectType.IMAGE_OBJ)
        {
            this.FileName = string.Empty;
            this.NumColors = 16777216;
        }

        public string FileName { get; internal set; }

        public bool VertFlip { get; internal set; }

        public bool HorzFlip { get; internal set; }

        public bool Negative { get; internal set; }

        public ReductionAlgorithm Method { get; internal set; }

        public ImageRatio Ratio { get; internal set; }

        /// <summary>2, 16, 256 or 16777216.</summary>
        public int NumColors { get; internal set; }
    }

    /// <summary>Lines, rectangles, ellipses, polygons, obliques and rounded rectangles.</summary>
    public class Shape : DrawObject
    {
        internal Shape(DocObjectType type)
            : base(type)
        {
            this.BackMode = 1;
        }

        /// <summary>Hundredths of the measure unit.</summary>
        public int LineWidth { get; internal set; }

        /// <summary>1 transparent, 2 opaque.</summary>
        public int BackMode { get; internal set; }

        public bool Closed { get; internal set; }
    }

    public class OLEObject : DrawObject
    {
        internal OLEObject()
            : base(DocObjectType.OLE_OBJ)
        {
            this.ClassName = string.Empty;
        }

        public string ClassName { get; internal set; }
    }

    public class FontDisp
    {
        internal FontDisp()
        {
            this.Name = "Arial";
            this.Size = 10f;
        }

        public string Name { get; internal set; }

        public float Size { get; internal set; }

        public bool Bold { get; internal set; }

        public bool Italic { get; internal set; }
    }
}
