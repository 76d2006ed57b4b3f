/*
 * Declares a dual COM interface, also IDisposable, that new HJM() creates as an IJM through its
 * CoClass attribute. Most methods take a native-sized IntPtr marshaled as SysInt plus one or more
 * strings and return an XRL, while a few return MRL or nothing. Names I, Z and AB are heavily
 * overloaded, so each member's COM slot comes from its declaration position rather than its name,
 * and reordering or inserting members would break existing callers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace A
{
	[ComImport]
	[Guid("ca89a131-7e85-4f06-a611-d9478ffcdf60")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[CoClass(typeof(IJM))]
	public interface HJM : global::b3, IDisposable
	{
		/// <summary>
		/// SysInt keeps the pointer at native width, 4 bytes in a 32-bit process and 8 in a 64-bit
		/// one.
		/// </summary>
		XRL I([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z);

		MRL I([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z, bool AB);

		XRL Z([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z);

		XRL AB([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z);

		XRL BB([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z);

		XRL CB([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z);

		XRL DB([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z);

		XRL EB([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z);

		XRL Z([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z, bool AB);

		XRL I([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z, string AB);

		MRL CB(string I, string Z);

		XRL FB([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z);

		XRL GB([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z);

		MRL AB([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z, bool AB);

		/// <summary>
		/// Z() and AB(string) are SpecialName accessors placed mid-interface, so they take their
		/// own vtable slots at this position.
		/// </summary>
		[SpecialName]
		string Z();

		[SpecialName]
		void AB(string I);

		XRL Z([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z, string AB);

		void I([MarshalAs(UnmanagedType.SysInt)] IntPtr I);

		void I(string I, int Z);

		XRL I([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z, string AB, bool BB, bool CB);

		void I(string I, System.Drawing.Color Z);

		XRL I([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z, string AB, bool BB, bool CB, string DB);

		void AB();

		void BB(string I);

		void DB(string I, string Z);

		void I(string I, bool Z);

		XRL AB([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z, string AB);
	}
}
