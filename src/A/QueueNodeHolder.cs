using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  /// <summary>
  /// Static queue node slot; it is null until assigned.
  /// </summary>
  internal sealed class QueueNodeHolder
  {
    internal static QueueNode Value;
  }
}
