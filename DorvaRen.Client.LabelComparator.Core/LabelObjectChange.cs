namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// One entry of a comparison: the kind of change and the object on each side. A side is null
    /// when the object exists only on the other one.
    /// </summary>
    public class LabelObjectChange
    {
        public LabelObjectChange()
        {
        }

        public LabelObjectChange(ChangeType changeType, LabelObject firstObject, LabelObject secondObject)
        {
            ChangeType = changeType;
            FirstObject = firstObject;
            SecondObject = secondObject;
        }

        public ChangeType ChangeType { get; }

        public LabelObject FirstObject { get; }

        public LabelObject SecondObject { get; }
    }
}
