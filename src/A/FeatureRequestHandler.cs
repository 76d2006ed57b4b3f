/*
 * Callback taking a window handle and a feature id, the same pair that IProduct.ShowFeature
 * accepts.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  public delegate void FeatureRequestHandler(IntPtr hwnd, string functionId);
}
