/*
 * Sequential struct holding two bytes, a short, then four pointer-sized fields.
 */
using System;

namespace A
{
    public struct TEI
    {
        public byte I;
        public byte Z;
        public short dt;
        public IntPtr du;
        public IntPtr dv;
        public IntPtr DL;
        public IntPtr LL;
    }
}
