/*
 * Account service that registers, logs in by password, token or LoginProvider, resets passwords,
 * logs out and returns the IMember. Because of its CoClass, new IMemberService() creates an MLM,
 * and the caller should dispose it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("A6B1D22D-B710-438F-97A2-F940BFCC7F42"), ComImport, CoClass(typeof (MLM))]
  public interface IMemberService : global::b3, IDisposable
  {
    MRL Register(string account, string password, string name, string code, object state);

    MRL Login(string account, string password, object state);

    /// <summary>
    /// Token login takes userId as an int along with token and secret strings.
    /// </summary>
    MRL LoginWithToken(int userId, string token, string secret, object state);

    MRL LoginWith(LoginProvider provider, object state);

    MRL ResetPassword(string account, object state);

    MRL Logout(object state);

    [SpecialName]
    IMember GetMember();
  }
}
