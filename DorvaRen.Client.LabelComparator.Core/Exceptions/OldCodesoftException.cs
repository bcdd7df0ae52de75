using System;

namespace DorvaRen.Client.LabelComparator.Core.Exceptions
{
    /// <summary>
    /// The label was saved by a newer version of the label-design application than the one
    /// installed, so it cannot be read.
    /// </summary>
    public class OldCodesoftException : Exception
    {
        public OldCodesoftException()
            : base("The label was saved by a newer version of the label-design application than the installed one. Update the application to open it.")
        {
        }
    }
}
