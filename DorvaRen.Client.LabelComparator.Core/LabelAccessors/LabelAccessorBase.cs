namespace DorvaRen.Client.LabelComparator.Core.LabelAccessors
{
    /// <summary>
    /// A label file on disk, given by its full path.
    /// </summary>
    public class LabelAccessorBase
    {
        public LabelAccessorBase(string path)
        {
            Path = path;
        }

        public string Path { get; }

        /// <summary>
        /// A file label holds no document of its own, so there is nothing to close.
        /// </summary>
        public virtual void Close(bool save)
        {
        }
    }
}
