namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// Image formats of label previews. The lower-cased names are used as file extensions.
    /// </summary>
    public enum CsImageFormat
    {
        Bmp,
        Jpg,
        Png,
        Gif
    }
}
