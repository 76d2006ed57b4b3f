using System;
using System.Threading;
using Syromex.AppFramework.Tasks;
using Xunit;

namespace MinoVo.Tests
{
    public class TasksTests
    {
        [Fact]
        public void WorkThatThrowsCompletesFailedWithTheError()
        {
            AsyncTask task = new AsyncTask((t, s) => { throw new InvalidOperationException("boom"); }, "state");
            task.Start();

            Assert.True(task.WaitDone(5000));
            Assert.Equal(TaskCompletedStatus.Failed, task.CompletedStatus);
            Assert.IsType<InvalidOperationException>(task.Error);
            Assert.Equal("state", task.GetCompletedEventArgs().UserState);
        }

        [Fact]
        public void HandlerAddedAfterCompletionIsCalledOnceAtOnce()
        {
            AsyncTask task = new AsyncTask((t, s) => { t.Result = 42; return true; });
            task.Start();
            Assert.True(task.WaitDone(5000));

            int calls = 0;
            object result = null;
            // Subscribing after completion is expected to invoke the handler right away during the
            // subscription, so calls is already 1.
            task.Completed += (sender, e) => { calls++; result = e.Result; };

            Assert.Equal(1, calls);
            Assert.Equal(42, result);
        }

        [Fact]
        public void CancelledWorkCompletesCancelled()
        {
            ManualResetEvent started = new ManualResetEvent(false);
            AsyncTask task = new AsyncTask((t, s) =>
            {
                started.Set();
                while (!t.IsCancelled) Thread.Sleep(10);
                // The test expects cancellation to outrank this false return, so the status is
                // Cancelled, not Failed.
                return false;
            });
            task.Start();
            // Cancel only once the work is running, so the polling loop is what observes the
            // cancellation.
            started.WaitOne(5000);
            task.Cancel();

            Assert.True(task.WaitDone(5000));
            Assert.Equal(TaskCompletedStatus.Cancelled, task.CompletedStatus);
        }

        [Fact]
        public void ExecuteTaskStartsTheSubTaskAndTakesOverItsError()
        {
            AsyncTask sub = new AsyncTask((t, s) => { t.ErrorCode = 7; t.ErrorText = "sub failed"; return false; });
            // The parent returns whatever ExecuteTask returns, so the sub's false fails the
            // parent.
            AsyncTask parent = new AsyncTask((t, s) => t.ExecuteTask(sub));
            parent.Start();

            Assert.True(parent.WaitDone(5000));
            Assert.Equal(TaskCompletedStatus.Failed, parent.CompletedStatus);
            Assert.Equal(7, parent.ErrorCode);
            Assert.Equal("sub failed", parent.ErrorText);
        }
    }
}
