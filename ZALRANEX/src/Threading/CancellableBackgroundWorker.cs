using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Threading;

#pragma warning disable S3881, S4039
namespace ZALRANEX.Threading
{
    /// <summary>
    /// Represents an asynchronous operation that can be cancelled without blocking the calling UI thread.
    /// Supports both cooperative cancellation using CancellationToken and best-effort forced termination
    /// for work that does not cooperate.
    /// </summary>
    public class CancellableBackgroundWorker : BackgroundWorker
    {
        /// <summary>
        /// These are set only while OnDoWork runs. UI-thread calls read them, so every access goes
        /// through syncLock.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        private ManualResetEventSlim forceCancelSignal;
        private readonly object syncLock = new();

        public CancellableBackgroundWorker()
        {
            WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// Gets a cancellation token associated with the current executing operation.
        /// Workers should periodically check this token and stop work when IsCancellationRequested is true.
        /// Returns CancellationToken.None if no operation is currently running.
        /// </summary>
        public CancellationToken CancellationToken
        {
            get
            {
                lock (syncLock)
                {
                    return cancellationTokenSource?.Token ?? CancellationToken.None;
                }
            }
        }

        /// <summary>
        /// Requests cancellation of the current operation (cooperative cancellation).
        /// This sets the CancellationToken and triggers RunWorkerCompleted with Cancelled = true
        /// if the worker observes and exits due to cancellation.
        /// Does not forcibly terminate the thread.
        /// </summary>
        public new void CancelAsync()
        {
            // The base call sets CancellationPending. OnDoWork checks it to carry over a cancel
            // that came before the token existed.
            base.CancelAsync();

            lock (syncLock)
            {
                cancellationTokenSource?.Cancel();
            }
        }

        /// <summary>
        /// Requests cancellation and signals the UI to stop waiting on the worker.
        /// This is a BEST-EFFORT termination for workers that do not cooperate:
        /// - UI will be unblocked and RunWorkerCompleted will be raised (e.Cancelled = true)
        /// - No Thread.Abort is performed
        /// - The worker thread may continue running if it ignores cancellation.
        /// </summary>
        public void ForceCancel()
        {
            // Cooperative cancellation is requested first, so work that checks the token can still
            // stop on its own.
            CancelAsync();

            lock (syncLock)
            {
                forceCancelSignal?.Set();
            }
        }

        /// <summary>
        /// The real work runs on a separate thread, so this thread can stop waiting when
        /// ForceCancel fires.
        /// </summary>
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // These are disposed on every return, including a forced return while the work thread
            // is still running.
            using var localCts = new CancellationTokenSource();
            using var localForceSignal = new ManualResetEventSlim(false);
            using var finished = new ManualResetEventSlim(false);

            lock (syncLock)
            {
                // Make this operation's token/signals visible to the UI-thread side.
                cancellationTokenSource = localCts;
                forceCancelSignal = localForceSignal;

                // Preserve any cancellation requested before work began.
                if (CancellationPending)
                {
                    localCts.Cancel();
                }
            }

            Exception? exception = null;

            // Run the actual work on a background thread so we can wait on signals.
            var workerThread = new Thread(() =>
            {
                try
                {
                    base.OnDoWork(e);
                }
                catch (Exception ex)
                {
                    // The exception is captured instead of left to escape, because an unhandled
                    // exception on a plain thread ends the process.
                    exception = ex;
                }
                finally
                {
                    // If WaitAny already returned due to ForceCancel, finished/localForceSignal may be disposed.
                    try
                    {
                        finished.Set();
                    }
                    catch (ObjectDisposedException)
                    {
                        // UI side may have disposed handles after forced completion; ignore.
                    }
                }
            })
            {
                // Marked as a background thread so an abandoned work thread does not keep the
                // process alive at exit.
                IsBackground = true
            };

            workerThread.Start();

            // Wait for either:
            // 1. The worker completes naturally (finished signaled), or
            // 2. ForceCancel is requested (forceCancelSignal), which unblocks the UI thread.
            var waitResult = WaitHandle.WaitAny([finished.WaitHandle, localForceSignal.WaitHandle]);

            lock (syncLock)
            {
                // Cleared so later CancelAsync or ForceCancel calls do not touch handles that are
                // about to be disposed.
                cancellationTokenSource = null;
                forceCancelSignal = null;
            }

            // If we were unblocked by ForceCancel and work hasn't finished, mark as cancelled.
            if (waitResult == 1 && !finished.IsSet)
            {
                e.Cancel = true;
                // We DO NOT Thread.Abort the worker. It is left as best-effort if it ignores cancellation.
                return;
            }

            // If the worker threw an exception, rethrow it on the current thread so WinForms can observe.
            if (exception != null)
            {
                // Rethrowing this way keeps the original stack trace.
                ExceptionDispatchInfo.Capture(exception).Throw();
            }
        }
    }
}
