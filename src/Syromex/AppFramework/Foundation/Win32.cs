namespace Syromex.AppFramework.Foundation
{
    /// <summary>
    /// Window message numbers of the mouse buttons.
    /// </summary>
    internal static class Win32
    {
        /// <summary>
        /// Standard Windows message values. Each button has down, up and double-click as three
        /// consecutive numbers, e.g. 0x0201 to 0x0203 for the left button.
        /// </summary>
        public const int WM_LBUTTONDOWN = 0x0201;
        public const int WM_LBUTTONUP = 0x0202;
        public const int WM_LBUTTONDBLCLK = 0x0203;
        public const int WM_RBUTTONDOWN = 0x0204;
        public const int WM_RBUTTONUP = 0x0205;
        public const int WM_RBUTTONDBLCLK = 0x0206;
        public const int WM_MBUTTONDOWN = 0x0207;
        public const int WM_MBUTTONUP = 0x0208;
        public const int WM_MBUTTONDBLCLK = 0x0209;
    }
}
