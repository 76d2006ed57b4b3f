/*
 * Product interface that exposes the id, name, icon bytes, components, licenses, resources,
 * runtimes, culture, launch arguments and settings, along with actions such as Run, Refresh and
 * ShowFeature. Through inheritance it also carries the production events and update members, so a
 * single object holds both data and lifecycle.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Drawing;
using Syromex.AppFramework.Services;

namespace A
{
  [Guid("FEDB248B-D55B-4584-898B-C823D7462E59"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IProduct : GIM, KIM, JFM, IProductionEvents, IProductUpdate
  {
    [SpecialName]
    int GetId();

    [SpecialName]
    NGM GetMainModule();

    /// <summary>
    /// The icon comes back as raw bytes for the requested System.Drawing Size, not as an Image
    /// object.
    /// </summary>
    byte[] GetIcon(Size size);

    /// <summary>
    /// Run takes a ProductAction (Open, Install, Uninstall or Repair) and returns an MRL.
    /// </summary>
    MRL Run(ProductAction action, object state);

    [SpecialName]
    IComponentCollection GetComponents();

    [SpecialName]
    ILicenseCollection GetLicenses();

    [SpecialName]
    IResourceCollection GetResources();

    /// <summary>
    /// kind selects one of the ten ProductStringKind values, such as InstallPath or BuyPage.
    /// </summary>
    string GetString(ProductStringKind kind);

    [SpecialName]
    string GetName();

    [SpecialName]
    void SetName(string name);

    [SpecialName]
    string[] GetArguments();

    [SpecialName]
    void SetArguments(string[] arguments);

    void Refresh();

    [SpecialName]
    IRuntimeCollection GetRuntimes();

    [SpecialName]
    string GetCulture();

    [SpecialName]
    void SetCulture(string culture);

    /// <summary>
    /// Takes the same window handle and feature id as FeatureRequestHandler and returns a bool.
    /// </summary>
    bool ShowFeature(IntPtr hwnd, string functionId);

    [SpecialName]
    JLM GetSettings();
  }
}
