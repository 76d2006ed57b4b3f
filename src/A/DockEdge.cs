/*
 * Four window edges numbered from zero, so Top is the default value.
 */
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  public enum DockEdge
  {
    Top,
    Left,
    Bottom,
    Right,
  }
}
