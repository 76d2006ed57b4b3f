/*
 * Options for IInternetProtocolInfo.QueryInfo, numbered 1 to 14 with no zero member, so
 * default(QueryOption) names no option.
 */
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  public enum QueryOption
  {
    ExpirationDate = 1,
    TimeOfLastChange = 2,
    ContentEncoding = 3,
    ContentType = 4,
    Refresh = 5,
    Recombine = 6,
    CanNavigate = 7,
    UsesNetwork = 8,
    IsCached = 9,
    IsInstalledEntry = 10,
    IsCachedOrMapped = 11,
    UsesCache = 12,
    IsSecure = 13,
    IsSafe = 14,
  }
}
