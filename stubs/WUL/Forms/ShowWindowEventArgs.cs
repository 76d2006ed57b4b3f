// Stand-in for WUL.Forms.ShowWindowEventArgs: tells SkinForm.OnShowWindow whether the form is being shown or hidden.
using System;

namespace WUL.Forms
{
    public class ShowWindowEventArgs : EventArgs
    {
        internal ShowWindowEventArgs(bool show)
        {
            Show = show;
        }

        public bool Show { get; private set; }
    }
}
