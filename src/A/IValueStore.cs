/*
 * String key-value store over COM, created as VFM through its CoClass, with get, set, check, add,
 * write and delete operations plus a numeric lookup by int id.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("E39F9C59-6D4B-4599-9756-2F9C18AC8769"), CoClass(typeof (VFM)), ComImport]
  public interface IValueStore : global::b3
  {
    string GetValue(string key);

    /// <summary>
    /// SetValue and AddValue return a bool, while WriteValue returns nothing, so only the first two
    /// report an outcome.
    /// </summary>
    bool SetValue(string key, string value);

    bool CheckValue(string key, string value);

    bool AddValue(string key, string value);

    void WriteValue(string key, string value);

    void DeleteValue(string key);

    long GetNumber(int id);
  }
}
