using System.Runtime.Serialization;

namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// Settings of the core, read from DorvaRen.Client.LabelComparator.Core.json beside the core
    /// assembly. A setting missing from the file keeps its default.
    /// </summary>
    [DataContract]
    public class ConfigSettings
    {
        public ConfigSettings()
        {
            SetDefaults();
        }

        /// <summary>
        /// Scaling, in percent, of the label preview written to a separate file.
        /// </summary>
        [DataMember]
        public int ImageScalingForDocumentPreviewInSeparateFile { get; set; }

        /// <summary>
        /// Longest placeholder put into a variable when values are replaced with X characters.
        /// </summary>
        [DataMember]
        public int MaximumStringLengthOfReplacedWithXxxValue { get; set; }

        // The serializer creates the object without running the constructor.
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            SetDefaults();
        }

        private void SetDefaults()
        {
            ImageScalingForDocumentPreviewInSeparateFile = 200;
            MaximumStringLengthOfReplacedWithXxxValue = 20;
        }
    }
}
