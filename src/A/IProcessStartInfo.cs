/*
 * Declares a dual COM interface pairing each Get method with a Set method for five values, three
 * strings (FileName, Arguments, WorkingDirectory) and two bools (CreateNoWindow, UseShellExecute),
 * each getter in the slot just before its setter.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace A
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("9DAD180B-E9EF-47FE-B214-49BDA3756B50")]
	public interface IProcessStartInfo
	{
		[SpecialName]
		string GetFileName();

		[SpecialName]
		void SetFileName(string I);

		[SpecialName]
		string GetArguments();

		[SpecialName]
		void SetArguments(string I);

		[SpecialName]
		string GetWorkingDirectory();

		[SpecialName]
		void SetWorkingDirectory(string I);

		[SpecialName]
		bool GetCreateNoWindow();

		[SpecialName]
		void SetCreateNoWindow(bool I);

		[SpecialName]
		bool GetUseShellExecute();

		[SpecialName]
		void SetUseShellExecute(bool I);
	}
}
