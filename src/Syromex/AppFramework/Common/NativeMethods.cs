using System.Runtime.InteropServices;

namespace Syromex.AppFramework.Common
{
    internal static class NativeMethods
    {
        /// <summary>
        /// Lets the given process take the foreground; returns false when Windows refuses.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool AllowSetForegroundWindow(int processId);
    }
}
