using System;
using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Foundation
{
    /// <summary>
    /// 产品端 WAF 接口：WAF 服务进程经 RemotingEventHelper 调用 On* 方法，这些方法再引发公开事件
    /// </summary>
    public static partial class WAF
    {
        /// <summary>
        /// 产品的数字Id（SkuManager 以它为注册表值名）
        /// </summary>
        public static string pid;

        /// <summary>
        /// Marked volatile so a write from a remoting thread is seen by loops polling on other
        /// threads without a lock.
        /// </summary>
        private static volatile bool isExited;
        private static volatile bool isUpdating;

        /// <summary>
        /// 产品已退出
        /// </summary>
        public static bool IsExited
        {
            get { return isExited; }
            // Only framework code may set these; products can only read them.
            internal set { isExited = value; }
        }

        /// <summary>
        /// 产品正在更新（Updating 事件未被取消）
        /// </summary>
        public static bool IsUpdating
        {
            get { return isUpdating; }
            internal set { isUpdating = value; }
        }

        #region Events
        public static event AsyncTaskCompletedEventHandler MemberStatusChanged;
        public static event EventHandler MemberInfoChanged;
        public static event EventHandler MemberLicenseChanged;
        public static event ICancelEventHandler Updating;
        public static event EventHandler Execute;
        public static event FeatureShowingEventHandler FeatureShowing;
        public static event AsyncTaskCompletedEventHandler LoadLicenseCompleted;
        #endregion

        #region Event raisers
        /// <summary>
        /// Each raiser copies the event to a local first, so an unsubscribe between the null check
        /// and the call cannot leave a null delegate.
        /// </summary>
        static void OnMemberStatusChanged(object sender, AsyncTaskCompletedEventArgs e)
        {
            AsyncTaskCompletedEventHandler handler = MemberStatusChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        static void OnMemberInfoChanged(object sender, EventArgs e)
        {
            EventHandler handler = MemberInfoChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        static void OnMemberLicenseChanged(object sender, EventArgs e)
        {
            EventHandler handler = MemberLicenseChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// A handler may cancel the update; otherwise IsUpdating is set, which ends the modal loops.
        /// </summary>
        static void OnUpdating(object sender, ICancelEventArgs e)
        {
            ICancelEventHandler handler = Updating;
            if (handler != null)
            {
                handler(sender, e);
            }
            // A null argument counts as not cancelled. This method only ever sets IsUpdating to
            // true, never back.
            if (e == null || !e.Cancel)
            {
                IsUpdating = true;
            }
        }

        static void OnExecute(object sender, EventArgs e)
        {
            EventHandler handler = Execute;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// The handlers' Cancel is copied back to the remote caller's arguments.
        /// </summary>
        static void OnFeatureShowing(IntPtr hwnd, string functionId, ICancelEventArgs e)
        {
            FeatureShowingEventHandler handler = FeatureShowing;
            if (handler != null)
            {
                // Handlers start from the caller's Cancel value and receive a null sender. With no
                // subscribers, e is left as it was.
                FeatureShowingEventArgs args = new FeatureShowingEventArgs(hwnd, functionId, e != null && e.Cancel);
                handler(null, args);
                if (e != null)
                {
                    e.Cancel = args.Cancel;
                }
            }
        }

        static void OnLoadLicenseCompleted(object sender, AsyncTaskCompletedEventArgs e)
        {
            AsyncTaskCompletedEventHandler handler = LoadLicenseCompleted;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
        #endregion
    }
}
