/*
 * Event surface for member changes; ComEventInterface routes handler add and remove calls through
 * RLM to the IMemberEventHandlers sink.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  [Guid("50BBBF5E-DC59-4814-9C4E-A90C1AA8DDB9"), ComEventInterface(typeof (IMemberEventHandlers), typeof (RLM)), ComVisible(false), InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IMemberEvents
  {
    /// <summary>
    /// Each event name matches a sink method on IMemberEventHandlers, which uses DispIds 1 to 3 in
    /// this order.
    /// </summary>
    event TRL StatusChanged;

    event EventHandler InfoChanged;

    event EventHandler LicenseChanged;
  }
}
