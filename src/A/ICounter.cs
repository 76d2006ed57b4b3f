/*
 * Single-method dual COM interface that reports an int count.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("37DE4867-BE7D-4A8F-91B7-6EC6D4287859"), ComImport]
  public interface ICounter
  {
    /// <summary>
    /// The count is exposed as a getter-style method marked SpecialName rather than as a C#
    /// property.
    /// </summary>
    [SpecialName]
    int GetCount();
  }
}
