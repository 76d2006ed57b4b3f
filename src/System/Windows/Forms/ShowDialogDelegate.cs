/*
 * Declares a generic delegate that shows a dialog for an owner window handle and a user state
 * object, and returns T.
 */
using System;

namespace System.Windows.Forms
{
    public delegate T ShowDialogDelegate<T>(IntPtr ownerHwnd, object userState);
}
