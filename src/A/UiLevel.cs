/*
 * Five levels stored as uint and numbered 0 to 4, with Default as zero.
 */
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  public enum UiLevel : uint
  {
    Default,
    Minimal,
    Basic,
    Full,
    Silent,
  }
}
