/*
 * Declares the internal delegate for handlers of login message events.
 */
namespace Syromex.AppFramework.Foundation.InProcess
{
    delegate void LoginMessageEventHandler(object sender, LoginMessageEventArgs e);
}
