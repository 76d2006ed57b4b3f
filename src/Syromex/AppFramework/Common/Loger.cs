using System;
using System.Diagnostics;

namespace Syromex.AppFramework.Common
{
    /// <summary>
    /// Writes to System.Diagnostics.Trace (Program.InitApp routes it to the log file). Never throws,
    /// because it is called from catch blocks and unhandled-exception handlers.
    /// </summary>
    public static class Loger
    {
        public static void Write(Exception ex)
        {
            Write(null, ex);
        }

        public static void Write(string context, Exception ex)
        {
            try
            {
                if (ex != null)
                    Trace.WriteLine(ex, context);
                else
                    Trace.WriteLine("(no exception)", context);
            }
            catch
            {
            }
        }

        public static void WriteLine(string message, LogLevel level)
        {
            try
            {
                Trace.WriteLine(message, level.ToString());
            }
            catch
            {
            }
        }
    }
}
