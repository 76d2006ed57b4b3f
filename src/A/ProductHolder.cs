/*
 * Static slot for one IProduct, shared within the assembly and null until assigned.
 */
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  internal sealed class ProductHolder
  {
    internal static IProduct Value;
  }
}
