/*
 * Plan record exposing its product, PlanType, id and name, current and original price lists,
 * feature strings, duration and quantity.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  [Guid("DBC508E2-117A-4277-A344-2B5F80FEFCBA"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
  public interface IPlan : NGM
  {
    [SpecialName]
    AFM GetProduct();

    [SpecialName]
    PlanType GetPlanType();

    [SpecialName]
    int GetId();

    [SpecialName]
    string GetName();

    [SpecialName]
    void SetName(string name);

    [SpecialName]
    IPriceCollection GetPrices();

    /// <summary>
    /// The two price lists come back as separate IPriceCollection objects, and
    /// IPrice.GetIsDiscounted flags discounts on individual entries.
    /// </summary>
    [SpecialName]
    IPriceCollection GetOriginalPrices();

    [SpecialName]
    string[] GetFeatures();

    [SpecialName]
    int GetDuration();

    [SpecialName]
    int GetQuantity();
  }
}
