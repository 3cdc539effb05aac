using System;
using ZALRANEX.Diagnostics;

namespace ZALRANEX
{
    /// <summary>
    /// Where the localization reports its problems: a missing translation database, a column
    /// that cannot be read, a translation that cannot be formatted. Both write to the log unless
    /// the program sets them otherwise.
    /// </summary>
    public static class LocalizationDiagnostics
    {
        public static Action<string, Exception> OnWarning { get; set; } = (message, exception) => Log.Warning(message, exception);

        public static Action<string, Exception> OnError { get; set; } = (message, exception) => Log.Error(message, exception);
    }
}
