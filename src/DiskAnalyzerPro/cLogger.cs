using System;
using System.IO;

namespace DiskAnalyzerPro
{
    /// <summary>
    /// The program's log: each call appends one time-stamped line (and, for an exception, its
    /// text) to a log file in the user's application-data folder of the company and product.
    /// Calls from any thread are serialised, and a failure to write is swallowed, because the
    /// log is called from inside catch blocks.
    /// </summary>
    public class cLogger
    {
        private readonly object oLock = new object();

        private readonly string sLogFile;

        public cLogger(string sLogFile)
        {
            this.sLogFile = sLogFile;
        }

        /// <summary>
        /// Full path of the log file.
        /// </summary>
        public string LogFile
        {
            get { return sLogFile; }
        }

        /// <summary>
        /// Appends a message. Returns false when the caller asked for that answer to close the
        /// program (returnFalseToCloseApp), true otherwise.
        /// </summary>
        public bool WriteLog(string msg, bool returnFalseToCloseApp = false)
        {
            Append(msg);
            return !returnFalseToCloseApp;
        }

        /// <summary>
        /// Appends the place the exception was caught (id) and the exception's text, with its
        /// stack trace. Returns as WriteLog does.
        /// </summary>
        public bool WriteLogException(string id, Exception ex, bool returnFalseToCloseApp = false)
        {
            Append(id + " " + (ex == null ? string.Empty : ex.ToString()));
            return !returnFalseToCloseApp;
        }

        private void Append(string text)
        {
            try
            {
                lock (oLock)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(sLogFile));
                    File.AppendAllText(sLogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + text + Environment.NewLine);
                }
            }
            catch (Exception)
            {
                // Nowhere left to report a failing log.
            }
        }
    }
}
