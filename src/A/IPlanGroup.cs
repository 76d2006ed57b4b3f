/*
 * Group of plans built on GFM; GetPlans returns its members as an IGroupedPlanCollection, whose
 * items point back through IGroupedPlan.GetGroup.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  [Guid("53D474FB-7C6D-4A2E-A86F-3A6C12C6E587"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
  public interface IPlanGroup : GFM
  {
    [SpecialName]
    IGroupedPlanCollection GetPlans();
  }
}
