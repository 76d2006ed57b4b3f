/*
 * COM-visible event args with a settable Cancel flag, so a handler can request cancellation, plus
 * the matching handler delegate.
 */
using System;
using System.Runtime.InteropServices;

namespace Syromex.AppFramework.Tasks
{

    [ComVisible(true),
    InterfaceType(ComInterfaceType.InterfaceIsDual),
    Guid("F0E19E7E-F1A4-4FF7-AE31-99E1D0D4A0DF")]
    public interface ICancelEventArgs
    {
        bool Cancel { get; set; }
    }

    public delegate void ICancelEventHandler(object sender, ICancelEventArgs e);
}
