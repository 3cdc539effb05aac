/*
 * Checks both ways a CancellableBackgroundWorker can be stopped. CancelAsync is seen by work that
 * watches the token, and ForceCancel ends the run even when the work ignores it. RunUntil starts
 * the worker, waits until the work signals that it has begun, stops it and waits up to ten seconds
 * for the completed event.
 */
using System.ComponentModel;
using Xunit;
using ZALRANEX.Threading;

namespace ZALRANEX.Tests
{
    public class CancellableBackgroundWorkerTests
    {
        /// <summary>
        /// Stopping only after the work has started makes sure the stop reaches running work and
        /// not a worker still starting.
        /// </summary>
        private static RunWorkerCompletedEventArgs RunUntil(CancellableBackgroundWorker worker, Action<CancellableBackgroundWorker> stop, ManualResetEventSlim started)
        {
            RunWorkerCompletedEventArgs? completed = null;
            using var done = new ManualResetEventSlim();
            worker.RunWorkerCompleted += (sender, e) => { completed = e; done.Set(); };

            worker.RunWorkerAsync();
            Assert.True(started.Wait(TimeSpan.FromSeconds(10)));
            stop(worker);

            Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
            return completed!;
        }

        [Fact]
        public void Cancel_reaches_the_work_through_its_token()
        {
            using var started = new ManualResetEventSlim();
            var worker = new CancellableBackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                started.Set();
                while (!worker.CancellationToken.IsCancellationRequested)
                {
                    Thread.Sleep(5);
                }
                // The work must set Cancel itself for the completed event to report Cancelled.
                e.Cancel = true;
            };

            var completed = RunUntil(worker, o => o.CancelAsync(), started);

            Assert.True(completed.Cancelled);
        }

        [Fact]
        public void Forced_cancel_completes_while_work_that_ignores_it_still_runs()
        {
            using var started = new ManualResetEventSlim();
            using var release = new ManualResetEventSlim();
            var worker = new CancellableBackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                started.Set();
                // The work blocks until released, and so ignores every cancellation.
                release.Wait();
            };

            var completed = RunUntil(worker, o => o.ForceCancel(), started);

            Assert.True(completed.Cancelled);
            // Completion was reported while the work was still blocked; setting release afterwards
            // lets that thread end.
            Assert.False(release.IsSet);
            release.Set();
        }
    }
}
