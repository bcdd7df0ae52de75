namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// One compared part of a label: an object, a data source or a group of settings, wrapping
    /// the native object it was read from.
    /// </summary>
    public abstract class LabelObject
    {
        protected object nativeObject;

        protected LabelObject(object nativeObject)
        {
            this.nativeObject = nativeObject;
        }

        public object NativeObject
        {
            get { return nativeObject; }
        }

        public abstract string ObjectName { get; }

        public abstract string DisplayName { get; }

        public abstract INode ParentNode { get; }

        public abstract PropertyGridList GetProperties();

        public abstract void GetDifferentProperties(LabelObject objToCompare, out PropertyGridList thisObjChangedPropList, out PropertyGridList objToCompareChangedPropList);
    }
}
