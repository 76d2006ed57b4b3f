using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// Tasks for calls that need a server the helper does not talk to yet: they complete Failed
    /// with an error text.
    /// </summary>
    internal static class ServerTasks
    {
        internal const string MemberServerMissing = "The member server is not available.";
        internal const string StoreServerMissing = "The store server is not available.";
        internal const string SupportServerMissing = "The support server is not available.";

        internal static IAsyncTask Failed(string errorText, object userState)
        {
            AsyncTask task = new AsyncTask(delegate(AsyncTask t, object s) { t.ErrorText = errorText; return false; }, userState);
            task.Start();
            return task;
        }

        /// <summary>
        /// A collection load: LocalOnly succeeds with what is held locally, any other kind needs
        /// the server.
        /// </summary>
        internal static IAsyncTask Load(SyncLoadKind kind, string errorText, object userState)
        {
            if (kind == SyncLoadKind.LocalOnly)
            {
                AsyncTask task = new AsyncTask(delegate(AsyncTask t, object s) { return true; }, userState);
                task.Start();
                return task;
            }
            return Failed(errorText, userState);
        }
    }
}
