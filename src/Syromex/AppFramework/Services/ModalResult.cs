using System.Runtime.InteropServices;

namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// Numbered like System.Windows.Forms.DialogResult, because results are cast from it.
    /// </summary>
    [ComVisible(true)]
    public enum ModalResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Abort = 3,
        Retry = 4,
        Ignore = 5,
        Yes = 6,
        No = 7
    }
}
