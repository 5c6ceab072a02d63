using System;
using System.Diagnostics;
using System.IO;
using ElectionParser;

namespace ReaderUtils
{
    public enum ErrorLogType
    {
        DatabaseError
    }

    /// <summary>
    /// Today's log is a text file in the logs folder of dataDir. The UI thread and the feed
    /// worker both write to it, so each write takes a lock.
    /// </summary>
    public static class ErrorLog
    {
        private static readonly object m_lock = new object();

        private static string CurrentLogFile
        {
            get { return Path.Combine(Globals.dataDir, "logs", DateTime.Today.ToString("yyyy-MM-dd") + ".log"); }
        }

        public static void Log(string message)
        {
            lock (m_lock)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(CurrentLogFile));
                File.AppendAllText(CurrentLogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
            }
        }

        public static void Log(ErrorLogType type, string message)
        {
            Log(type + ": " + message);
        }

        public static void ClearCurrentLog()
        {
            lock (m_lock)
            {
                if (File.Exists(CurrentLogFile))
                {
                    File.WriteAllText(CurrentLogFile, string.Empty);
                }
            }
        }

        /// <summary>
        /// Mono's Process.Start runs only programs, so off Windows the log goes to xdg-open.
        /// </summary>
        public static void ShowCurrentLog()
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                Process.Start("xdg-open", "\"" + CurrentLogFile + "\"");
            }
            else
            {
                Process.Start(CurrentLogFile);
            }
        }
    }
}
