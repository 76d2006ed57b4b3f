/*
 * Combinable uint flags in which each member is a distinct power of two, so values OR together;
 * for example, Dialog | No3DBorder is 1 + 4 = 5.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  [System.Flags]
  public enum HostUiFlags : uint
  {
    Dialog = 1,
    DisableHelpMenu = 2,
    No3DBorder = 4,
    ScrollNo = 8,
    DisableScriptInactive = 16,
    OpenNewWindow = 32,
    DisableOffscreen = 64,
    FlatScrollBar = 128,
    DivBlockDefault = 256,
    ActivateClientHitOnly = 512,
    /// <summary>
    /// No member uses 1024, 2048 or 4096, and 16384 is listed after 32768, which has no effect
    /// because every value is explicit.
    /// </summary>
    UrlEncodingEnableUtf8 = 8192,
    EnableRedirectNotification = 32768,
    EnableFormsAutoComplete = 16384,
    EnableInPlaceNavigation = 65536,
    ImeEnableReconversion = 131072,
  }
}
