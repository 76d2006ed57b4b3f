/*
 * Money value with a decimal amount, a currency string, a symbol and a discount flag; Format
 * renders it, optionally with a digit count.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  [Guid("22446F81-66FE-44E1-B7D9-5ADF1022B327"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IPrice
  {
    [SpecialName]
    decimal GetAmount();

    [SpecialName]
    string GetCurrency();

    [SpecialName]
    string GetSymbol();

    [SpecialName]
    bool GetIsDiscounted();

    string Format();

    string Format(int digits);

    /// <summary>
    /// Add and Subtract each return an IPrice, so calls chain, as in a.Add(b).Subtract(c).
    /// </summary>
    IPrice Add(IPrice other);

    IPrice Subtract(IPrice other);
  }
}
