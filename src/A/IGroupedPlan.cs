/*
 * Plan that belongs to a group: GetGroup returns its IPlanGroup and GetParent returns a GFM, the
 * base type of IPlanGroup.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  [InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport, Guid("62CB22BD-9933-4DE2-9C6E-3DE4A509FBC2")]
  public interface IGroupedPlan : IPlan
  {
    [SpecialName]
    IPlanGroup GetGroup();

    [SpecialName]
    GFM GetParent();
  }
}
