/*
 * Carries a window handle and a function id for a feature-showing event, plus an initial value
 * that the constructor writes to the Cancel flag inherited from CancelableEventArgs.
 */
using System;
using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Foundation
{
  /// <summary>
  ///  Provides data for the feature showing event.
  /// </summary>
  public class FeatureShowingEventArgs : CancelableEventArgs
  {
    private IntPtr hwnd;
    private string functionId;

    public FeatureShowingEventArgs(IntPtr hwnd, string functionId, bool cancel)
    {
      this.hwnd = hwnd;
      this.functionId = functionId;
      this.Cancel = cancel;
    }

    public IntPtr Hwnd
    {
      get { return this.hwnd; }
    }

    public string FunctionId
    {
      get { return this.functionId; }
    }
  }
}
