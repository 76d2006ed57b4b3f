using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using Syromex.AppFramework.Client;
using Syromex.AppFramework.Configuration;
using Syromex.AppFramework.Remoting;
using Syromex.AppFramework.Services;
using Syromex.AppFramework.Tasks;
using Xunit;

namespace MinoVo.Tests
{
    /// <summary>
    /// The member's account jobs through the member service and the WAS stand-in.
    /// </summary>
    [Collection("WasServer")]
    public sealed class AccountTests
    {
        internal const string Password = "Secret42";

        private static MemberServicesImp Service
        {
            get { return MemberServices.Instance; }
        }

        /// <summary>
        /// Fails the test after 20 s rather than letting it hang, and returns the task so a call
        /// can be wrapped inline.
        /// </summary>
        internal static IAsyncTask Done(IAsyncTask task)
        {
            Assert.True(task.WaitDone(20000), "the task did not complete");
            return task;
        }

        private static string NewEmail()
        {
            // Twelve hex digits of a new GUID give each test an address the server has not seen.
            // The server keeps accounts between tests, so a fixed address would hit "already
            // registered".
            return Guid.NewGuid().ToString("N").Substring(0, 12) + "@mail.example";
        }

        /// <summary>A new account, signed out again.</summary>
        internal static string Registered()
        {
            string email = NewEmail();
            Assert.True(Done(Service.Register(email, Password, null)).IsSuccessCompleted);
            Done(Service.CurrentMember.Logout(null));
            return email;
        }

        [Fact]
        public void RegisterSignsTheNewMemberInAndRefusesTheSameEmailAgain()
        {
            string email = NewEmail();

            IMember member = (IMember)Done(Service.Register(email, Password, null)).Result;
            // The upper-cased address must still count as the same email, so the duplicate check
            // ignores case.
            IAsyncTask again = Done(Service.Register(email.ToUpperInvariant(), "Other42", null));

            Assert.True(member.HasLogon);
            Assert.Equal(email, member.Email);
            Assert.Contains("/image/", member.AvatarUrl);
            Assert.Equal(TaskCompletedStatus.Failed, again.CompletedStatus);
            Assert.Contains("already registered", again.ErrorText);
        }

        [Fact]
        public void SignInChecksThePasswordRefusesARegistrationCodeAndGivesTheMember()
        {
            string email = Registered();
            int statusChanges = 0;
            // Counts sign-ins only: the sign-out of Registered() may still be reporting.
            AsyncTaskCompletedEventHandler counter = delegate(object sender, AsyncTaskCompletedEventArgs e)
            {
                if (e.Result is IMember)
                    Interlocked.Increment(ref statusChanges);
            };
            Service.CurrentMember.StatusChanged += counter;
            try
            {
                IAsyncTask wrong = Done(Service.Login(email, "Wrong42", null));
                // A string shaped like a registration code is refused with 471, not with the
                // wrong-password message.
                IAsyncTask code = Done(Service.Login(email, "ABCD-1234-EFGH-5678", null));
                // The upper-cased address signs in, yet the member's Email is the address as
                // registered.
                IAsyncTask right = Done(Service.Login(email.ToUpperInvariant(), Password, null));
                // Completed (and so StatusChanged) is raised just after the wait handle is set.
                SpinWait.SpinUntil(() => statusChanges > 0, 5000);

                Assert.Equal(TaskCompletedStatus.Failed, wrong.CompletedStatus);
                Assert.Equal("The password is wrong.", wrong.ErrorText);
                Assert.Equal(471, code.ErrorCode);
                IMember member = (IMember)right.Result;
                Assert.True(member.HasLogon);
                Assert.Equal(email, member.Email);
                // Exactly one shows that the two failed sign-ins reported no member.
                Assert.Equal(1, statusChanges);
            }
            finally
            {
                // CurrentMember is shared by every test, so a handler left attached would count
                // their events too.
                Service.CurrentMember.StatusChanged -= counter;
            }
        }

        [Fact]
        public void SignOutEndsTheTokenSoAutoLoginFails()
        {
            string email = Registered();
            Assert.True(Done(Service.Login(email, Password, null)).IsSuccessCompleted);

            Assert.True(Done(Service.CurrentMember.Logout(null)).IsSuccessCompleted);
            IAsyncTask auto = Done(Service.AutoLogin(null));

            Assert.False(Service.CurrentMember.HasLogon);
            Assert.Equal(401, auto.ErrorCode);
            // The address stays remembered after sign-out; only the token ends.
            Assert.Equal(email, Service.CurrentMember.Email);
        }

        [Fact]
        public void ChangePasswordChecksTheOldOneAndTheNewOneSignsIn()
        {
            string email = Registered();
            Done(Service.Login(email, Password, null));

            IAsyncTask wrongOld = Done(Service.CurrentMember.ResetPassword("Wrong42", "Newer42", null));
            IAsyncTask changed = Done(Service.CurrentMember.ResetPassword(Password, "Newer42", null));

            Assert.Equal("The old password is wrong.", wrongOld.ErrorText);
            Assert.True(changed.IsSuccessCompleted);
            Assert.True(Done(Service.Login(email, "Newer42", null)).IsSuccessCompleted);
        }

        [Fact]
        public void ProfileUpdateRaisesInfoChangedAndIsKeptByTheServer()
        {
            Done(Service.Register(NewEmail(), Password, null));
            int infoChanges = 0;
            EventHandler counter = delegate { Interlocked.Increment(ref infoChanges); };
            Service.CurrentMember.InfoChanged += counter;
            try
            {
                Assert.True(Done(Service.UpdateProfile("Nick", "Ann", "Lee", null)).IsSuccessCompleted);
                // AutoLogin fetches the member again, so the names come from the server rather
                // than the local object.
                IMember member = (IMember)Done(Service.AutoLogin(null)).Result;
                SpinWait.SpinUntil(() => infoChanges > 0, 5000);

                Assert.Equal(1, infoChanges);
                Assert.Equal("Nick", member.NickName);
                Assert.Equal("Lee", member.LastName);
            }
            finally
            {
                Service.CurrentMember.InfoChanged -= counter;
            }
        }

        [Fact]
        public void ThirdPartySignInWithTheProviderPagesCodeWorksOnce()
        {
            string page = new WebClient().DownloadString((string)Done(Service.GetLoginLinkUri(ThirdPartyLoginType.Google, null)).Result);
            // The provider page holds a waf: link whose query is ?result=<code>. For example,
            // waf:x?result=abc gives "abc".
            string code = new Uri(Regex.Match(page, "waf:[^\"]+").Value).Query.Substring("?result=".Length);

            IMember member = (IMember)Done(Service.Login(code, null)).Result;
            // A code can be used only once; the second use fails with 471.
            IAsyncTask again = Done(Service.Login(code, null));

            Assert.True(member.HasLogon);
            Assert.True(member.IsThirdPartyLogin);
            Assert.Equal(471, again.ErrorCode);
        }

        [Fact]
        public void AutoLoginInANewHelperProcessSignsTheRememberedAccountIn()
        {
            _ = Helper.Url;
            string email = NewEmail();
            Done(Service.Register(email, Password, null));
            // A helper deletes the install folders of the appIds whose names are not part of its
            // own install path (Program.DeleOldDir); this name keeps the in-process helper's.
            const string appId = Helper.AppId + ".autologin";
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WsAppClient3.exe") + "\" " + appId + " main en-US");
            start.UseShellExecute = false;
            using (Process helper = Process.Start(start))
            {
                try
                {
                    string url = "ipc://" + WsAppClient.PortName(appId) + "/";
                    // Retries every 100 ms while i < 200, giving the new process about 20 s to
                    // open its port. The 201st failure propagates, because the filter turns false.
                    for (int i = 0; ; i++)
                    {
                        try
                        {
                            ((IComObjectAlive)Activator.GetObject(typeof(IComObjectAlive), url + "Program")).IsAlive();
                            break;
                        }
                        catch (Exception) when (i < 200)
                        {
                            Thread.Sleep(100);
                        }
                    }
                    IWAFServices services = (IWAFServices)Activator.GetObject(typeof(IWAFServices), url + "WAFServices");

                    IAsyncTask task = Done(services.AutoLogin(IntPtr.Zero, appId, false));

                    Assert.Equal(TaskCompletedStatus.Success, task.CompletedStatus);
                    // The email shows the remembered account is seen by the other process.
                    Assert.Equal(email, ((IMember)task.Result).Email);
                }
                finally
                {
                    // Kill runs in finally so a failed assert does not leave the helper running.
                    helper.Kill();
                }
            }
        }
    }
}
