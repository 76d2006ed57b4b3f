using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Security.Principal;
using System.Threading;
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
        internal sealed class RemotingEventHelper : RemotingObject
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

        private static IMember member;
        private static string productionId;

        /// <summary>
        /// Connects the product app to the running helper process of appId over the IPC port the
        /// helper publishes (ipc://WsAppClient3_&lt;appId&gt;/WAFServices) and hands the helper this
        /// app's RemotingEventHelper, which the helper calls back through this app's own IPC port.
        /// IsExited is set once the helper no longer answers.
        /// </summary>
        /// <returns>The helper's services.</returns>
        public static IWAFServices Start(string appId)
        {
            int processId = Process.GetCurrentProcess().Id;
            IDictionary props = new Hashtable();
            props["name"] = props["portName"] = "WAF_" + appId + "_" + processId;
            BinaryServerFormatterSinkProvider server = new BinaryServerFormatterSinkProvider();
            server.TypeFilterLevel = TypeFilterLevel.Full;
            ChannelServices.RegisterChannel(new IpcChannel(props, new BinaryClientFormatterSinkProvider(), server), false);

            IWAFServices services = (IWAFServices)Activator.GetObject(typeof(IWAFServices), "ipc://WsAppClient3_" + appId + "/WAFServices");
            member = services.AddEventHelper(appId, new RemotingEventHelper(), processId);
            productionId = appId;
            IsExited = false;
            Thread watch = new Thread(delegate()
            {
                try
                {
                    while (true)
                    {
                        Thread.Sleep(500);
                        ((IComObjectAlive)services).IsAlive();
                    }
                }
                catch (Exception)
                {
                    IsExited = true;
                }
            });
            watch.IsBackground = true;
            watch.Start();
            return services;
        }

        /// <summary>
        /// The member signed in to the helper, or null when none is.
        /// </summary>
        public static WAFMemberInfo MemberInfo
        {
            get { return member.HasLogon ? new WAFMemberInfo(member) : null; }
        }

        /// <summary>
        /// The member's licences of the product (none when no member is signed in).
        /// </summary>
        public static WAFLicenseInfo[] LicenseInfos
        {
            get
            {
                List<WAFLicenseInfo> infos = new List<WAFLicenseInfo>();
                IInAppPurchaseLicenseCollection licenses = member.Licenses;
                for (int i = 0; i < licenses.Count; i++)
                {
                    IInAppPurchaseLicense license = licenses[i];
                    if (string.Equals(license.ProductionId, productionId, StringComparison.OrdinalIgnoreCase))
                    {
                        infos.Add(new WAFLicenseInfo(license));
                    }
                }
                return infos.ToArray();
            }
        }
    }
}
