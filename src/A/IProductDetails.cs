/*
 * Descriptive text for a product on top of GGM: title, description and icon URL.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  [Guid("C1112D5F-1E97-4C8A-8115-CA6343DF11DB"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
  public interface IProductDetails : GGM
  {
    [SpecialName]
    string GetTitle();

    [SpecialName]
    string GetDescription();

    /// <summary>
    /// The icon here is a URL string, unlike IProduct.GetIcon, which returns bytes.
    /// </summary>
    [SpecialName]
    string GetIconUrl();
  }
}
