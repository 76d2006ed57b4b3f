/*
 * One runtime entry, pairing its RuntimeKind with the list of its versions as an
 * IRuntimeVersionCollection.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  [Guid("EEF88657-83C6-41e9-B076-11AE8D69212E"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IRuntime
  {
    [SpecialName]
    RuntimeKind GetKind();

    [SpecialName]
    IRuntimeVersionCollection GetVersions();
  }
}
