namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// A label object that shows printed content, such as a text or a barcode.
    /// </summary>
    public interface IHasValue
    {
        string Value { get; }
    }
}
