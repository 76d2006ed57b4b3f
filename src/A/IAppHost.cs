/*
 * COM interface that creates IProduct objects and exposes the app id, client id, environment,
 * culture, data path, online state and the download list, with process state inherited from
 * IHostState. Because it is ComImport with a CoClass of VHM, C# code can write new IAppHost() to
 * get a VHM.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  /// <summary>
  /// Member order sets the COM vtable slots, so inserting or reordering members breaks callers
  /// bound to the existing layout.
  /// </summary>
  [Guid("5B55EDE2-E870-4979-9451-FB0443C5A888"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport, CoClass(typeof (VHM))]
  public interface IAppHost : global::b3, IHostState
  {
    IProduct CreateProduct(int id, string name, string version, string culture, string path, int build, string channel, string key);

    void SetProperty(string name, string value);

    /// <summary>
    /// Short overload taking only an id and a version; both overloads return an IProduct.
    /// </summary>
    IProduct CreateProduct(int id, string version);

    [SpecialName]
    int GetAppId();

    bool IsOnline();

    [SpecialName]
    Guid GetClientId();

    [SpecialName]
    BIM GetEnvironment();

    [SpecialName]
    IDownloadCollection GetDownloads();

    [SpecialName]
    string GetCulture();

    [SpecialName]
    void SetCulture(string culture);

    [SpecialName]
    string GetDataPath();
  }
}
