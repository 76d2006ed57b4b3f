/*
 * Static slot for one VRL, the argument type of IMemberEventHandlers.StatusChanged.
 */
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  internal sealed class StatusArgsHolder
  {
    internal static VRL Value;
  }
}
