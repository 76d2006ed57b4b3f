/*
 * Collection of IGroupedPlan items, reached through IPlanGroup.GetPlans, with indexed access and
 * lookup by name.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  [Guid("A1B69EA3-AB60-4764-A78C-12B686E8ADF4"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IGroupedPlanCollection : ICollection
  {
    /// <summary>
    /// Find takes a plan name, while IPlanCollection looks plans up by an int id.
    /// </summary>
    IGroupedPlan Find(string name);

    [IndexerName("Item")]
    IGroupedPlan this[int index] { get; }
  }
}
