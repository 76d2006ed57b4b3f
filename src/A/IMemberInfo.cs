/*
 * Profile data for a member: login flag, account, name, email, nickname, avatar URL, phone, token,
 * expiry time, user id and level.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  [Guid("3994C543-FCDD-4FCA-9F5C-C84B66450595"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
  public interface IMemberInfo
  {
    [SpecialName]
    bool GetIsLoggedIn();

    [SpecialName]
    string GetAccount();

    [SpecialName]
    string GetName();

    [SpecialName]
    string GetEmail();

    [SpecialName]
    string GetNickName();

    /// <summary>
    /// Only nickname, avatar URL and phone have setters; the other values are read-only through
    /// this interface.
    /// </summary>
    [SpecialName]
    void SetNickName(string nickName);

    [SpecialName]
    string GetAvatarUrl();

    [SpecialName]
    void SetAvatarUrl(string avatarUrl);

    [SpecialName]
    string GetPhone();

    [SpecialName]
    void SetPhone(string phone);

    [SpecialName]
    string GetToken();

    [SpecialName]
    DateTime GetExpireTime();

    /// <summary>
    /// The user id comes back as a string, though IMemberService.LoginWithToken takes userId as an
    /// int.
    /// </summary>
    [SpecialName]
    string GetUserId();

    [SpecialName]
    string GetLevel();
  }
}
