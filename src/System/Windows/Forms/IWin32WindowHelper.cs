namespace System.Windows.Forms
{
    /// <summary>
    /// Works on the controls of this process; a zero handle or a window of another process is
    /// left alone.
    /// </summary>
    public static class IWin32WindowHelper
    {
        /// <summary>
        /// 重新启用被模态对话框禁用的窗口
        /// </summary>
        public static void Enabled(IWin32Window window)
        {
            Control control = GetControl(window);
            if (control != null && !control.Enabled)
            {
                control.Enabled = true;
            }
        }

        /// <summary>
        /// A window that is not a control of this process counts as enabled.
        /// </summary>
        public static bool IsEnabled(IWin32Window window)
        {
            Control control = GetControl(window);
            return control == null || control.Enabled;
        }

        public static bool IsVisible(IWin32Window window)
        {
            Control control = GetControl(window);
            return control != null && control.Visible;
        }

        private static Control GetControl(IWin32Window window)
        {
            if (window == null)
            {
                return null;
            }
            Control control = window as Control;
            if (control == null)
            {
                IntPtr handle = window.Handle;
                if (handle != IntPtr.Zero)
                {
                    control = Control.FromHandle(handle);
                }
            }
            if (control == null || control.IsDisposed || control.Disposing)
            {
                return null;
            }
            return control;
        }
    }
}
