/*
 * Declares the enums that the COM interfaces in namespace A take and return. RDR, UUI and SFI are
 * [Flags] sets that are meant to be combined bitwise. The others are plain value lists, numbered
 * from zero wherever a member has no explicit value. These values cross into native code, so
 * changing any of them changes what the native side receives.
 */
using System;

namespace A
{
    [Flags]
    enum RDR : uint
    {
        I = 1, Z = 2, DL = 4, LL = 8, WL = 16, QL = 32, BL = 64, VL = 128,
        OL = 256, PL = 512, SL = 1024, XL = 2048, // 0x00000800
        NL = 4096, // 0x00001000
        IL = 8192, // 0x00002000
        JL = 16384, // 0x00004000
        AL = 32768, // 0x00008000
        TL = 65536, // 0x00010000
        HL = 131072, // 0x00020000
        ZL = 262144, // 0x00040000
        GL = 524288, // 0x00080000
        /// <summary>
        /// These are combined masks: YL is 1 | 4 | 16 = 21, and EL adds Z to give 23, so EL
        /// contains every bit of YL.
        /// </summary>
        YL = I | DL | WL,
        EL = I | Z | DL | WL
    }

    [Flags]
    public enum UUI : uint
    {
        I = 1, Z = 2, DL = 4, LL = 8, WL = 16, QL = 32, BL = 64, VL = 128,
        OL = 256, PL = 512, // 0x00000200
        /// <summary>
        /// No member has the value 1024, 2048 or 4096. NL (16384) is declared after XL (32768), so
        /// declaration order does not follow bit order.
        /// </summary>
        SL = 8192, // 0x00002000
        XL = 32768, // 0x00008000
        NL = 16384, // 0x00004000
        IL = 65536, // 0x00010000
        JL = 131072 // 0x00020000
    }

    enum TDR
    {
        I, Z, DL, LL, WL, QL, BL
    }

    enum ZDR
    {
        I = 0,
        Z = 1,
        DL = 32, // 0x00000020
        LL = 64, // 0x00000040
        WL = 128, // 0x00000080
        QL = 256, // 0x00000100
        BL = 2048, // 0x00000800
        VL = 2,
        OL = 4,
        PL = 8,
        SL = 16,
        XL = 512, // 0x00000200
        NL = 1024, // 0x00000400
        IL = 8192, // 0x00002000
        JL = 4096 // 0x00001000
    }

    public enum XCI
    {
        I,
        Z,
        DL,
        LL,
        WL,
        QL
    }

    public enum PKI
    {
        I,
        Z,
        DL,
        LL,
        WL,
        QL,
        BL,
        VL,
        OL
    }

    public enum TYI
    {
        I,
        Z,
        DL,
        LL,
        WL,
        QL,
        BL,
        VL,
        OL
    }

    public enum QCI
    {
        I,
        Z,
        DL,
        LL
    }

    public enum ZYI
    {
        I,
        Z
    }

    [Flags]
    public enum SFI
    {
        I = 0,
        Z = 1,
        DL = 2,
        /// <summary>
        /// LL is 3, which equals Z | DL, so an LL value cannot be told apart from those two flags
        /// set together.
        /// </summary>
        LL = 3
    }

    public enum NYI
    {
        Top,
        Left,
        Bottom,
        Right
    }
}
