/*
 * The ten string kinds that IProduct.GetString accepts, numbered from 0 (Name) to 9 (UpdatePage).
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  public enum ProductStringKind
  {
    Name,
    Version,
    InstallPath,
    DataPath,
    Culture,
    HomePage,
    SupportPage,
    BuyPage,
    RegisterPage,
    UpdatePage,
  }
}
