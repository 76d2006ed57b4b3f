/*
 * Sink interface for product events with methods at DispIds 1 to 6; dispatch goes by these ids, so
 * renumbering them breaks existing sinks.
 */
using System;
using System.Runtime.InteropServices;
using A;

namespace Syromex.AppFramework.Services
{
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [Guid("8BF8E843-5F75-411B-9163-9E2AFD72DC9C")]
  [ComImport]
  public interface IProductionEventsHandler
  {
    [DispId(1)]
    void Updating(object sender, QRL e);

    [DispId(2)]
    void Install(object sender, EventArgs e);

    [DispId(3)]
    void Remove(object sender, EventArgs e);

    [DispId(4)]
    void CheckUpdated(object sender, EventArgs e);

    [DispId(5)]
    void Execution(object sender, EventArgs e);

    /// <summary>
    /// Unlike the sender-and-args methods above, this one takes a window handle, a feature id and a
    /// QRL, matching FeatureShowingEventHandler.
    /// </summary>
    [DispId(6)]
    void FeatureShowing(IntPtr hwnd, string functionId, QRL e);
  }
}
