using System;
using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// 会员：一个长期存在的对象，登录和注销只改变它的状态
    /// </summary>
    public interface IMember
    {
        /// <summary>
        /// These stay on the same object after logout, so check HasLogon before relying on the user
        /// fields.
        /// </summary>
        string Id { get; }
        string UserName { get; }
        string NickName { get; }
        string Email { get; }
        string FirstName { get; }
        string LastName { get; }
        string AvatarUrl { get; }
        string ForumLoginUrl { get; }
        string ForumLogoutUrl { get; }
        bool HasLogon { get; }
        bool IsThirdPartyLogin { get; }
        bool Blacklist { get; }
        IInAppPurchaseLicenseCollection Licenses { get; }

        /// <summary>
        /// Logout does not replace the object. Completion is reported through StatusChanged.
        /// </summary>
        IAsyncTask Logout(object userState);
        /// <summary>
        /// 修改密码
        /// </summary>
        IAsyncTask ResetPassword(string oldPassword, string newPassword, object userState);
        /// <summary>
        /// 下载头像到本地文件，完成后读取 IDownloadFileTask.DestFileName
        /// </summary>
        IDownloadFileTask GetAvatar(object userState);

        /// <summary>
        /// 登录、注销或自动登录完成
        /// </summary>
        event AsyncTaskCompletedEventHandler StatusChanged;
        /// <summary>
        /// InfoChanged and LicenseChanged fire apart from StatusChanged. WAF raises them as
        /// MemberInfoChanged and MemberLicenseChanged.
        /// </summary>
        event EventHandler InfoChanged;
        event EventHandler LicenseChanged;
    }
}
