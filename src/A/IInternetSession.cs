using System;
using System.Runtime.InteropServices;

namespace A
{
	/// <summary>
	/// IUnknown-based interface. COM binds its members by vtable
	/// slot, so only the declaration order matters. Reordering or inserting members breaks every
	/// call that follows.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("79eac9e7-baf9-11ce-8c82-00aa004ba90b")]
	public interface IInternetSession
	{
		/// <summary>
		/// Z is passed as a pointer to a GUID (LPStruct). CB comes back as a native wide string,
		/// which the marshaller converts and frees.
		/// </summary>
		void RegisterNameSpace([MarshalAs(UnmanagedType.Interface)] GKM I, [MarshalAs(UnmanagedType.LPStruct)] Guid Z, [MarshalAs(UnmanagedType.LPWStr)] string AB, int BB, [MarshalAs(UnmanagedType.LPWStr)] out string CB, int DB);

		void UnregisterNameSpace(GKM I, [MarshalAs(UnmanagedType.LPWStr)] string Z);

		void RegisterMimeFilter([MarshalAs(UnmanagedType.Interface)] GKM I, [MarshalAs(UnmanagedType.LPStruct)] Guid Z, [MarshalAs(UnmanagedType.LPWStr)] string AB);

		void UnregisterMimeFilter(GKM I, [MarshalAs(UnmanagedType.LPWStr)] string Z);

		/// <summary>
		/// The first argument is a raw handle. BB and CB are out interfaces and may come back null.
		/// </summary>
		void CreateBinding(IntPtr I, [MarshalAs(UnmanagedType.LPWStr)] string Z, [MarshalAs(UnmanagedType.Interface)] object AB, [MarshalAs(UnmanagedType.Interface)] out object BB, [MarshalAs(UnmanagedType.Interface)] out IInternetProtocol CB, int DB);

		void SetSessionOption(int I, IntPtr Z, int AB, int BB);

		void GetSessionOption(int I, IntPtr Z, out int AB, int BB);
	}
}
