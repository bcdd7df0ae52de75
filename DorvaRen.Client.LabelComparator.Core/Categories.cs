namespace DorvaRen.Client.LabelComparator.Core
{
    // Tree nodes that group the label objects by kind; each wrapper names its group through ParentNode.

    /// <summary>Group of the text objects.</summary>
    public class TextCategory : INode
    {
    }

    /// <summary>Group of the barcodes.</summary>
    public class BarcodeCategory : INode
    {
    }

    /// <summary>Group of the images.</summary>
    public class ImageCategory : INode
    {
    }

    /// <summary>Group of the lines.</summary>
    public class LineCategory : INode
    {
    }

    /// <summary>Group of the rectangles.</summary>
    public class RectangleCategory : INode
    {
    }

    /// <summary>Group of the ellipses.</summary>
    public class EllipseCategory : INode
    {
    }

    /// <summary>Group of the polygons.</summary>
    public class PolygonCategory : INode
    {
    }

    /// <summary>Group of the oblique lines.</summary>
    public class ObliqueCategory : INode
    {
    }

    /// <summary>Group of the rounded rectangles.</summary>
    public class RoundRectangleCategory : INode
    {
    }

    /// <summary>Group of the embedded (OLE) objects.</summary>
    public class OLEObjectCategory : INode
    {
    }

    /// <summary>Group of the list fields.</summary>
    public class ListFieldCategory : INode
    {
    }

    /// <summary>Group of the rich texts.</summary>
    public class RichTextCategory : INode
    {
    }

    /// <summary>Group of the text-art objects.</summary>
    public class TextArtCategory : INode
    {
    }

    /// <summary>Group of the free variables.</summary>
    public class FreeCategory : INode
    {
    }

    /// <summary>Group of the counters.</summary>
    public class CounterCategory : INode
    {
    }

    /// <summary>Group of the database variables.</summary>
    public class DatabaseCategory : INode
    {
    }

    /// <summary>Group of the form variables.</summary>
    public class FormCategory : INode
    {
    }

    /// <summary>Group of the formulas.</summary>
    public class FormulaCategory : INode
    {
    }

    /// <summary>Group of the table lookups.</summary>
    public class TableLookupCategory : INode
    {
    }

    /// <summary>Group of the dates.</summary>
    public class DateCategory : INode
    {
    }

    /// <summary>Group of the document-wide settings (properties, statistics).</summary>
    public class DocumentPropertiesCategory : INode
    {
    }
}
