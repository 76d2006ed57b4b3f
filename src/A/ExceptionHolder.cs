/*
 * Static slot for a single Exception object; it holds null until code stores one.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  internal sealed class ExceptionHolder
  {
    internal static Exception Value;
  }
}
