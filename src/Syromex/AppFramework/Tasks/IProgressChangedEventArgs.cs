/*
 * COM-visible progress payload with a percentage, user state and a read-only Cancel flag, plus its
 * delegate, which is hidden from COM.
 */
using System;
using System.Runtime.InteropServices;

namespace Syromex.AppFramework.Tasks
{
    [ComVisible(true),
    InterfaceType(ComInterfaceType.InterfaceIsDual),
    Guid("114F9434-E2F2-4065-9E3E-E8EEF20C6F1E")]
    public interface IProgressChangedEventArgs
    {
        int ProgressPercentage { get; }
        object UserState { get; }
        bool Cancel { get; }
    }

    [ComVisible(false)]
    public delegate void IProgressChangedEventHandler(object sender, IProgressChangedEventArgs e);
}
