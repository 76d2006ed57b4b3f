/*
 * Two registration options with values 1 and 2; no member is zero, so
 * default(ClassRegistrationFlags) matches neither name.
 */
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  internal enum ClassRegistrationFlags
  {
    MultipleUse = 1,
    MultiSeparate = 2,
  }
}
