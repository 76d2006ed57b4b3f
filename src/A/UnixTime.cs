/*
 * Converts between Unix seconds and DateTime, using 621355968000000000 ticks for the 1970 epoch
 * and 10,000,000 ticks per second.
 */
using System;

namespace A
{
  public static class UnixTime
  {
    public static DateTime FromUnixSeconds(long seconds)
    {
      return new DateTime(seconds * 10000000L + 621355968000000000L, DateTimeKind.Utc);
    }

    public static long ToUnixSeconds(DateTime time)
    {
      return (time.ToUniversalTime().Ticks - 621355968000000000L) / 10000000L;
    }
  }
}
