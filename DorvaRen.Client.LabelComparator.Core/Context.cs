using System;
using System.IO;

namespace DorvaRen.Client.LabelComparator.Core
{
    public static class Context
    {
        /// <summary>
        /// The folder of the core assembly; the application's API assembly is copied beside it.
        /// </summary>
        public static string CurrentDirectory
        {
            get
            {
                string location = typeof(Context).Assembly.Location;
                // Location is empty for an assembly loaded from bytes; the application folder is
                // the best guess then.
                if (string.IsNullOrEmpty(location))
                {
                    return AppDomain.CurrentDomain.BaseDirectory;
                }
                return Path.GetDirectoryName(location);
            }
        }
    }
}
