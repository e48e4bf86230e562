using System.Diagnostics;

namespace Renvoria.WebScan.Core
{
    /// <summary>
    /// Writes one line per message to the trace output.
    /// </summary>
    public static class Logger
    {
        public static void WriteInfo(string message)
        {
            Trace.TraceInformation(message);
        }

        public static void WriteError(string message)
        {
            Trace.TraceError(message);
        }
    }
}
