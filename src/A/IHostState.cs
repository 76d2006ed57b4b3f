/*
 * Small dual COM interface, inherited by IAppHost, that reports a process id and an int status and
 * sets a busy flag.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("06687FEB-D2F9-47BF-8C21-C14117E02039"), ComImport]
  public interface IHostState
  {
    [SpecialName]
    int GetProcessId();

    [SpecialName]
    int GetStatus();

    /// <summary>
    /// SetBusy is the only method here that changes state.
    /// </summary>
    void SetBusy(bool busy);
  }
}
