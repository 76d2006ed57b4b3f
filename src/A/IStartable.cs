/*
 * One-method dual COM interface: Start takes a force flag and a state object and returns an MRL.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  [Guid("9C8D704D-4185-4BDA-A90C-5E34E906252A"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
  public interface IStartable
  {
    MRL Start(bool force, object state);
  }
}
