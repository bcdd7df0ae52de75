namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// How an object differs between two labels: only in the second, only in the first, or in both
    /// with different properties.
    /// </summary>
    public enum ChangeType
    {
        Addition,
        Deletion,
        Change
    }
}
