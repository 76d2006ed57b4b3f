/*
 * Static slot for one COM connection point, shared across the assembly and null until assigned.
 */
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  internal sealed class ConnectionPointHolder
  {
    internal static System.Runtime.InteropServices.ComTypes.IConnectionPoint Value;
  }
}
