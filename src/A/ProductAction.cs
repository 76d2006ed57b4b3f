/*
 * Four actions for IProduct.Run, numbered 0 to 3, with Open as the default.
 */
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  public enum ProductAction
  {
    Open,
    Install,
    Uninstall,
    Repair,
  }
}
