namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// One displayed row: a caption and its value. The name can be null when no caption is known
    /// for the property.
    /// </summary>
    public class CustomProperty
    {
        public CustomProperty(string name, object value, bool readOnly, bool visible)
        {
            Name = name;
            Value = value;
            ReadOnly = readOnly;
            Visible = visible;
        }

        public string Name { get; }

        public object Value { get; }

        public bool ReadOnly { get; }

        public bool Visible { get; }
    }
}
