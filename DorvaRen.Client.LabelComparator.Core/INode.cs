namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// A node of the tree that groups label objects by kind (see the *Category classes).
    /// </summary>
    public interface INode
    {
    }
}
