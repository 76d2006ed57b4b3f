/*
 * Declares user32 imports for registering a named window message and posting messages, plus
 * HWND_BROADCAST (0xffff), which makes PostMessage target every top-level window.
 */
using System;
using System.Runtime.InteropServices;

namespace Syromex.AppFramework.Foundation.InProcess
{
	internal static class Win32MessageInterop
	{
		[DllImport( "user32" )]
		public static extern int RegisterWindowMessage( string lpString );

		[DllImport( "user32" )]
		public static extern int PostMessage( IntPtr hWnd, int Msg, int wParam, int lParam );

		[DllImport( "user32" )]
		public static extern int PostMessage( IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam );


		public static readonly IntPtr HWND_BROADCAST = new IntPtr( 0xffff );
	}
}
