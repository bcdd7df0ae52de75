// Stand-in for the label-design application's .NET API (Tkx.Lppa), written from the calls of the core.
// It does not reproduce any real product: each collection lists the document's objects of one kind, in the
// order of DocObjects or Variables (Count and a 0-based indexer only).

using System.Collections.Generic;
using System.Linq;

namespace Tkx.Lppa.Collections
{
    /// <summary>The items of one kind out of a list of objects or variables, in their order.</summary>
    public class ObjectsOfKind<T>
    {
        protected readonly List<T> items;

        internal ObjectsOfKind(IEnumerable<object> objects)
        {
            this.items = objects.OfType<T>().ToList();
        }

        public int Count
        {
            get { return this.items.Count; }
        }

        public T this[int index]
        {
            get { return this.items[index]; }
        }
    }

    public class Texts : ObjectsOfKind<Text>
    {
        internal Texts(List<DocObject> objects)
            : base(objects)
        {
        }
    }

    public class Barcodes : ObjectsOfKind<Barcode>
    {
        internal Barcodes(List<DocObject> objects)
            : base(objects)
        {
        }
    }

    public class Images : ObjectsOfKind<ImageObject>
    {
        internal Images(List<DocObject> objects)
            : base(objects)
        {
        }
    }

    public class Shapes : ObjectsOfKind<Shape>
    {
        internal Shapes(List<DocObject> objects)
            : base(objects)
        {
        }
    }

    public class OLEObjects : ObjectsOfKind<OLEObject>
    {
        internal OLEObjects(List<DocObject> objects)
            : base(objects)
        {
        }
    }
}
