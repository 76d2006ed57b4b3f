using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json.Linq;
using Syromex.AppFramework.Configuration;
using Syromex.AppFramework.Remoting;
using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// The one member object of the process. Id keeps the last member after a logout so that
    /// auto-login can find it. The remembered account (Id, Email, Token) is kept in a file under
    /// Config.RootFolder, so a helper started later starts with it. Marshalled by reference, as it
    /// is the Result of sign-in tasks handed to product apps.
    /// </summary>
    internal class Member : RemotingObject, IMember
    {
        private const string AccountFileName = "Member.ini";

        private readonly InAppPurchaseLicenseCollection licenses;
        private volatile bool hasLogon;

        internal Member()
        {
            licenses = new InAppPurchaseLicenseCollection();
            Id = string.Empty;
            UserName = string.Empty;
            NickName = string.Empty;
            Email = string.Empty;
            FirstName = string.Empty;
            LastName = string.Empty;
            AvatarUrl = string.Empty;
            LoadAccount();
        }

        public string Id { get; private set; }
        public string UserName { get; private set; }
        public string NickName { get; private set; }
        public string Email { get; private set; }
        public string FirstName { get; private set; }
        public string LastName { get; private set; }
        public string AvatarUrl { get; private set; }
        public bool IsThirdPartyLogin { get; private set; }
        public bool Blacklist { get; private set; }

        /// <summary>
        /// The WAS server's sign-in token, sent as "token" with every call made for the member.
        /// </summary>
        internal string Token { get; private set; }

        public string ForumLoginUrl
        {
            get { return string.Empty; }
        }

        public string ForumLogoutUrl
        {
            get { return string.Empty; }
        }

        public bool HasLogon
        {
            get { return hasLogon; }
        }

        public IInAppPurchaseLicenseCollection Licenses
        {
            get { return licenses; }
        }

        /// <summary>
        /// Ends the session locally (the remembered account loses its token) and on the server,
        /// and raises StatusChanged with the task's completion; the task fails when the server
        /// could not be told.
        /// </summary>
        public IAsyncTask Logout(object userState)
        {
            IAsyncTask task = WasClient.Run(delegate(AsyncTask t, object s)
            {
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                parameters["token"] = Token;
                hasLogon = false;
                Token = string.Empty;
                SaveAccount();
                WasClient.Call("member.logout", parameters);
                return true;
            }, userState);
            task.Completed += OnStatusChanged;
            return task;
        }

        /// <summary>
        /// Changes the password on the server, which checks the old one.
        /// </summary>
        public IAsyncTask ResetPassword(string oldPassword, string newPassword, object userState)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters["token"] = Token;
            parameters["old"] = oldPassword;
            parameters["new"] = newPassword;
            return WasClient.Start("member.password", parameters, null, userState);
        }

        public IDownloadFileTask GetAvatar(object userState)
        {
            LoadImageTask task = new LoadImageTask(AvatarUrl, userState);
            task.Start();
            return task;
        }

        public event AsyncTaskCompletedEventHandler StatusChanged;
        public event EventHandler InfoChanged;
        public event EventHandler LicenseChanged;

        /// <summary>
        /// Raised by the licence collection when a load changes the member's licences.
        /// </summary>
        internal void OnLicenseChanged()
        {
            EventHandler handler = LicenseChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void OnStatusChanged(object sender, AsyncTaskCompletedEventArgs e)
        {
            // The licences follow the member: loaded after a sign-in, emptied after a sign-out.
            licenses.Load(SyncLoadKind.Force);
            AsyncTaskCompletedEventHandler handler = StatusChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Completion of a sign-in task: a member who has signed in raises StatusChanged.
        /// </summary>
        internal void OnSignInCompleted(object sender, AsyncTaskCompletedEventArgs e)
        {
            if (e.Status == TaskCompletedStatus.Success)
            {
                OnStatusChanged(sender, e);
            }
        }

        /// <summary>
        /// Completion of a profile update: a changed profile raises InfoChanged.
        /// </summary>
        internal void OnProfileCompleted(object sender, AsyncTaskCompletedEventArgs e)
        {
            EventHandler handler = InfoChanged;
            if (e.Status == TaskCompletedStatus.Success && handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Takes the member's data from a member reply of the server.
        /// </summary>
        internal void Fill(JToken data)
        {
            Id = (string)data["id"] ?? string.Empty;
            Email = (string)data["email"] ?? string.Empty;
            UserName = (string)data["username"] ?? string.Empty;
            NickName = (string)data["nickname"] ?? string.Empty;
            FirstName = (string)data["firstname"] ?? string.Empty;
            LastName = (string)data["lastname"] ?? string.Empty;
            AvatarUrl = (string)data["avatar"] ?? string.Empty;
            IsThirdPartyLogin = !string.IsNullOrEmpty((string)data["thirdparty"]);
            Blacklist = (bool)data["blacklist"];
        }

        /// <summary>
        /// Signed in with a member reply: takes its data and token and remembers the account.
        /// </summary>
        internal void SignIn(JToken data)
        {
            // Another member holds none of the last one's licences; the load after sign-in brings theirs.
            if (Id != (string)data["id"])
            {
                licenses.Set(new JArray(), this, Token);
            }
            Fill(data);
            Token = (string)data["token"];
            hasLogon = true;
            SaveAccount();
        }

        private static string AccountFile
        {
            get { return Path.Combine(Config.RootFolder, AccountFileName); }
        }

        /// <summary>
        /// Reads the remembered account's Id, Email and Token (key=value lines), when there is one.
        /// </summary>
        private void LoadAccount()
        {
            if (!File.Exists(AccountFile))
                return;
            foreach (string line in File.ReadAllLines(AccountFile, Encoding.UTF8))
            {
                int index = line.IndexOf('=');
                if (index <= 0)
                    continue;
                string value = line.Substring(index + 1);
                switch (line.Substring(0, index))
                {
                    case "Id":
                        Id = value;
                        break;
                    case "Email":
                        Email = value;
                        break;
                    case "Token":
                        Token = value;
                        break;
                }
            }
        }

        private void SaveAccount()
        {
            File.WriteAllLines(AccountFile, new[] { "Id=" + Id, "Email=" + Email, "Token=" + Token }, Encoding.UTF8);
        }
    }
}
