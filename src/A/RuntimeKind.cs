/*
 * Flag values where All (3) equals X86 | X64 (1 | 2) and None is 0.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  [System.Flags]
  public enum RuntimeKind
  {
    None = 0,
    X86 = 1,
    X64 = 2,
    All = 3,
  }
}
