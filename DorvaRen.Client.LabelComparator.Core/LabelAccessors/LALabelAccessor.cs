namespace DorvaRen.Client.LabelComparator.Core.LabelAccessors
{
    /// <summary>
    /// A label kept in the label archive, given by its path in the archive. The document checked
    /// out for it is closed by Close.
    /// </summary>
    public class LALabelAccessor : LabelAccessorBase
    {
        public LALabelAccessor(string path)
            : base(path)
        {
        }

        public Tkx.Lppa.Document Document { get; set; }

        public override void Close(bool save)
        {
            if (Document != null)
            {
                Document.Close(save);
                Document = null;
            }
        }
    }
}
