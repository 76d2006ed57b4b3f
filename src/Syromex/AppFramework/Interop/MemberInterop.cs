/*
 * Declares the imported COM interfaces for the member account: a service that signs up, signs in
 * and out and resets passwords, the member's profile data and operations, and the events raised
 * when login status, profile or license change. Calls return ActionResult or QueryResult objects
 * and take an opaque state object.
 */
using System;
using System.Runtime.InteropServices;
using ComTypes = System.Runtime.InteropServices.ComTypes;

namespace Syromex.AppFramework.Interop
{
    /// <summary>
    /// Because of CoClass, writing new IMemberService() in C# creates a MemberServiceClass
    /// instance; the two SignIn overloads differ by parameter list, one taking an account type and
    /// token instead of a password.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("A6B1D22D-B710-438F-97A2-F940BFCC7F42")]
    [CoClass(typeof(MemberServiceClass))]
    public interface IMemberService : IComService, IDisposable
    {
        ActionResult SignUp(string email, string password, string firstName, string lastName, object state);
        ActionResult SignIn(string account, string password, object state);
        ActionResult SignIn(int accountType, string account, string token, object state);
        ActionResult DoAction(AccountAction action, object state);
        ActionResult ResetPassword(string email, object state);
        ActionResult SignOut(object state);
        IMember Member { get; }
    }

    [ComImport]
    [Guid("3994C543-FCDD-4FCA-9F5C-C84B66450595")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IMemberInfo
    {
        bool IsLoggedIn { get; }
        string AccountId { get; }
        string Email { get; }
        string AccessToken { get; }
        string NickName { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string AvatarUrl { get; }
        DateTime RegisterTime { get; }
        string Country { get; }
        string Language { get; }
    }

    /// <summary>
    /// IMember aggregates IMemberInfo, IRefreshable, IMemberData and IMemberEvents; on an imported
    /// interface the runtime lays out only the members declared here in its vtable, and inherited
    /// members are reached through their own interfaces.
    /// </summary>
    [ComImport]
    [Guid("5B1A7C11-6A83-4353-9B4E-F2F8A9E60B2E")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IMember : IMemberInfo, IRefreshable, IMemberData, IMemberEvents
    {
        INotificationCenter Notifications { get; }
        ActionResult ReloadInfo(object state);
        ActionResult UploadAvatar(ComTypes.IStream stream, string fileName, object state);
        ActionResult UpdateProfile(string name, string value, object state);
        ActionResult UploadFile(ComTypes.IStream stream, string fileName, object state);
        QueryResult QueryOrders(object state);
    }

    /// <summary>
    /// Has no ComImport: ComEventInterface routes adding and removing these event handlers through
    /// MemberEventsProvider, which ties them to the IMemberEventHandlers source interface.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("50BBBF5E-DC59-4814-9C4E-A90C1AA8DDB9")]
    [ComVisible(false)]
    [ComEventInterface(typeof(Syromex.AppFramework.Services.IMemberEventHandlers), typeof(MemberEventsProvider))]
    public interface IMemberEvents
    {
        event MemberStatusEventHandler StatusChanged;
        event EventHandler InfoChanged;
        event EventHandler LicenseChanged;
    }
}
