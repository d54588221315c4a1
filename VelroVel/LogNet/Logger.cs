/*
 * Appends timestamped error entries to one text file, clearing the file at construction when
 * append is false.
 */
using System;
using System.IO;

namespace VelroVel.LogNet
{
    /// <summary>
    /// Appends errors to a text file: time, message and stack trace.
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// Static, so writes from every Logger instance in the process are serialised, even for
        /// different files.
        /// </summary>
        private static readonly object lockFile = new object();
        private readonly string _logFile;

        public Logger(string logFile, bool append)
        {
            _logFile = logFile;
            // An existing file is deleted; AppendAllText creates it again on the first write.
            if (!append && File.Exists(logFile))
                File.Delete(logFile);
        }

        public void Error(Exception ex)
        {
            Error(ex, null);
        }

        public void Error(Exception ex, object dati)
        {
            // Message, then the optional data through its ToString, then the full exception text
            // with stack trace.
            var testo = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " ERROR " + ex.Message + (dati == null ? "" : " " + dati)
                + Environment.NewLine + ex + Environment.NewLine;
            lock (lockFile)
            {
                File.AppendAllText(_logFile, testo);
            }
        }
    }
}
