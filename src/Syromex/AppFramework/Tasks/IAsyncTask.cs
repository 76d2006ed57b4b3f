/*
 * Defines a COM-visible asynchronous task contract. It extends IAsyncResult with state, outcome
 * and error properties, cancellation and blocking waits. It also inherits the progress,
 * completion, canceling and state-change events from IAsyncTaskEvents.
 */
using System;
using System.Runtime.InteropServices;

namespace Syromex.AppFramework.Tasks
{
    /// <summary>
    /// The states have no explicit values, so they number 0 to 4 in declaration order, with None as
    /// the default.
    /// </summary>
    [ComVisible(true)]
    public enum AsyncTaskState
    {
        None,
        Waiting,
        Working,
        Completed,
        End
    };

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("94D4A8CF-B806-4FBD-89F6-DADCC1D92D4C")]
    public interface IAsyncTask : IAsyncResult, IAsyncTaskEvents
    {
        #region properties
        AsyncTaskState State { get; }
        bool IsSuccessCompleted { get; }
        bool IsCancelled { get; }
        object Result { get; }
        int ErrorCode { get; }
        string ErrorText { get; }
        Exception Error { get; }
        #endregion

        #region methods
        void Cancel();
        /// <summary>
        /// The overload without a timeout waits without limit; the bool reports whether
        /// the task finished within the wait.
        /// </summary>
        bool WaitDone();
        bool WaitDone(int millisecondsTimeout);
        #endregion

        /// <summary>
        /// These give the outcome both as a TaskCompletedStatus and as the same args type the
        /// Completed event delivers, for callers that poll instead of subscribing.
        /// </summary>
        TaskCompletedStatus CompletedStatus { get; }
        AsyncTaskCompletedEventArgs GetCompletedEventArgs();
    }
}
