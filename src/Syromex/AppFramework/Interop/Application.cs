/*
 * Declares the dual COM interface through which managed code reads and sets product identity:
 * name, version strings, website and update URLs, registry keys and software codes. The interface
 * is imported, not implemented, so each call goes through the COM object's vtable.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;
using System.Security;
using Syromex.Common;
using Syromex.Common.Win32;
using Syromex.AppFramework.Services;

namespace Syromex.AppFramework.Interop
{
    #region Extensibility

    #region Presentation
    /// <summary>
    /// Represents the current status of the product.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("5CCC6E79-1BAD-46FF-8F6F-F63BB9317B61")]
    public interface Application
    {
        /// <summary>
        /// Members bind to vtable slots by position after the IDispatch slots, so inserting,
        /// removing or reordering any member shifts every later call.
        /// </summary>
        string Name { get; }
        int Version { get; }
        ActionResult GetProduct(object LanguageID);
        string MajorVersion { get; }
        string MinorVersion { get; }
        string URLPath { get; }
        string WebsiteURL { get; }

        string Build { get; set; }
        string UpdateOnlineURL { get; set; }
        string Subtitle { get; set; }

        string RegKey { get; set; }
        string IsStandAlone { get; set; }
        string RegKeyUninstall { get; set; }
        SoftwareCodeInfo[] SoftwareCode { get; set; }
    }

    #endregion
    #endregion
}
