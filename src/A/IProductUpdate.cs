/*
 * Update members inherited by IProduct: start an update from a URL into a path, check for an
 * update, and read the updating and has-update flags.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  [InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport, Guid("D336996F-1530-46EB-86FD-FDC269C7CF0C")]
  public interface IProductUpdate
  {
    void Update(string url, string path, int flags);

    /// <summary>
    /// CheckUpdate takes a silent flag and a state object and returns an MRL, while Update returns
    /// nothing.
    /// </summary>
    MRL CheckUpdate(bool silent, object state);

    [SpecialName]
    bool GetIsUpdating();

    [SpecialName]
    bool GetHasUpdate();
  }
}
