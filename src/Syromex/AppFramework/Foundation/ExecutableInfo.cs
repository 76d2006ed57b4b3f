using System;
using System.Diagnostics;

namespace Syromex.AppFramework.Foundation
{
    /// <summary>
    /// Facts about the running WAF helper processes.
    /// </summary>
    internal static class ExecutableInfo
    {
        /// <summary>
        /// Number of other running processes of this helper executable, that is, of other
        /// WAF-enabled products that are running now. 0 when it cannot be determined.
        /// </summary>
        internal static int runingAppCount
        {
            get
            {
                try
                {
                    using (Process current = Process.GetCurrentProcess())
                    {
                        int count = 0;
                        foreach (Process process in Process.GetProcessesByName(current.ProcessName))
                        {
                            if (process.Id != current.Id)
                            {
                                count++;
                            }
                            process.Dispose();
                        }
                        return count;
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex, "ExecutableInfo.runingAppCount");
                    return 0;
                }
            }
        }
    }
}
