using System;

namespace Syromex.AppFramework.Tasks
{
    /// <summary>
    /// The concrete AsyncTaskCompletedEventArgs; serializable so it can cross remoting by value.
    /// </summary>
    [Serializable]
    public sealed class AsyncTaskCompletedArgs : EventArgs, AsyncTaskCompletedEventArgs
    {
        /// <summary>
        /// [Serializable] needs every field to serialize at run time, so a result, error or
        /// userState that cannot be serialized makes serialization fail.
        /// </summary>
        private readonly IAsyncTask task;
        private readonly TaskCompletedStatus status;
        private readonly object result;
        private readonly Exception error;
        private readonly int errorCode;
        private readonly string errorText;
        private readonly object userState;

        /// <summary>
        /// The constructor checks none of its arguments and stores each as given, null included.
        /// Nothing can change them afterwards.
        /// </summary>
        public AsyncTaskCompletedArgs(IAsyncTask task, TaskCompletedStatus status, object result, Exception error, int errorCode, string errorText, object userState)
        {
            this.task = task;
            this.status = status;
            this.result = result;
            this.error = error;
            this.errorCode = errorCode;
            this.errorText = errorText;
            this.userState = userState;
        }

        public IAsyncTask Task
        {
            get { return task; }
        }

        public TaskCompletedStatus Status
        {
            get { return status; }
        }

        public object Result
        {
            get { return result; }
        }

        public Exception Error
        {
            get { return error; }
        }

        public int ErrorCode
        {
            get { return errorCode; }
        }

        public string ErrorText
        {
            get { return errorText; }
        }

        public object UserState
        {
            get { return userState; }
        }
    }
}
