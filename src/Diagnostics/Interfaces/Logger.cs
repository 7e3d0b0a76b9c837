using System.Diagnostics;

namespace Sebarf.Diagnostics.Interfaces
{
    /// <summary>
    /// Writes each message to System.Diagnostics.Trace with its level as the category.
    /// </summary>
    public static class Logger
    {
        public static void WriteDebug(string message)
        {
            Trace.WriteLine(message, "Debug");
        }

        public static void WriteInformation(string message)
        {
            Trace.WriteLine(message, "Information");
        }

        public static void WriteWarning(string message)
        {
            Trace.WriteLine(message, "Warning");
        }
    }
}
