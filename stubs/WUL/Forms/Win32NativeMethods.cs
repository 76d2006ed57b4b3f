// Stand-in for WUL.Forms.Win32NativeMethods: the few user32 calls the code makes, done in managed code on the WinForms control that owns the handle.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WUL.Forms
{
    public static class Win32NativeMethods
    {
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_CLOSE = 0xF060;

        public static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);

        public enum WindowsMessages
        {
            WM_ENABLE = 0x000A,
            WM_CLOSE = 0x0010
        }

        /// <summary>
        /// WM_CLOSE closes the owning form once the current message has been handled. Other messages
        /// are not posted (returns false).
        /// </summary>
        public static bool PostMessage(HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            Form form = FormOf(hWnd);
            if (form == null || msg != (int)WindowsMessages.WM_CLOSE)
            {
                return false;
            }
            form.BeginInvoke(new MethodInvoker(form.Close));
            return true;
        }

        /// <summary>
        /// WM_SYSCOMMAND with SC_CLOSE closes the owning form; other messages do nothing.
        /// </summary>
        public static IntPtr SendMessage(HandleRef hWnd, int msg, int wParam, int lParam)
        {
            Form form = FormOf(hWnd);
            if (form != null && msg == WM_SYSCOMMAND && (wParam & 0xFFF0) == SC_CLOSE)
            {
                form.Close();
            }
            return IntPtr.Zero;
        }

        public static bool SetForegroundWindow(HandleRef hWnd)
        {
            Form form = FormOf(hWnd);
            if (form == null)
            {
                return false;
            }
            form.Activate();
            return true;
        }

        /// <summary>
        /// Only the z-order part is carried out: HWND_TOPMOST makes the owning form TopMost.
        /// </summary>
        public static bool SetWindowPos(HandleRef hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint flags)
        {
            Form form = FormOf(hWnd);
            if (form == null)
            {
                return false;
            }
            if (hWndInsertAfter == HWND_TOPMOST)
            {
                form.TopMost = true;
            }
            return true;
        }

        /// <summary>
        /// Windows of other programs cannot be looked up; always IntPtr.Zero.
        /// </summary>
        public static IntPtr FindWindow(string className, string windowName)
        {
            return IntPtr.Zero;
        }

        private static Form FormOf(HandleRef hWnd)
        {
            Control control = Control.FromHandle(hWnd.Handle);
            return control == null ? null : control.FindForm();
        }
    }
}
