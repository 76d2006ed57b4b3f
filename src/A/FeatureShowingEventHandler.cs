/*
 * Adds a QRL argument to the window-and-feature pair; IProductionEventsHandler.FeatureShowing has
 * this exact signature.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  public delegate void FeatureShowingEventHandler(IntPtr hwnd, string functionId, QRL e);
}
