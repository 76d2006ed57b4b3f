using System;
using Syromex.AppFramework.Services;
using Syromex.AppFramework.Tasks;
using Syromex.AppFramework.Common;

namespace Syromex.AppFramework.Foundation
{
  /// <summary>
  /// Represents a member.
  /// </summary>
  public partial class WAFMemberInfo
  {
    /// <summary>
    /// The member's name id. It's a unique id for you.
    /// </summary>
    public string ID;
    public string UserName;
    public string Email;
    /// <summary>
    /// The NickName of the member.
    /// </summary>
    public string NickName;
    /// <summary>
    /// The first name of the member.
    /// </summary>
    public string FirstName;
    /// <summary>
    /// The last name of the member.
    /// </summary>
    public string LastName;
    /// <summary>
    /// The url address of the avatar for the member.
    /// </summary>
    public string AvatarUrl;
    public string ForumLoginUrl;
    public string ForumLogoutUrl;

    /// <summary>
    /// Keeps the member so GetAvatarFile can build its task later; every profile field is copied
    /// once here and never refreshed.
    /// </summary>
    internal WAFMemberInfo(IMember member)
    {
      this.member = member;
      ID = member.Id;
      UserName = member.UserName;
      NickName = member.NickName;
      Email = member.Email;
      FirstName = member.FirstName;
      LastName = member.LastName;
      AvatarUrl = member.AvatarUrl;
      // A failure reading the forum URLs is swallowed, so both may stay null while the rest of the
      // profile is still filled.
      try
      {
        ForumLoginUrl = member.ForumLoginUrl;
        ForumLogoutUrl = member.ForumLogoutUrl;
      }
      catch (Exception) { }
    }

    /// <summary>
    /// Returns a task that download the avatar for this member.
    /// </summary>
    /// <param name="userState">
    /// An Object containing state information about the task.
    /// </param>
    /// <returns>
    /// The download task, or null when it could not be created.
    /// </returns>
    public IDownloadFileTask GetAvatarFile(object userState)
    {
      // Any exception from building the task is logged and turned into a null return, so callers
      // must check for null.
      try
      {
        if (member != null)
        {
          return member.GetAvatar(userState);
        }
      }
      catch (Exception e)
      {
        Loger.Write("GetAvatarFile Error: ", e);
      }
      return null;
    }
  }
}
