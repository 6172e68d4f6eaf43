using System;
using System.IO;

namespace GaldaRex.Gpl.Logging
{
    // Appends log lines to the file that LogFileName names.
    public class DebugLogger
    {
        public enum SeverityEnum
        {
            Info
        }

        // Channels share one log file, so writes to it are taken one at a time.
        private static readonly object fileLock = new object();

        public string LogFileName;

        /// <summary>
        /// Append a line with the time, the severity and the text.
        /// </summary>
        public void Log(SeverityEnum severity, string text)
        {
            this.LogRaw(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + severity + " " + text + Environment.NewLine);
        }

        /// <summary>
        /// Append the text as it is.
        /// </summary>
        public void LogRaw(string text)
        {
            lock (fileLock)
            {
                File.AppendAllText(this.LogFileName, text);
            }
        }
    }
}
