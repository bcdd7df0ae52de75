using System.Runtime.Serialization;

namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// Settings of the core, read from DorvaRen.Client.LabelComparator.Core.json beside the core
    /// assembly.
    /// </summary>
    [DataContract]
    public class ConfigSettings
    {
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
    }
}
