/*
 * Declares interop structs whose field order must match native memory.
 */
using System;
using System.Runtime.InteropServices;
using FILETIME = System.Runtime.InteropServices.ComTypes.FILETIME;

namespace A
{
    /// <summary>
    /// Sequential layout with CharSet.Auto makes the LPTStr fields marshal as UTF-16 pointers on
    /// Windows, so every field must keep its order and type.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct WDR
    {
        public int I;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string he;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string Z;
        public int hf;
        public int DL;
        public int LL;
        public int WL;
        public int QL;
        public FILETIME hg;
        public FILETIME hh;
        public FILETIME hi;
        public FILETIME hj;
        public IntPtr hk;
        public int BL;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string hl;
        public int VL;
    }

    /// <summary>
    /// Holds three delegate fields, and when the struct is marshaled they become function pointers
    /// in the order I, gu, Z.
    /// </summary>
    struct XUI
    {
        public PUI I;
        public SUI gu, Z;
        public delegate
        int PUI(IntPtr A_0, [MarshalAs(UnmanagedType.LPStruct)]Guid A_1, out IntPtr A_2);
        public delegate
        int SUI(IntPtr A_0);
    }
}
