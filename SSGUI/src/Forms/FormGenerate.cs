/*
 * Runs script generation on a background worker as soon as the dialog is shown, lists progress in
 * a list view and reports the outcome in a message box. The constructor builds the generator from
 * the options. Shown calls Execute, which wires the worker's events and starts it, and DoWork
 * passes the worker and its event args to the generator. Progress reports either rewrite a keyed
 * row or append a new line. On completion the handler logs the elapsed time or the cancellation,
 * sets finished and turns the Cancel button into Close. The button and the window's close box both
 * go through TryClose, which cancels in two presses and allows closing only once finished is set.
 */
using System.ComponentModel;
using ZALRANEX;
using ZALRANEX.Attributes;
using ZALRANEX.Diagnostics;
using ZALRANEX.Threading;

namespace SSGUI.Forms
{
    public partial class FormGenerate : Form
    {
        /// <summary>
        /// Created with the form; its cancellation-pending flag decides whether TryClose asks for a
        /// cancel or forces one.
        /// </summary>
        private CancellableBackgroundWorker backgroundWorker = new CancellableBackgroundWorker();
        private ScriptGeneration scriptGenerator;
        /// <summary>
        /// Set on the worker thread in DoWork and read in the completion handler to work out the
        /// elapsed seconds.
        /// </summary>
        private DateTime startTime;
        /// <summary>
        /// Set only by the completion handler; until then TryClose refuses every close.
        /// </summary>
        private bool finished;

        public FormGenerate(GenerationOptions generationOptions)
        {
            InitializeComponent();
            FormLocalizer.Apply(this);
            NTDLS.WinFormsHelpers.Theming.InitializeForm(this);
            scriptGenerator = new ScriptGeneration(generationOptions);
        }

        private void FormGenerate_Shown(object? sender, EventArgs e)
        {
            Execute();
        }

        public void Execute()
        {
            // Handlers are attached before RunWorkerAsync, and progress and cancellation are
            // switched on, so the generator can report progress and the button can request
            // cancellation.
            backgroundWorker.DoWork += this.worker_DoWork;
            backgroundWorker.ProgressChanged += this.worker_ProgressChanged;
            backgroundWorker.RunWorkerCompleted += this.backgroundWorker_RunWorkerCompleted;
            backgroundWorker.WorkerReportsProgress = true;
            backgroundWorker.WorkerSupportsCancellation = true;
            backgroundWorker.RunWorkerAsync();
        }

        private void backgroundWorker_RunWorkerCompleted(object? sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                WriteLog(StaticLocalizer.Localize("Process cancelled..."));
            }
            else
            {
                // Seconds are rounded with N0, so 72.6 seconds of work logs as 73.
                WriteLog(StaticLocalizer.Localize("Process time: {0}s", (DateTime.UtcNow - startTime).TotalSeconds.ToString("N0")));
            }

            // Set before any message box, so from here on the Close button and the window's close
            // box both succeed.
            finished = true;
            buttonCancel.Text = StaticLocalizer.Localize("Close");
            buttonCancel.Enabled = true;

            if (e.Cancelled)
            {
                MessageBox.Show(StaticLocalizer.Localize("Process cancelled..."), StaticLocalizer.Localize("Complete"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            try
            {
                // Result is expected to be a bool that is true when generation had no errors. If
                // it is missing or not a bool, or DoWork threw (reading Result then throws), the
                // cause is logged and listed, and control falls through to the warning below.
                if ((bool)e.Result!)
                {
                    MessageBox.Show(StaticLocalizer.Localize("Process completed!"), StaticLocalizer.Localize("Complete"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            catch (Exception ex)
            {
                // e.Error is preferred because reading Result after DoWork threw raises a wrapping
                // exception, and the original cause is more useful in the log.
                var cause = e.Error ?? ex;
                Log.Error("Script generation failed.", cause);
                WriteLog(StaticLocalizer.Localize("Error: {0}", cause.Message));
            }

            // Reached when Result is false or could not be read as a bool.
            MessageBox.Show(StaticLocalizer.Localize("Process completed!"), StaticLocalizer.Localize("Process with errors."), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void worker_ProgressChanged(object? sender, ProgressChangedEventArgs e)
        {
            if (e.UserState is ProcessStatus)
            {
                WriteLog((ProcessStatus)e.UserState!);
            }
            else
            {
                WriteLog((string)e.UserState!);
            }
        }

        private void worker_DoWork(object? sender, DoWorkEventArgs e)
        {
            startTime = DateTime.UtcNow;
            // e is passed by ref so the generator can set the result or the cancellation on the
            // worker's own event args.
            scriptGenerator.ExecuteAsync(backgroundWorker, ref e);
        }

        private void WriteLog(ProcessStatus status)
        {
            // A keyed status whose row already exists rewrites that row, so a long step shows as
            // one updating line.
            if (string.IsNullOrEmpty(status.Key) == false && listViewLog.Items.ContainsKey(status.Key))
            {
                var index = listViewLog.Items.IndexOfKey(status.Key);
                var newText = status.Text;

                // A TotalCount of zero skips the percentage; Current 50 of 200 appends "
                // (25.00%)".
                if (status.TotalCount > 0)
                {
                    newText += " (" + ((double)status.Current / status.TotalCount * 100.0).ToString("N2") + "%)";
                }

                listViewLog.Items[index].Text = newText;
                listViewLog.EnsureVisible(index);
                return;
            }

            var text = status.Text;

            if (status.TotalCount > 0)
            {
                text += " (" + ((double)status.Current / status.TotalCount * 100.0).ToString("N2") + "%)";
            }

            // The key is stored on the new row so later statuses with the same key find and update
            // it.
            listViewLog.Items.Add(status.Key, text, -1);
            listViewLog.EnsureVisible(listViewLog.Items.Count - 1);
        }

        private void WriteLog(string text)
        {
            listViewLog.Items.Add(text);
            listViewLog.EnsureVisible(listViewLog.Items.Count - 1);
        }

        private void buttonCancel_Click(object? sender, EventArgs e)
        {
            if (TryClose())
            {
                Close();
            }
        }

        private bool TryClose()
        {
            if (finished)
            {
                return true;
            }

            // First press asks for confirmation, with No as the default button.
            if (!backgroundWorker.CancellationPending)
            {
                if (MessageBox.Show(StaticLocalizer.Localize("Are you sure you want to cancel the current operation?"), StaticLocalizer.Localize("Cancel?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {

                    backgroundWorker.CancelAsync();
                    WriteLog(StaticLocalizer.Localize("Process cancelling... cancel again to force cancellation."));
                }
            }
            else if (backgroundWorker.CancellationPending)
            {
                // A second press while cancellation is pending disables the button so the forced
                // cancel is requested only once.
                buttonCancel.Enabled = false;
                backgroundWorker.ForceCancel();
                WriteLog(StaticLocalizer.Localize("Forcing cancellation... please wait."));
            }

            // Every unfinished case returns false, so the form stays open until the worker
            // completes.
            return false;
        }

        private void FormGenerate_FormClosing(object? sender, FormClosingEventArgs e)
        {
            if (!TryClose())
            {
                e.Cancel = true;
            }
        }
    }
}
