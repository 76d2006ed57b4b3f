/*
 * Provides process-wide storage for single shared values. Each small sealed class holds one
 * internal static field I, which code elsewhere in the assembly sets and reads, and which is null
 * until assigned. YDR is a dual COM collection interface.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace A
{
    internal sealed class OVR
    {
        internal static MemoryStream I;
    }

    internal sealed class VQR
    {
        internal static QLR I;
    }

    /// <summary>
    /// As a dual interface, its members are reached both through IDispatch and through vtable slots
    /// in declaration order, so the order of members must stay fixed.
    /// </summary>
    [ComImport, Guid("3E5BB80E-3F65-45BB-9CFF-47FFD502AEC3"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface YDR : ICollection, AYI
    {
        GDR PL(string I);
        GDR this[int I] { get; }
        BPI VL(string I, object Z);
    }

    internal sealed class ULR
    {
        internal static Exception I;
    }

    internal sealed class YQR
    {
        internal static System.Security.Principal.SecurityIdentifier I;
    }

    internal sealed class SBR
    {
        internal static RCI I;
    }

    internal sealed class QQR
    {
        internal static object I;
    }

    internal sealed class QWR
    {
        internal static ZCI I;
    }

    internal sealed class PVR
    {
        internal static byte[] I;
    }

    internal sealed class UBR
    {
        internal static Encoding I;
    }

    internal sealed class RQR
    {
        internal static EventWaitHandle I;
    }

    internal sealed class QBR
    {
        internal static IConnectionPoint I;
    }

    internal sealed class RLR
    {
        internal static WYI I;
    }
}
