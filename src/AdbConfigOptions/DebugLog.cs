using System.Diagnostics;
using System.IO;

namespace Belnelia.Adb.AdbConfigOptions
{
    /// <summary>
    /// Debug trace of the data model.
    /// </summary>
    public static class DebugLog
    {
        /// <summary>
        /// The file the trace is appended to; when not set, the trace goes to System.Diagnostics.Trace.
        /// </summary>
        public static string PathToFile { get; set; }

        /// <summary>
        /// Writes message as one line of the trace.
        /// </summary>
        public static void WriteDebug(string message)
        {
            if (string.IsNullOrEmpty(PathToFile))
            {
                Trace.WriteLine(message);
            }
            else
            {
                File.AppendAllText(PathToFile, message + System.Environment.NewLine);
            }
        }
    }
}
