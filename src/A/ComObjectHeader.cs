/*
 * Mirrors the start of a native COM object, whose first field is the pointer to its vtable.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  internal struct ComObjectHeader
  {
    public IntPtr Vtable;
  }
}
