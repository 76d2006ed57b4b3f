/*
 * Generic callback that turns a native pointer plus a caller's state object into a T.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  public delegate T PointerConverter<T>(IntPtr pointer, object state);
}
