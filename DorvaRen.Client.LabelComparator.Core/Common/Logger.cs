using System.Diagnostics;

namespace DorvaRen.Common
{
    /// <summary>
    /// Minimal logger of the common library; messages go to the trace listeners.
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// When false, Info writes nothing; callers test it before building costly messages.
        /// </summary>
        public static bool IsInfoEnabled { get; set; } = true;

        public static void Info(string message)
        {
            if (!IsInfoEnabled)
            {
                return;
            }
            Trace.TraceInformation(message);
        }
    }
}
