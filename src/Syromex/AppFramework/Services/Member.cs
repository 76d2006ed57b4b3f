using System;
using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// The one member object of the process. Id keeps the last member after a logout so that
    /// auto-login can find it.
    /// </summary>
    internal class Member : IMember
    {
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
        /// Ends the session locally and raises StatusChanged with the task's completion.
        /// </summary>
        public IAsyncTask Logout(object userState)
        {
            AsyncTask task = new AsyncTask(delegate(AsyncTask t, object s)
            {
                hasLogon = false;
                return true;
            }, userState);
            task.Completed += OnStatusChanged;
            task.Start();
            return task;
        }

        public IAsyncTask ResetPassword(string oldPassword, string newPassword, object userState)
        {
            return ServerTasks.Failed(ServerTasks.MemberServerMissing, userState);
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
            AsyncTaskCompletedEventHandler handler = StatusChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
