/*
 * Six message categories numbered 0 to 5, with None as the zero default.
 */
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  public enum MessageKind
  {
    None,
    Information,
    Warning,
    Error,
    Question,
    Promotion,
  }
}
