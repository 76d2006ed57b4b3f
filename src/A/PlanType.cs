/*
 * Nine plan kinds numbered 0 to 8, returned by IPlan.GetPlanType; Unknown is the zero default.
 */
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  public enum PlanType
  {
    Unknown,
    Trial,
    Monthly,
    Quarterly,
    HalfYearly,
    Yearly,
    Lifetime,
    Upgrade,
    Bundle,
  }
}
