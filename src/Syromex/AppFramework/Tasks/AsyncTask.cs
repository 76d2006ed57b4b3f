using System;
using System.Threading;
using Syromex.AppFramework.Common;
using Syromex.AppFramework.Remoting;

namespace Syromex.AppFramework.Tasks
{
    /// <summary>
    /// Runs OnWork (by default the work callback) on its own background STA thread, so the work
    /// may open WinForms dialogs. Completed is raised on that thread; a handler added after
    /// completion is invoked at once. MarshalByRef with an infinite lease, because tasks are
    /// returned over remoting.
    /// </summary>
    public class AsyncTask : RemotingObject, IAsyncTask, IDisposable
    {
        private readonly object syncRoot = new object();
        private readonly AsyncTaskWorkCallback work;
        private readonly object userState;
        private readonly ManualResetEvent doneEvent = new ManualResetEvent(false);
        private AsyncTaskState state;
        private TaskCompletedStatus completedStatus;
        private AsyncTaskCompletedEventArgs completedEventArgs;
        private AsyncTaskCompletedEventHandler completed;
        private bool disposed;

        protected volatile bool isCancelled;

        protected AsyncTask()
        {
        }

        public AsyncTask(AsyncTaskWorkCallback work, object userState = null)
        {
            this.work = work;
            this.userState = userState;
        }

        #region events

        public event IProgressChangedEventHandler ProgressChanged;
        public event EventHandler Canceling;
        public event EventHandler StateChanged;

        /// <summary>
        /// A handler added after the task has completed is invoked at once, on the adding thread.
        /// </summary>
        public event AsyncTaskCompletedEventHandler Completed
        {
            add
            {
                AsyncTaskCompletedEventArgs e;
                lock (syncRoot)
                {
                    e = completedEventArgs;
                    if (e == null)
                    {
                        completed += value;
                        return;
                    }
                }
                if (value != null)
                    value(this, e);
            }
            remove
            {
                lock (syncRoot)
                {
                    completed -= value;
                }
            }
        }

        #endregion

        #region properties

        public AsyncTaskState State
        {
            get
            {
                lock (syncRoot)
                {
                    return state;
                }
            }
        }

        public bool IsSuccessCompleted
        {
            get { return IsCompleted && CompletedStatus == TaskCompletedStatus.Success; }
        }

        public bool IsCancelled
        {
            get { return isCancelled; }
        }

        public object Result { get; set; }
        public int ErrorCode { get; set; }
        public string ErrorText { get; set; }
        public Exception Error { get; set; }

        public TaskCompletedStatus CompletedStatus
        {
            get
            {
                lock (syncRoot)
                {
                    return completedStatus;
                }
            }
        }

        public object AsyncState
        {
            get { return userState; }
        }

        public WaitHandle AsyncWaitHandle
        {
            get { return doneEvent; }
        }

        public bool CompletedSynchronously
        {
            get { return false; }
        }

        public bool IsCompleted
        {
            get
            {
                AsyncTaskState current = State;
                return current == AsyncTaskState.Completed || current == AsyncTaskState.End;
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Starts the work on a new background STA thread. Does nothing when the task was already
        /// started or has completed (e.g. cancelled before start).
        /// </summary>
        public void Start()
        {
            lock (syncRoot)
            {
                if (state != AsyncTaskState.None)
                    return;
                state = AsyncTaskState.Waiting;
            }
            OnStateChanged();

            Thread thread = new Thread(ThreadProc);
            thread.IsBackground = true;
            thread.Name = "AsyncTask";
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Runs on the worker thread. The default calls the work callback; true = Success,
        /// false = Failed, an exception = Failed with Error set.
        /// </summary>
        protected virtual bool OnWork(object userState)
        {
            return work != null && work(this, userState);
        }

        /// <summary>
        /// Sets isCancelled and raises Canceling; the work decides when to stop. A task that has
        /// not been started completes as Cancelled at once.
        /// </summary>
        public virtual void Cancel()
        {
            bool notStarted;
            lock (syncRoot)
            {
                if (isCancelled || completedEventArgs != null)
                    return;
                isCancelled = true;
                notStarted = state == AsyncTaskState.None;
            }

            EventHandler handler = Canceling;
            if (handler != null)
                handler(this, EventArgs.Empty);

            if (notStarted)
                Complete(TaskCompletedStatus.Cancelled);
        }

        public AsyncTaskCompletedEventArgs GetCompletedEventArgs()
        {
            lock (syncRoot)
            {
                return completedEventArgs;
            }
        }

        /// <summary>
        /// Runs a sub-task from inside OnWork: starts it if it is an unstarted AsyncTask and waits
        /// for it. When this task is cancelled meanwhile, the sub-task is cancelled and false is
        /// returned. On failure the sub-task's error is copied to this task.
        /// </summary>
        public bool ExecuteTask(IAsyncTask subTask)
        {
            if (subTask == null || isCancelled)
                return false;

            AsyncTask asyncTask = subTask as AsyncTask;
            if (asyncTask != null && asyncTask.State == AsyncTaskState.None)
                asyncTask.Start();

            while (!subTask.WaitDone(100))
            {
                if (isCancelled)
                {
                    subTask.Cancel();
                    return false;
                }
            }

            bool success = subTask.IsSuccessCompleted;
            if (!success)
            {
                ErrorCode = subTask.ErrorCode;
                ErrorText = subTask.ErrorText;
                Error = subTask.Error;
            }
            return success;
        }

        /// <summary>
        /// Waits without limit; true once the task has completed.
        /// </summary>
        public bool WaitDone()
        {
            return WaitDone(Timeout.Infinite);
        }

        public bool WaitDone(int millisecondsTimeout)
        {
            lock (syncRoot)
            {
                if (disposed)
                    return state == AsyncTaskState.Completed || state == AsyncTaskState.End;
            }
            return doneEvent.WaitOne(millisecondsTimeout);
        }

        protected void ReportProgress(int percent, object userState)
        {
            IProgressChangedEventHandler handler = ProgressChanged;
            if (handler != null)
                handler(this, new AsyncTaskProgressArgs(percent, userState, isCancelled));
        }

        /// <summary>
        /// Raises Completed (on the thread that completed the task).
        /// </summary>
        protected virtual void OnCompleted(AsyncTaskCompletedEventArgs e)
        {
            AsyncTaskCompletedEventHandler handler;
            lock (syncRoot)
            {
                handler = completed;
            }
            if (handler != null)
                handler(this, e);
        }

        private void OnStateChanged()
        {
            EventHandler handler = StateChanged;
            if (handler == null)
                return;
            try
            {
                handler(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Loger.Write("AsyncTask.StateChanged", ex);
            }
        }

        private void ThreadProc()
        {
            lock (syncRoot)
            {
                if (state == AsyncTaskState.Waiting)
                    state = AsyncTaskState.Working;
            }
            OnStateChanged();

            bool success = false;
            try
            {
                if (!isCancelled)
                    success = OnWork(userState);
            }
            catch (Exception ex)
            {
                success = false;
                Error = ex;
                if (string.IsNullOrEmpty(ErrorText))
                    ErrorText = ex.Message;
                Loger.Write("AsyncTask.OnWork", ex);
            }

            Complete(success ? TaskCompletedStatus.Success : (isCancelled ? TaskCompletedStatus.Cancelled : TaskCompletedStatus.Failed));
        }

        /// <summary>
        /// Completes once: records the status, sets the wait handle, then raises Completed. A
        /// throwing handler is logged, so it cannot end the worker thread's process.
        /// </summary>
        private void Complete(TaskCompletedStatus status)
        {
            AsyncTaskCompletedEventArgs e;
            lock (syncRoot)
            {
                if (completedEventArgs != null)
                    return;
                completedStatus = status;
                e = new AsyncTaskCompletedArgs(this, status, Result, Error, ErrorCode, ErrorText, userState);
                completedEventArgs = e;
                state = AsyncTaskState.Completed;
                if (!disposed)
                    doneEvent.Set();
            }
            OnStateChanged();

            try
            {
                OnCompleted(e);
            }
            catch (Exception ex)
            {
                Loger.Write("AsyncTask.OnCompleted", ex);
            }

            lock (syncRoot)
            {
                state = AsyncTaskState.End;
            }
            OnStateChanged();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;
            lock (syncRoot)
            {
                if (disposed)
                    return;
                disposed = true;
                doneEvent.Close();
            }
        }

        #endregion
    }
}
