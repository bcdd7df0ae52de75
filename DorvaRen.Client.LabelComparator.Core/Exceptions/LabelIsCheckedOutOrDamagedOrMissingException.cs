using System;

namespace DorvaRen.Client.LabelComparator.Core.Exceptions
{
    /// <summary>
    /// The label could not be opened: it is checked out by someone else, damaged or missing.
    /// </summary>
    public class LabelIsCheckedOutOrDamagedOrMissingException : Exception
    {
        public LabelIsCheckedOutOrDamagedOrMissingException(string labelPath)
            : base(string.Format("The label '{0}' is checked out, damaged or missing.", labelPath))
        {
            LabelPath = labelPath;
        }

        public string LabelPath { get; }
    }
}
