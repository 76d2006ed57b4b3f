/*
 * Login methods numbered 0 to 3 for IMemberService.LoginWith; Account is 0 and the default.
 */
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  public enum LoginProvider
  {
    Account,
    Email,
    Phone,
    ThirdParty,
  }
}
