/*
 * Each member equals its version number, and 6 has no member; Latest shares 12 with V12, so
 * ToString on 12 may return either name.
 */
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  public enum EmulationVersion
  {
    V3 = 3,
    V4 = 4,
    V5 = 5,
    V7 = 7,
    V8 = 8,
    V9 = 9,
    V10 = 10,
    V11 = 11,
    V12 = 12,
    Latest = 12,
  }
}
