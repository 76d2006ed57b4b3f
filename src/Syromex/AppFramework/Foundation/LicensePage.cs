/*
 * Declares page-switch indexes numbered 1 to 7, and the internal list of login form pages.
 */
namespace Syromex.AppFramework.Foundation
{
    public enum PageSwitchIndex
    {
        PAGE_LICENSE = 1,
        PAGE_EDITPROFILE = 2,
        PAGE_EDITPROFILESUCCESS = 3,
        PAGE_EDITPROFILEFAIL = 4,
        PAGE_CHANGEPASSWORD = 5,
        PAGE_CHANGEPASSWORDSUCCESS = 6,
        PAGE_PROXYSETTING = 7,
    }

    internal enum LoginFormPage
    {
        StartLogin,
        Login,
        Register,
    }
}
