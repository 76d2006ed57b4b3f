using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Security.Principal;
using System.Windows.Forms;

using Syromex.AppFramework.Common;
using Syromex.AppFramework.Remoting;
using Syromex.AppFramework.Services;
using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Foundation
{
	public static partial class WAF
	{
        /// <summary>
        /// 远程事件
        /// </summary>
        #region 远程事件
        private sealed class RemotingEventHelper : RemotingObject
        {
            /// <summary>
            /// 会员状态改变
            /// </summary>
            public void OnMemberStatusChanged(object sender, AsyncTaskCompletedEventArgs e) { WAF.OnMemberStatusChanged(sender, e); }

            /// <summary>
            /// 会员信息已改变
            /// </summary>
            public void OnMemberInfoChanged(object sender, EventArgs e) { WAF.OnMemberInfoChanged(sender, e); }

            /// <summary>
            /// 会员授权状态改变
            /// </summary>
            public void OnMemberLicenseChanged(object sender, EventArgs e) { WAF.OnMemberLicenseChanged(sender, e); }

            /// <summary>
            /// 正在更新
            /// </summary>
            public void OnUpdating(object sender, ICancelEventArgs e) { WAF.OnUpdating(sender, e); }
            
            /// <summary>
            /// 正在执行
            /// </summary>
            public void OnExecute(object sender, EventArgs e) { WAF.OnExecute(sender, e); }

            /// <summary>
            /// 正在显示功能
            /// </summary>
            /// <param name="hwnd">父窗口句柄</param>
            /// <param name="functionId">功能ID</param>
            /// <param name="e">取消事件参数</param>
            public void OnFeatureShowing(IntPtr hwnd, string functionId, ICancelEventArgs e) { WAF.OnFeatureShowing(hwnd, functionId, e); }
            
            /// <summary>
            /// 授权加载之后
            /// </summary>
            public void OnLoadLicenseCompleted(object sender, AsyncTaskCompletedEventArgs e) { WAF.OnLoadLicenseCompleted(sender, e); }
        }
        #endregion

    }
}
