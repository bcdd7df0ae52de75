// Stand-in for the label-design application's .NET API (Tkx.Lppa), written from the calls of the core.
// It does not reproduce any real product: each collection lists the document's objects of one kind, in the
// order of DocObjects (Count and a 0-based indexer only).

using System.Collections.Generic;

namespace Tkx.Lppa.Collections
{
    public class Texts
    {
        private readonly List<Text> items;

        internal Texts(List<DocObject> objects)
        {
            this.items = objects.FindAll(item => item is Text).ConvertAll(item => (Text)item);
        }

        public int Count
        {
            get { return this.items.Count; }
        }

        public Text this[int index]
        {
            get { return this.items[index]; }
        }
    }

    public class Barcodes
    {
        private readonly List<Barcode> items;

        internal Barcodes(List<DocObject> objects)
        {
            this.items = objects.FindAll(item => item is Barcode).ConvertAll(item => (Barcode)item);
        }

        public int Count
        {
            get { return this.items.Count; }
        }

        public Barcode this[int index]
        {
            get { return this.items[index]; }
        }
    }

    public class Images
    {
        private readonly List<ImageObject> items;

        internal Images(List<DocObject> objects)
        {
            this.items = objects.FindAll(item => item is ImageObject).ConvertAll(item => (ImageObject)item);
        }

        public int Count
        {
            get { return this.items.Count; }
        }

        public ImageObject this[int index]
        {
            get { return this.items[index]; }
        }
    }

    public class Shapes
    {
        private readonly List<Shape> items;

        internal Shapes(List<DocObject> objects)
        {
            this.items = objects.FindAll(item => item is Shape).ConvertAll(item => (Shape)item);
        }

        public int Count
        {
            get { return this.items.Count; }
        }

        public Shape this[int index]
        {
            get { return this.items[index]; }
        }
    }

    public class OLEObjects
    {
        private readonly List<OLEObject> items;

        internal OLEObjects(List<DocObject> objects)
        {
            this.items = objects.FindAll(item => item is OLEObject).ConvertAll(item => (OLEObject)item);
        }

        public int Count
        {
            get { return this.items.Count; }
        }

        public OLEObject this[int index]
        {
            get { return this.items[index]; }
        }
    }
}
