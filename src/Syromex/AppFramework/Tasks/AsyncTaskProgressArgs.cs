using System;

namespace Syromex.AppFramework.Tasks
{
    /// <summary>
    /// The concrete IProgressChangedEventArgs; Cancel reports whether the task was cancelled.
    /// </summary>
    [Serializable]
    public sealed class AsyncTaskProgressArgs : EventArgs, IProgressChangedEventArgs
    {
        private readonly int progressPercentage;
        private readonly object userState;
        private readonly bool cancel;

        /// <summary>
        /// The percentage is stored as given, with no clamp to 0..100. Unlike CancelableEventArgs,
        /// Cancel here is read-only.
        /// </summary>
        public AsyncTaskProgressArgs(int progressPercentage, object userState, bool cancel)
        {
            this.progressPercentage = progressPercentage;
            this.userState = userState;
            this.cancel = cancel;
        }

        public int ProgressPercentage
        {
            get { return progressPercentage; }
        }

        public object UserState
        {
            get { return userState; }
        }

        public bool Cancel
        {
            get { return cancel; }
        }
    }
}
