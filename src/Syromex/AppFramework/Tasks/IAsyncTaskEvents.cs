/*
 * Pairs a .NET event interface, hidden from COM, with a COM-visible handler interface whose four
 * methods mirror the same four events. This lets COM clients receive progress, completion,
 * state-change and cancel notifications as plain callbacks.
 */
using System;
using System.Runtime.InteropServices;

namespace Syromex.AppFramework.Tasks
{
    [ComVisible(false),
    InterfaceType(ComInterfaceType.InterfaceIsDual),
    Guid("07112A3F-35FD-43CD-838C-8EF617AF78FC")]
    public interface IAsyncTaskEvents
    {
        event IProgressChangedEventHandler ProgressChanged;
        event AsyncTaskCompletedEventHandler Completed;
        event EventHandler Canceling;
        event EventHandler StateChanged;
    }

    [ComVisible(true),
    InterfaceType(ComInterfaceType.InterfaceIsDual),
    Guid("2847F1A8-03A9-4A7D-9B64-2F0C1581E397")]
    public interface IAsyncTaskHandlers
    {
        /// <summary>
        /// The DispIds fix dispatch numbers 1 to 4, which late-bound COM callers rely on.
        /// </summary>
        [DispId(1)]
        void ProgressChanged(object sender, IProgressChangedEventArgs e);
        [DispId(2)]
        void Completed(object sender, AsyncTaskCompletedEventArgs e);
        [DispId(3)]
        void StateChanged(object sender, EventArgs e);
        [DispId(4)]
        void Canceling(object sender, EventArgs e);
    }
}
