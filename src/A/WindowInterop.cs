using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace A
{
    public static partial class WindowInterop
    {
        [DllImport("kernel32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern int GetCurrentThreadId();
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern bool IsWindow(IntPtr hwnd);
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern bool IsWindowVisible(IntPtr hwnd);
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern bool IsWindowEnabled(IntPtr hwnd);
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern bool EnableWindow(IntPtr hwnd, bool bEnabled);
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        private static extern bool AllowSetForegroundWindow(int dwProcessId);
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern bool SetForegroundWindow(IntPtr hwnd);
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern void PostQuitMessage(int nExitCode);
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern IntPtr GetTopWindow(IntPtr hWnd);
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern bool EnumThreadWindows(int dwThreadId, EnumThreadWndProc lpfn, IntPtr lParam);
        [DllImport("user32.dll")]
        public static extern bool InSendMessage();
        public delegate bool EnumThreadWndProc(IntPtr hWnd, IntPtr lParam);
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern Boolean CloseHandle(IntPtr hObject);

        /// <summary>
        /// Returning true from every path keeps EnumThreadWindows going, so one skipped window
        /// never stops the rest from being visited.
        /// </summary>
        private static bool DisableWindowCallback(IntPtr hWnd, IntPtr lParam)
        {
            if (!IOM.I(hWnd, WindowInterop.excludedWindow))
                return true;
            // Only windows that are visible and still enabled are disabled and recorded, so
            // EnableWindows later turns back on just the windows this pass turned off.
            if (!WindowInterop.IsWindowVisible(hWnd))
                return true;
            if (!WindowInterop.IsWindowEnabled(hWnd))
                return true;
            // lParam carries the GCHandle of the list made in DisableThreadWindows; it is valid
            // only while that call runs.
            GCHandle gcHandle = CPM.I(lParam);
            var windows = DPM.I(gcHandle.Target);
            windows.Add(hWnd);
            WindowInterop.EnableWindow(hWnd, false);
            return true;
        }
        /// <summary>
        /// Set only for the span of one DisableThreadWindows call and reset to zero afterwards.
        /// </summary>
        private static IntPtr excludedWindow;
        /// <summary>
        /// Disables the visible, enabled windows of the calling thread, except the excluded one,
        /// and returns them for a later EnableWindows call.
        /// </summary>
        public static List<IntPtr> DisableThreadWindows(IntPtr excluded)
        {
            WindowInterop.excludedWindow = excluded;
            List<IntPtr> windows = new List<IntPtr>();
            // The handle lets the native callback reach the list; it is freed in finally, so it is
            // released even when enumeration throws.
            GCHandle gcHandle = GCHandle.Alloc(windows);
            try
            {
                WindowInterop.EnumThreadWindows(WindowInterop.GetCurrentThreadId(), new EnumThreadWndProc(WindowInterop.DisableWindowCallback), APM.I(gcHandle));
            }
            catch
            {
                // If enumeration throws, windows already disabled are enabled again before the
                // list is returned.
                WindowInterop.EnableWindows(windows);
            }
            finally
            {
                WindowInterop.excludedWindow = IntPtr.Zero;
                gcHandle.Free();
            }
            return windows;
        }
        /// <summary>
        /// Null is ignored, and handles destroyed since they were disabled are skipped by the
        /// IsWindow check.
        /// </summary>
        public static void EnableWindows(List<IntPtr> windows)
        {
            if(windows == null)
            { 
                return;
            }
            foreach(IntPtr intPtr in windows)
            {
                if (WindowInterop.IsWindow(intPtr))
                {
                    WindowInterop.EnableWindow(intPtr, true);
                }
            }
        }
        public static DialogResult ShowModal(QJM<DialogResult> dialog, IntPtr owner, object state = null)
        {
            return WindowInterop.I<DialogResult>(dialog, owner, state);
        }
        public static MRL ShowModal(QJM<MRL> dialog, IntPtr owner, object state = null)
        {
            return WindowInterop.I<MRL>(dialog, owner, state);
        }
        public static void AllowAnySetForegroundWindow()
        {
            // AllowSetForegroundWindow does not exist before major version 5, so older systems
            // return without calling it.
            if (Environment.OSVersion.Version.Major < 5)
                return;
            // -1 lets any process, not one chosen process, take the foreground.
            WindowInterop.AllowSetForegroundWindow(-1);
        }
    }
}
