/*
 * Declares two callback delegate types, XYI taking (hwnd, functionId) and TFI taking (sender,
 * HFI).
 */
using System;

namespace A
{
    public delegate
    void XYI(IntPtr hwnd, string functionId);

    public delegate
    void TFI(object sender, HFI e);
}
