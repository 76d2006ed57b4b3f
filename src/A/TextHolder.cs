/*
 * Static slot for one string; it holds null until assigned.
 */
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  internal sealed class TextHolder
  {
    internal static string Value;
  }
}
