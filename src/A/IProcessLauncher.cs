using System;
using System.Runtime.InteropServices;

namespace A
{
	/// <summary>
	/// The CoClass attribute lets code write new IProcessLauncher() to create a ProcessLauncher. The
	/// GUID and the member order fix the COM vtable layout, so neither may change.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("DFAA2979-8E10-4B35-A802-1E2E9AAF4B95")]
	[CoClass(typeof(ProcessLauncher))]
	public interface IProcessLauncher : global::b3, IDisposable
	{
		/// <summary>
		/// FB is marshalled at native pointer width, so it is 4 bytes in a 32-bit process and 8 in
		/// a 64-bit one. EB and FB are only meaningful after the call returns.
		/// </summary>
		bool Launch(int I, string Z, string AB, string BB, int CB, bool DB, out int EB, [MarshalAs(UnmanagedType.SysInt)] out IntPtr FB);
	}
}
