namespace System.Windows.Forms
{
    /// <summary>
    /// Wraps a raw window handle (for example one from the calling process) as a dialog owner.
    /// </summary>
    public class Win32Window : IWin32Window
    {
        private readonly IntPtr handle;

        public Win32Window(IntPtr handle)
        {
            this.handle = handle;
        }

        public IntPtr Handle
        {
            get { return handle; }
        }
    }
}
