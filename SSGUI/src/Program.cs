/*
 * Entry point that routes unhandled exceptions to the log, applies the saved interface language
 * and runs the main form. Exceptions on the UI thread are logged and shown in a message box, while
 * those on other threads are only logged.
 */
using ZALRANEX;
using NTDLS.WinFormsHelpers;
using ZALRANEX.Diagnostics;
using SSGUI.Forms;

namespace SSGUI
{
    internal static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Must run before any window is created, because WinForms rejects this call once
            // controls exist.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += (sender, e) =>
            {
                Log.Error("Unhandled exception.", e.Exception);

                MessageBox.Show(StaticLocalizer.Localize("An unexpected error occurred:\r\n\r\n{0}\r\n\r\nDetails are in the log (Help > Open log folder).", e.Exception.Message),
                    "SQL Script Generator", MessageBoxButtons.OK, MessageBoxIcon.Error);
            };

            AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
            {
                // ExceptionObject need not be an Exception; the as cast then passes null.
                Log.Error("Unhandled exception on a background thread.", e.ExceptionObject as Exception);
            };

            LocalizationDiagnostics.OnWarning = (message, exception) => Log.Warning(message, exception);
            LocalizationDiagnostics.OnError = (message, exception) => Log.Error(message, exception);

            // Load falls back to defaults, so an empty Language selects the operating system
            // language; this happens before the first form is built.
            Localizer.Default.SetLanguage(AppSettings.Load().Language);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Theming.InitializeApplication();
            Application.Run(new FormMain());
        }
    }
}
