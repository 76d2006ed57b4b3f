/*
 * Declares the completion payload as a COM dual interface, despite its args-style name. It carries
 * the task, its status, result, error details and caller user state, along with the delegate used
 * for Completed handlers.
 */
using System;
using System.Runtime.InteropServices;

namespace Syromex.AppFramework.Tasks
{
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("BE8A0F24-245D-4EDC-8F69-0347D3E18AAA")]
    public interface AsyncTaskCompletedEventArgs
    {
        #region properties
        IAsyncTask Task { get; }
        TaskCompletedStatus Status { get; }
        object Result { get; }
        Exception Error { get; }
        int ErrorCode { get; }
        string ErrorText { get; }
        object UserState { get; }
        #endregion
    }

    public delegate void AsyncTaskCompletedEventHandler(object sender, AsyncTaskCompletedEventArgs e);
}
