namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// Whether a report also writes the label preview to a file of its own, and whether that
    /// preview shows the outlines of the reported objects.
    /// </summary>
    public enum ExportLabelPreviewToSeparateFileMode
    {
        DoNotExport = 0,
        WithoutBorders,
        WithBorders
    }
}
