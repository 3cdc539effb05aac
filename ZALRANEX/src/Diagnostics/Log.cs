/*
 * Appends timestamped lines at level INFO, WARN or ERROR to a daily file in a log directory, and
 * creates the directory when needed. One lock serialises writes from different threads, and any
 * failure while writing is swallowed, so logging never throws to the caller.
 */
using System;
using System.IO;
using System.Text;

namespace ZALRANEX.Diagnostics
{
    public static class Log
    {
        private static readonly object _lock = new object();
        private static string _directory;

        public static string Directory
        {
            // Computed under local application data on first read and then kept; assigning null
            // makes the next read compute it again.
            get => _directory ??= Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "Velnorel Performance Technologies",
                "SQL Script Generator",
                "Logs"
            );
            set => _directory = value;
        }

        /// <summary>
        /// The date is read on every write, so lines written after midnight go into the next day's
        /// zalranex-yyyyMMdd.log.
        /// </summary>
        public static string CurrentFile =>
            Path.Combine(Directory, $"zalranex-{DateTime.Now:yyyyMMdd}.log");

        public static void Info(string message) => Write("INFO ", message, null);
        public static void Warning(string message, Exception exception = null) => Write("WARN ", message, exception);
        public static void Error(string message, Exception exception = null) => Write("ERROR", message, exception);

        private static void Write(string level, string message, Exception exception)
        {
            try
            {
                var sb = new StringBuilder();
                // Levels are padded to five characters, so messages line up after the level.
                sb.Append($"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {level} {message}");
                if (exception != null)
                {
                    sb.AppendLine();
                    // The exception's full text, including its stack trace, goes on the line after
                    // the message.
                    sb.Append(exception);
                }
                sb.AppendLine();

                lock (_lock)
                {
                    System.IO.Directory.CreateDirectory(Directory);
                    File.AppendAllText(CurrentFile, sb.ToString());
                }
            }
            catch
            {
            }
        }
    }
}
