/*
 * Declares the COM interfaces through which the program calls native components and the object
 * model they expose. Most are dual interfaces marked ComImport, so each method maps to a vtable
 * slot in declaration order. C# overloads still take separate slots, and inserting or reordering a
 * member shifts every later call. Code can create an interface that carries a CoClass attribute
 * with new, and the runtime then creates the named coclass. SDR, YUI and ZUI derive from IUnknown
 * instead of IDispatch.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Syromex.AppFramework.Services;

namespace A
{
    [ComImport, Guid("2E44344E-4D48-4FCF-A825-FFD8759B289F"),
     InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface YEI
    {
        /// <summary>
        /// As a dual interface, its one member comes after the three IUnknown slots and the four
        /// IDispatch slots.
        /// </summary>
        [SpecialName]
        string TL();
    }

    [ComImport, Guid("4E618719-D002-48DE-84A7-3D9DCC98ECF8"),
     InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface TCI
    {
        [SpecialName]
        string I();
        [SpecialName]
        int Z();
        [SpecialName]
        string DL();
        [SpecialName]
        string LL();
    }

    /// <summary>
    /// CoClass(typeof(XEI)) lets code write new SEI(). The runtime answers that by creating XEI and
    /// casting the result to this interface.
    /// </summary>
    [ComImport, Guid("E39F9C59-6D4B-4599-9756-2F9C18AC8769"),
     CoClass(typeof(XEI)),
     InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface SEI : global::b3
    {
        string I(string I);
        bool I(string I, string Z);
        bool Z(string I, string Z);
        bool DL(string I, string Z);
        void LL(string I, string Z);
        void Z(string I);
        long I(int I);
    }

    [ComImport, Guid("EEF88657-83C6-41e9-B076-11AE8D69212E"),
     InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface OFI
    {
        [SpecialName]
        SFI I();
        [SpecialName]
        VFI Z();
    }

    /// <summary>
    /// This interface is not ComImport. ComEventInterface names IMemberEventHandlers as the source
    /// interface and WLR as the provider type, which connects these .NET events to the COM object
    /// when a handler is added or removed.
    /// </summary>
    [Guid("50BBBF5E-DC59-4814-9C4E-A90C1AA8DDB9"),
     InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(false),
     ComEventInterface(typeof(IMemberEventHandlers), typeof(WLR))]
    public interface QEI
    {
        event NPI StatusChanged;
        event EventHandler InfoChanged;
        event EventHandler LicenseChanged;
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual),
    Guid("5B55EDE2-E870-4979-9451-FB0443C5A888"), CoClass(typeof(XFI))]
    public interface RFI : global::b3, IFI
    {
        /// <summary>
        /// Four members are named Z: this eight-parameter form, an (int, string) form, a (string,
        /// string) form and a string setter. The parameters alone tell them apart, and each keeps
        /// its own slot.
        /// </summary>
        UFI Z(int I, string Z, string DL, string LL, string WL, int QL, string BL, string VL);
        void Z(string I, string Z);
        UFI Z(int I, string Z);
        [SpecialName]
        int I();
        bool DL();
        [SpecialName]
        Guid LL();
        [SpecialName]
        JFI WL();
        [SpecialName]
        SCI QL();
        [SpecialName]
        string BL();
        [SpecialName]
        void Z(string I);
        [SpecialName]
        string VL();
    }

    [ComImport, Guid("DBC508E2-117A-4277-A344-2B5F80FEFCBA"),
     InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface WKI : LKI
    {
        [SpecialName]
        JYI HL();
        [SpecialName]
        PKI ZL();
        [SpecialName]
        int GL();
        [SpecialName]
        string YL();
        [SpecialName]
        void TL(string I);
        /// <summary>
        /// BW and VW both return BKI and sit in separate slots, so swapping their declarations
        /// would swap which value callers get.
        /// </summary>
        [SpecialName]
        BKI BW();
        [SpecialName]
        BKI VW();
        [SpecialName]
        string[] OW();
        [SpecialName]
        int PW();
        [SpecialName]
        int SW();
    }

    /// <summary>
    /// Code can create this with new through GCI. It is also IDisposable, so callers can release it
    /// with using.
    /// </summary>
    [ComImport, CoClass(typeof(GCI)), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("CA89A131-7E85-4F06-A611-D9478FFCDF60")]
    public interface ZCI : global::b3, IDisposable
    {
        /// <summary>
        /// IntPtr parameters are marshaled as SysInt, a native-sized integer, so they carry 32 or
        /// 64 bits to match the process.
        /// </summary>
        MPI I([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z);
        QPI I([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z, bool DL);
        MPI Z([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z);
        MPI DL([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z);
        MPI LL([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z);
        MPI WL([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z);
        MPI QL([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z);
        MPI BL([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z);
        MPI Z([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z, bool DL);
        MPI I([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z, string DL);
        QPI WL(string I, string Z);
        MPI VL([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z);
        MPI OL([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z);
        QPI DL([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z, bool DL);
        [SpecialName]
        string Z();
        [SpecialName]
        void DL(string I);
        /// <summary>
        /// This Z shares (IntPtr, string) with the two-parameter Z and the bool form and differs in
        /// its third parameter, a string. The argument type chosen therefore decides which native
        /// method is called.
        /// </summary>
        MPI Z([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z, string DL);
        void I([MarshalAs(UnmanagedType.SysInt)] IntPtr I);
        void I(string I, int Z);
        MPI I([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z, string DL, bool LL, bool WL);
        void I(string I, Color Z);
        MPI I([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z, string DL, bool LL, bool WL, string QL);
        void DL();
        void LL(string I);
        void QL(string I, string Z);
        void I(string I, bool Z);
        MPI DL([MarshalAs(UnmanagedType.SysInt)] IntPtr I, string Z, string DL);
    }

    /// <summary>
    /// It derives only from IUnknown, so its two methods take the slots right after QueryInterface,
    /// AddRef and Release.
    /// </summary>
    [ComImport, Guid("00000001-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(false)]
    interface SDR
    {
        /// <summary>
        /// PreserveSig returns the native HRESULT as an int instead of throwing, so callers must
        /// check it. The LPStruct Guid goes in as a pointer to the GUID, and DL receives the
        /// resulting interface as an object.
        /// </summary>
        [PreserveSig]
        int I([MarshalAs(UnmanagedType.Interface)] object I, [MarshalAs(UnmanagedType.LPStruct)] Guid Z, [MarshalAs(UnmanagedType.Interface)] out object DL);

        [PreserveSig]
        int I(bool I);
    }

    [ComImport, Guid("A6B1D22D-B710-438F-97A2-F940BFCC7F42"), CoClass(typeof(FDR)),
    InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface UDR : global::b3, IDisposable
    {
        QPI I(string I, string Z, string DL, string LL, object WL);
        #region Overloads
        QPI I(string I, string Z, object DL);
        QPI I(int I, string Z, string DL, object LL);
        QPI I(BEI I, object Z);
        QPI I(string I, object Z);
        QPI I(object I);
        #endregion

        [SpecialName]
        LLR I();
    }

    [ComImport, Guid("7AADFBE6-98F0-4461-8603-3C7F78DC9FCD"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface RKI : ICollection, AYI
    {
        UEI QL(string I);
        /// <summary>
        /// IndexerName exposes this indexer under the name OL instead of the default Item.
        /// </summary>
        [IndexerName("OL")]
        UEI this[int I] { get; }
    }

    [ComImport, Guid("62CB22BD-9933-4DE2-9C6E-3DE4A509FBC2"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface OKI : WKI
    {
        [SpecialName]
        VKI TL();
        [SpecialName]
        YYI AL();
    }

    [ComImport, Guid("0D014D5C-72C1-4AE6-B98E-F05FBEA060B6"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface XKI : ICollection, AYI
    {
        WKI QL(int I);
        [IndexerName("BL")]
        WKI this[int I] { get; }
    }

    [ComImport, Guid("33508211-47AE-41EC-BA23-1B4DD14A2327"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface SCI : ICollection
    {
        void I();
        PCI this[int I] { get; }
    }

    [ComImport, Guid("605F8961-C976-459F-B3B3-AA4E60CEF071"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ZKI
    {
        QPI VL(object I);
    }

    [ComImport, Guid("53D474FB-7C6D-4A2E-A86F-3A6C12C6E587"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface VKI : YYI
    {
        [SpecialName]
        IKI XW();
    }

    [ComImport, Guid("22446F81-66FE-44E1-B7D9-5ADF1022B327"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface QKI
    {
        [SpecialName]
        decimal I();
        [SpecialName]
        string Z();
        [SpecialName]
        string DL();
        [SpecialName]
        bool LL();
        string WL();
        string I(int I);
        #region Overload
        /// <summary>
        /// Both take a QKI and return a QKI, so calls can be chained on the result.
        /// </summary>
        QKI I(QKI I);
        QKI Z(QKI I);
        #endregion
    }

    [ComImport, Guid("0DE083DF-62CD-496F-8945-C895CC8E2682"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface UYI
    {
        #region Read-only
        /// <summary>
        /// These are declared as read-only properties instead of specialname methods, and each
        /// getter still takes one slot in the listed order.
        /// </summary>
        string I { get; }
        string Z { get; }
        DateTime DL { get; }
        long LL { get; }
        string WL { get; }
        int QL { get; }
        int BL { get; }
        string VL { get; }
        DEI OL { get; }
        string PL { get; }
        bool SL { get; }
        string[] XL { get; }
        bool NL { get; }
        string IL { get; }
        #endregion
    }

    [ComImport, Guid("1AD15C28-56E7-44E6-8BEB-FC75FD3CFD32"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface UEI
    {
        #region Read-only 
        [SpecialName]
        YYI I();
        [SpecialName]
        string Z();
        [SpecialName]
        JYI DL();
        [SpecialName]
        DateTime LL();
        [SpecialName]
        int WL();
        [SpecialName]
        int QL();
        [SpecialName]
        int BL();
        [SpecialName]
        int VL();
        [SpecialName]
        bool OL();
        [SpecialName]
        string[] PL();
        #endregion
        /// <summary>
        /// I(string) returns a TYI value, a plain enum counted from zero. I(string, object) returns
        /// a QPI.
        /// </summary>
        TYI I(string I);
        QPI I(string I, object Z);
        [SpecialName]
        string SL();
        [SpecialName]
        void Z(string I);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual),
    Guid("BC93A109-A81D-4c43-938C-EE00FB2167BB")]
    public interface VFI : ICollection
    {
        [IndexerName("I")]
        BFI this[int I] { get; }
    }

    [ComImport, Guid("D9C415EC-5FF0-4a99-A17E-E62400BCC8CF"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface PFI : ICollection, AYI
    {
        /// <summary>
        /// VL and PL take an SFI flag value. Because SFI.LL equals Z | DL, passing LL means both of
        /// those flags.
        /// </summary>
        OFI VL(SFI I);
        QPI PL(SFI I);
        [IndexerName("SL")]
        OFI this[int I] { get; }
    }

    [ComImport, Guid("48CADCAD-84D1-4356-90A0-B883355B86F1"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface YFI : QPI
    {
        QPI DL(object I);
    }

    /// <summary>
    /// Derives from GUI. COM interop does not lay inherited members out in a derived interface's
    /// vtable, so GUI's six methods are redeclared first, in GUI's order, and must stay in place.
    /// </summary>
    [ComImport, Guid("79EAC9E4-BAF9-11CE-8C82-00AA004BA90B"),
     InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface YUI : GUI
    {
        new void I([MarshalAs(UnmanagedType.LPWStr)] string I, [MarshalAs(UnmanagedType.Interface)] KKM Z, IntPtr AB, OKM BB, IntPtr CB);
        new void I(IntPtr I);
        new void I(int I, int Z);
        new void Z(int I);
        new void Z();
        new void AB();
        /// <summary>
        /// PreserveSig makes this member return its HRESULT as an int, with DL as an out value. The
        /// members without it throw a COMException when the native call reports failure.
        /// </summary>
        [PreserveSig]
        int I(IntPtr I, uint Z, out uint DL);
        void I(long I, int Z, out ulong DL);
        void I(int I);
        void I();
    }

    [ComImport, Guid("9A325916-BECC-4594-81CE-4B3A335A5787"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface OCI : ICollection
    {
        VCI I(string I);
        VCI I(string I, string Z);
        VCI this[int I] { get; }
    }

    [ComImport, Guid("AFF35710-5FD3-4B82-93F1-5DFCE62A795A"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface PCI
    {
        [SpecialName]
        string I();
        [SpecialName]
        string Z();
        [SpecialName]
        string DL();
        [SpecialName]
        DateTime LL();
        [SpecialName]
        long WL();
        [SpecialName]
        string QL();
        [SpecialName]
        int BL();
        [SpecialName]
        int VL();
        [SpecialName]
        string OL();
        [SpecialName]
        DEI PL();
        [SpecialName]
        bool SL();
        [SpecialName]
        string XL();
        [SpecialName]
        DateTime NL();
    }

    [ComImport, Guid("2BAA3E38-5C26-4E90-A329-0B950A14FE41"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface SKI : ICollection, AYI
    {
        KEI LL(string I);
        KEI WL(string I);
        KEI this[int I] { get; }
    }

    [ComImport, Guid("FEDB248B-D55B-4584-898B-C823D7462E59"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface UFI : GFI, FFI, FYI, EYI, CFI
    {
        [SpecialName]
        int OW();
        [SpecialName]
        LKI PW();
        /// <summary>
        /// TL has five overloads, taking Size, (QCI, object), BCI, string[] and (IntPtr, string).
        /// They are spread among the other members, and each keeps the slot where it is declared.
        /// </summary>
        byte[] TL(Size I);
        QPI TL(QCI I, object Z);
        [SpecialName]
        SKI SW();
        [SpecialName]
        RKI QW();
        [SpecialName]
        OCI MW();
        string TL(BCI I);
        [SpecialName]
        string JW();
        [SpecialName]
        void HL(string I);
        [SpecialName]
        string[] AW();
        [SpecialName]
        void TL(string[] I);
        void TW();
        [SpecialName]
        PFI ZW();
        [SpecialName]
        string GW();
        [SpecialName]
        void ZL(string I);
        bool TL(IntPtr I, string Z);
        [SpecialName]
        YDR YW();
    }

    [ComImport, Guid("28C7A094-6944-4E38-8A4D-E7687EF337A1"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface WEI : ICollection
    {
        [IndexerName("I")]
        UYI this[int I] { get; }
    }

    [ComImport, Guid("79eac9e7-baf9-11ce-8c82-00aa004ba90b"),
     InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ZUI
    {
        /// <summary>
        /// LPWStr strings pass as pointers to null-terminated UTF-16 text. WL is an out string that
        /// the native side fills and the marshaler turns into a .NET string.
        /// </summary>
        void I([MarshalAs(UnmanagedType.Interface)] HUI I, [MarshalAs(UnmanagedType.LPStruct)] Guid Z, [MarshalAs(UnmanagedType.LPWStr)] string DL, int LL, [MarshalAs(UnmanagedType.LPWStr)] out string WL, int QL);
        void I(HUI I, [MarshalAs(UnmanagedType.LPWStr)] string Z);
        void I([MarshalAs(UnmanagedType.Interface)] HUI I, [MarshalAs(UnmanagedType.LPStruct)] Guid Z, [MarshalAs(UnmanagedType.LPWStr)] string DL);
        void Z(HUI I, [MarshalAs(UnmanagedType.LPWStr)] string Z);
        void I(IntPtr I, [MarshalAs(UnmanagedType.LPWStr)] string Z, [MarshalAs(UnmanagedType.Interface)] object DL, [MarshalAs(UnmanagedType.Interface)] out object LL, [MarshalAs(UnmanagedType.Interface)] out YUI WL, int QL);
        void I(int I, IntPtr Z, int DL, int LL);
        void I(int I, IntPtr Z, out int DL, int LL);
    }
}
