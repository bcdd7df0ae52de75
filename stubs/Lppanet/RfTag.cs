// Stand-in for the label-design application's .NET API (Tkx.Lppa), written from the calls of the core.
// It does not reproduce any real product: a label's RF tag, its properties, blocks and block fields as plain
// data read from a label file. All indexes are 0-based.

using System.Collections.Generic;

namespace Tkx.Lppa
{
    public class RfTag
    {
        private readonly List<RfTagProperty> properties = new List<RfTagProperty>();
        private readonly List<RfTagBlock> blocks = new List<RfTagBlock>();

        internal RfTag()
        {
            this.Name = string.Empty;
            this.Frequency = string.Empty;
            this.ISO = string.Empty;
        }

        /// <summary>The tag model.</summary>
        public string Name { get; internal set; }

        public int BlockCount
        {
            get { return this.blocks.Count; }
        }

        public string Frequency { get; internal set; }

        public string ISO { get; internal set; }

        public RfTagLanguage Language { get; internal set; }

        public RfTagMeasureSystem MeasureSystem { get; internal set; }

        public int Memory { get; internal set; }

        public int PropertyCount
        {
            get { return this.properties.Count; }
        }

        public RfTagProperty GetProperty(int index)
        {
            return this.properties[index];
        }

        /// <summary>The property with that ID, or null when the tag does not have it.</summary>
        public RfTagProperty GetPropertyID(RfTagPropertyType id)
        {
            return this.properties.Find(item => item.ID == id);
        }

        public RfTagBlock GetBlock(int index)
        {
            return this.blocks[index];
        }

        internal void Add(RfTagProperty property)
        {
            this.properties.Add(property);
        }

        internal void Add(RfTagBlock block)
        {
            this.blocks.Add(block);
        }
    }

    public class RfTagProperty
    {
        internal RfTagProperty(RfTagPropertyType id, object value)
        {
            this.ID = id;
            this.Value = value;
        }

        public RfTagPropertyType ID { get; }

        /// <summary>
        /// A boxed int for rftagDataIsVisible, rftagFlowReadDataFormat, rftagFormatFileIsTempo, rftagLeft, rftagTop,
        /// rftagWidth, rftagHeight (thousandths of the unit) and for the numeric codes; a string otherwise; null when
        /// not set.
        /// </summary>
        public object Value { get; }
    }

    public class RfTagBlock
    {
        private readonly List<BlockField> fields = new List<BlockField>();

        internal RfTagBlock(int index)
        {
            this.Index = index;
            this.Name = string.Empty;
            this.Value = string.Empty;
            this.LinkedObjectName = string.Empty;
            this.FieldsStructure = string.Empty;
        }

        public int Index { get; internal set; }

        public string Name { get; internal set; }

        public RfTagBlockAttribute Attributes { get; internal set; }

        public RfTagBlockAttribute SupportedAttributes { get; internal set; }

        public RfTagBlockDataType DataType { get; internal set; }

        public object Value { get; internal set; }

        /// <summary>"" when the block is not linked to an object.</summary>
        public string LinkedObjectName { get; internal set; }

        public int FieldCount
        {
            get { return this.fields.Count; }
        }

        public string FieldsStructure { get; internal set; }

        public BlockField GetField(int index)
        {
            return this.fields[index];
        }

        internal void Add(BlockField field)
        {
            this.fields.Add(field);
        }
    }

    public class BlockField
    {
        internal BlockField()
        {
            this.Name = string.Empty;
            this.Value = string.Empty;
            this.LinkedObjectName = string.Empty;
        }

        public string Name { get; internal set; }

        public RfTagBlockDataType DataType { get; internal set; }

        public object Value { get; internal set; }

        /// <summary>"" when the field is not linked to an object.</summary>
        public string LinkedObjectName { get; internal set; }
    }
}
