namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// The formatting settings needed to render a label preview.
    /// </summary>
    public interface IReportFormattingOptions
    {
        CsImageFormat LabelPreviewImageFormat { get; }

        int LabelPreviewScalingPercentage { get; }
    }
}
