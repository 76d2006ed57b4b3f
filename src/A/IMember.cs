/*
 * Member object that combines the profile data of IMemberInfo and the events of IMemberEvents with
 * actions such as refresh, avatar and file upload, password change and order listing. Each action
 * returns an MRL, except GetOrders, which returns an NRL.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  [Guid("5B1A7C11-6A83-4353-9B4E-F2F8A9E60B2E"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
  public interface IMember : IMemberInfo, BFM, EHM, IMemberEvents
  {
    [SpecialName]
    ILicenseCollection GetLicenses();

    MRL Refresh(object state);

    /// <summary>
    /// Uploads read from a COM IStream and carry a file name; UploadAvatar and UploadFile share
    /// this signature.
    /// </summary>
    MRL UploadAvatar(System.Runtime.InteropServices.ComTypes.IStream stream, string fileName, object state);

    MRL ChangePassword(string oldPassword, string newPassword, object state);

    MRL UploadFile(System.Runtime.InteropServices.ComTypes.IStream stream, string fileName, object state);

    NRL GetOrders(object state);
  }
}
