/*
 * Lets the user edit the proxy and login-server connection settings held on the shared
 * SystemAttributeUtils.Instance, then apply them. On Load the text boxes and the two type lists
 * are filled from that instance. The selected indexes then decide, through the Enable/Disable
 * helpers, which group of controls can be edited, and the TextChanged handlers repeat that choice
 * whenever a list changes. The two groups lock each other: an HTTP proxy disables the server type
 * list, and an HTTP server type disables the proxy type list. Confirm validates, writes every
 * value back, saves, applies the global proxy and closes the host form. Test runs a ProxyTestTask
 * and reports its outcome in a message box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net;

using WUL.Ctrls;
using Syromex.AppFramework.Tasks;
using Syromex.AppFramework.Common;
using Syromex.AppFramework.Services;

namespace Syromex.AppFramework.Foundation
{
    [ToolboxItem(true)]
    public partial class ProxySettingPage : GUserControl
    {
        #region PageIndex_Handler
        public event EventHandler PageIndex_Switch;
        #endregion PageIndex_Handler

        /// <summary>
        /// Labels and button captions are replaced with texts from Languages, so the English texts
        /// set in InitializeComponent show only until this runs. InitializeComponent must come
        /// first because the controls are null before it.
        /// </summary>
        public ProxySettingPage()
        {
            InitializeComponent();
            this.labNetConfig.Text = Languages.INF_NetworkSetting;
            this.labNetTypes.Text = Languages.INF_Type + ":";
            this.labServer.Text = Languages.INF_Address + ":";
            this.labPort.Text = Languages.INF_Port + ":";
            this.labUsername.Text = Languages.INF_Username + ":";
            this.labPassword.Text = Languages.INF_Password + ":";
            this.labDomain.Text = Languages.INF_Domain + ":";
            this.labLoginServer.Text = Languages.INF_logInServer;
            this.labServertype.Text = Languages.INF_Type + ":";
            this.labServerAddr.Text = Languages.INF_Address + ":";
            this.labServerPort.Text = Languages.INF_Port + ":";
            this.btnTest.Text = Languages.INF_Test;
            this.btnConfirm.Text = Languages.INF_Confirm;
            this.btnCancel.Text = Languages.INF_Cancel;
        }

        #region 页面事件

        private void ProxySettingPage_Load(object sender, EventArgs e)
        {
            this.tbServer.Text = Syromex.AppFramework.Common.SystemAttributeUtils.Instance.ProxyServer;
            // A stored port of 0 means none and is shown as an empty box, e.g. 0 gives "" and 8080
            // gives "8080".
            this.tbPort.Text = Syromex.AppFramework.Common.SystemAttributeUtils.Instance.ProxyPort == 0
                               ? string.Empty
                               : Convert.ToString(Syromex.AppFramework.Common.SystemAttributeUtils.Instance.ProxyPort);
            this.tbUsername.Text = Syromex.AppFramework.Common.SystemAttributeUtils.Instance.UserName;
            this.tbPassword.Text = Syromex.AppFramework.Common.SystemAttributeUtils.Instance.Password;
            this.tbDomain.Text = Syromex.AppFramework.Common.SystemAttributeUtils.Instance.Domain;
            // Items must be added before SelectedIndex is set, and their order fixes what the
            // stored ProxyType means: 0 no proxy, 1 HTTP proxy, 2 browser setting.
            this.cbbNetType.Items.AddRange(new string[]
                                               {Languages.INF_NoProxy, Languages.INF_HttpProxy, Languages.INF_UseBrowserToSet});
            this.cbbNetType.SelectedIndex = Syromex.AppFramework.Common.SystemAttributeUtils.Instance.ProxyType;
            // Only index 1 unlocks the proxy fields, while 0 and 2 leave them grey.
            // DisableControls reads this same index to decide whether the server type list is
            // usable, so SelectedIndex must already be set before the call.
            if (this.cbbNetType.SelectedIndex != 1) // Http类型
            {
                this.DisableControls();
            }
            else
            {
                this.EnableControls();
            }

            this.tbServerAddr.Text = Syromex.AppFramework.Common.SystemAttributeUtils.Instance.ServerAddr;
            this.tbServerPort.Text = Syromex.AppFramework.Common.SystemAttributeUtils.Instance.ServerPort == 0
                                     ? string.Empty
                                     : Convert.ToString(Syromex.AppFramework.Common.SystemAttributeUtils.Instance.ServerPort);
            // As with the proxy list, the item order fixes the stored ServerType: 0 no advanced
            // option, 1 HTTP type. This block runs after the proxy block, so its
            // Enable/DisableServerControls call has the last word on whether cbbNetType is
            // enabled.
            this.cbbServerType.Items.AddRange(new string[] { Languages.INF_NoAdvancedOption, Languages.INF_HttpType });
            this.cbbServerType.SelectedIndex = Syromex.AppFramework.Common.SystemAttributeUtils.Instance.ServerType;
            if (this.cbbServerType.SelectedIndex == 0)
            {
                this.DisableServerControls();
            }
            else
            {
                this.EnableServerControls();
            }
        }
        

        /// <summary>
        /// Greys the server address and port, switches the server image skin, and turns the proxy
        /// type list back on, so with server type 0 the user can pick a proxy type again.
        /// </summary>
        private void DisableServerControls()
        {
            this.ImgServer.SkinName = "ImgServer";
            this.labLoginServer.ForeColor = Color.Gray;
            this.labServerAddr.ForeColor = Color.Gray;
            this.labServerPort.ForeColor = Color.Gray;
            this.tbServerAddr.Enabled = false;
            this.tbServerPort.Enabled = false;
            this.tbServerAddr.ForeColor = Color.Gray;
            this.tbServerPort.ForeColor = Color.Gray;
            
            this.cbbNetType.Enabled = true;
            this.cbbNetType.ForeColor = Color.FromArgb(69, 69, 69);
            this.labNetTypes.ForeColor = Color.FromArgb(69, 69, 69);
        }

        /// <summary>
        /// Mirror of DisableServerControls: it unlocks the server address and port and locks the
        /// proxy type list, so an HTTP server type and a proxy type change are never editable
        /// together.
        /// </summary>
        private void EnableServerControls()
        {
            this.ImgServer.SkinName = "ImgServer1";
            this.labLoginServer.ForeColor = Color.FromArgb(69, 69, 69);
            this.labServerAddr.ForeColor = Color.FromArgb(69, 69, 69);
            this.labServerPort.ForeColor = Color.FromArgb(69, 69, 69);
            this.tbServerAddr.Enabled = true;
            this.tbServerPort.Enabled = true;
            this.tbServerAddr.ForeColor = Color.FromArgb(69, 69, 69);
            this.tbServerPort.ForeColor = Color.FromArgb(69, 69, 69);

            this.cbbNetType.Enabled = false;
            this.cbbNetType.ForeColor = Color.Gray;
            this.labNetTypes.ForeColor = Color.Gray;
        }


        /// <summary>
        /// Greys all proxy fields and the Test button. The server type list is enabled only for no
        /// proxy (index 0); for the browser setting (index 2) it stays locked, e.g. switching from
        /// 1 to 2 keeps the server list grey, while switching from 1 to 0 frees it.
        /// </summary>
        private void DisableControls()
        {
            this.tbServer.Enabled = false;
            this.tbPort.Enabled = false;
            this.tbUsername.Enabled = false;
            this.tbPassword.Enabled = false;
            this.tbDomain.Enabled = false;
            this.btnTest.Enabled = false;
            this.tbServer.ForeColor = Color.Gray;
            this.tbPort.ForeColor = Color.Gray;
            this.tbUsername.ForeColor = Color.Gray;
            this.tbPassword.ForeColor = Color.Gray;
            this.tbDomain.ForeColor = Color.Gray;
            this.labNetConfig.ForeColor = Color.Gray;
            this.labServer.ForeColor = Color.Gray;
            this.labPort.ForeColor = Color.Gray;
            this.labUsername.ForeColor = Color.Gray;
            this.labPassword.ForeColor = Color.Gray;
            this.labDomain.ForeColor = Color.Gray;
            this.imgNet.SkinName = "ImgNetConfig";
            if (this.cbbNetType.SelectedIndex == 0)
            {
                this.cbbServerType.Enabled = true;
                this.cbbServerType.ForeColor = Color.FromArgb(69, 69, 69);
                this.labServertype.ForeColor = Color.FromArgb(69, 69, 69);
            }
            else
            {
                this.cbbServerType.Enabled = false;
                this.cbbServerType.ForeColor = Color.Gray;
                this.labServertype.ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// Unlocks the proxy fields and the Test button and locks the server type list, because an
        /// HTTP proxy (index 1) excludes the server type choice. It leaves the server address and
        /// port boxes as they are.
        /// </summary>
        private void EnableControls()
        {
            this.imgNet.SkinName = "ImgNetConfig1";
            this.tbServer.Enabled = true;
            this.tbPort.Enabled = true;
            this.tbUsername.Enabled = true;
            this.tbPassword.Enabled = true;
            this.tbDomain.Enabled = true;
            this.btnTest.Enabled = true;
            this.tbServer.ForeColor = Color.FromArgb(69, 69, 69);
            this.tbPort.ForeColor = Color.FromArgb(69, 69, 69);
            this.tbUsername.ForeColor = Color.FromArgb(69, 69, 69);
            this.tbPassword.ForeColor = Color.FromArgb(69, 69, 69);
            this.tbDomain.ForeColor = Color.FromArgb(69, 69, 69);

            this.cbbServerType.Enabled = false;
            this.cbbServerType.ForeColor = Color.Gray;
            this.labLoginServer.ForeColor = Color.Gray;
            this.labServertype.ForeColor = Color.Gray;
            this.labNetConfig.ForeColor = Color.FromArgb(69, 69, 69);
            this.labServer.ForeColor = Color.FromArgb(69, 69, 69);
            this.labPort.ForeColor = Color.FromArgb(69, 69, 69);
            this.labUsername.ForeColor = Color.FromArgb(69, 69, 69);
            this.labPassword.ForeColor = Color.FromArgb(69, 69, 69);
            this.labDomain.ForeColor = Color.FromArgb(69, 69, 69);
        }

        #endregion


        private void btnConfirm_Click(object sender, EventArgs e)
        {
            #region http代理服务器
            // Proxy address and port are checked only for the HTTP proxy type. IsNullOrEmpty tests
            // the raw text, so a box holding only spaces passes that test and is judged by the
            // validator after Trim. Each failure shows the red star beside its box, moves focus
            // there and returns before anything is stored.
            if (this.cbbNetType.SelectedIndex == 1)
            {
                if (string.IsNullOrEmpty(this.tbServer.Text) || !Validator.IsValidIp(this.tbServer.Text.Trim()))
                {
                    this.lbErrorProxyAddress.Visible = true;
                    this.tbServer.Focus();
                    return;
                }
                if (string.IsNullOrEmpty(this.tbPort.Text) || !Validator.IsValidServerPort(this.tbPort.Text.Trim()))
                {
                    this.lbErrorProxyPort.Visible = true;
                    this.tbPort.Focus();
                    return;
                }
            }

            SystemAttributeUtils.Instance.ProxyType = this.cbbNetType.SelectedIndex;
            SystemAttributeUtils.Instance.ProxyServer = this.tbServer.Text.Trim();
            // An empty port is stored as 0, which the Load handler turns back into an empty box.
            // When the HTTP type is selected, the text has already passed IsValidServerPort above;
            // with another type, text that is no number is stored as 0 too.
            SystemAttributeUtils.Instance.ProxyPort = int.TryParse(this.tbPort.Text.Trim(), out int proxyPort) ? proxyPort : 0;
            SystemAttributeUtils.Instance.UserName = this.tbUsername.Text.Trim();
            SystemAttributeUtils.Instance.Password = this.tbPassword.Text.Trim();
            SystemAttributeUtils.Instance.Domain = this.tbDomain.Text.Trim();
            #endregion

            #region 与云服务器连接方式
            if (this.cbbServerType.SelectedIndex == 1)
            {
                // The server address and port are checked only when the HTTP server type (index 1)
                // is chosen. Otherwise they are saved as typed, a port that is no number as 0.
                if (string.IsNullOrEmpty(this.tbServerAddr.Text) || !Validator.IsValidIp(this.tbServerAddr.Text.Trim()))
                {
                    // A return here skips Save, the global proxy update and closing the form, even
                    // though the proxy values above are already set on the shared instance.
                    this.lbErrorSerAddr.Visible = true;
                    this.tbServerAddr.Focus();
                    return;
                }
                if (string.IsNullOrEmpty(this.tbServerPort.Text) || !Validator.IsValidServerPort(this.tbServerPort.Text.Trim()))
                {
                    this.lbErrorServerPort.Visible = true;
                    this.tbServerPort.Focus();
                    return;
                }
            }

            SystemAttributeUtils.Instance.ServerType = this.cbbServerType.SelectedIndex;
            SystemAttributeUtils.Instance.ServerAddr = this.tbServerAddr.Text.Trim();
            SystemAttributeUtils.Instance.ServerPort = int.TryParse(this.tbServerPort.Text.Trim(), out int serverPort) ? serverPort : 0;
            // Save is reached only after both groups pass their checks, and SetGlobalWebProxy is
            // called only after Save.
            SystemAttributeUtils.Instance.Save();
            #endregion

            new SupportServices().SetGlobalWebProxy();
            // The page closes the form it sits in, found through FindForm, only after the settings
            // have been saved and applied.
            LicenseStateForm form = this.FindForm() as LicenseStateForm;
            form.Close();
        }

        private void SetProxyServer()
        {
            string proxyString = string.Format("{0}:{1}", this.tbServer.Text.Trim(), this.tbPort.Text.Trim());
            WebProxy proxy = new WebProxy(proxyString);
            if (!string.IsNullOrEmpty(this.tbUsername.Text) && !string.IsNullOrEmpty(this.tbPassword.Text) && !string.IsNullOrEmpty(this.tbDomain.Text))
            {
                proxy.Credentials = new NetworkCredential(this.tbUsername.Text, this.tbPassword.Text, this.tbDomain.Text);
            }
            else if (!string.IsNullOrEmpty(this.tbUsername.Text) && !string.IsNullOrEmpty(this.tbPassword.Text) && string.IsNullOrEmpty(this.tbDomain.Text))
            {
                proxy.Credentials = new NetworkCredential(this.tbUsername.Text, this.tbPassword.Text);
            }

            WebRequest.DefaultWebProxy = proxy;
        }


        /// <summary>
        /// Cancel stores nothing and only closes the host form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            LicenseStateForm form = this.FindForm() as LicenseStateForm;
            form.Close();
        }

        /// <summary>
        /// Rechecks the proxy type on each change of the list text with the same rule as Load:
        /// index 1 enables the proxy fields, and any other index disables them.
        /// </summary>
        private void cbbNetType_TextChanged(object sender, EventArgs e)
        {
            if (this.cbbNetType.SelectedIndex != 1)
            {
                this.DisableControls();
            }
            else
            {
                this.EnableControls();
            }
        }

        /// <summary>
        /// Same rule as Load: index 0 greys the server fields, and any other index enables them.
        /// </summary>
        private void cbbServerType_TextChanged(object sender, EventArgs e)
        {
            if (this.cbbServerType.SelectedIndex == 0)
            {
                this.DisableServerControls();
            }
            else
            {
                this.EnableServerControls();
            }
        }

        /// <summary>
        /// Test uses its own checks, which cover only empty boxes and a port that is no integer;
        /// the address is not passed through Validator here. For example, "8080" gives port 8080,
        /// while "80a" shows the port star and stops.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.tbServer.Text))
            {
                this.lbErrorProxyAddress.Visible = true;
                return;
            }
            if (string.IsNullOrEmpty(this.tbPort.Text))
            {
                this.lbErrorProxyPort.Visible = true;
                return;
            }
            string server = this.tbServer.Text.Trim();
            int port;
            if (!int.TryParse(this.tbPort.Text.Trim(), out port))
            {
                this.lbErrorProxyPort.Visible = true;
                return;
            }
            string username = this.tbUsername.Text.Trim();
            string password = this.tbPassword.Text.Trim();
            string domain = this.tbDomain.Text.Trim();
            // Each click creates a new task with its own Completed subscription, and the result
            // reaches the user only through ProxyTestTask_CompletedEventHandler.
            ProxyTestTask proxyTestTask = new ProxyTestTask(server, port, username, password, domain);
            proxyTestTask.Completed += this.ProxyTestTask_CompletedEventHandler;
            proxyTestTask.Start();
        }

        /// <summary>
        /// Any status other than TaskCompletedStatus.Success, not only an outright failure, shows
        /// the failure message.
        /// </summary>
        public void ProxyTestTask_CompletedEventHandler(object sender, AsyncTaskCompletedEventArgs e)
        {
            if (e.Status == TaskCompletedStatus.Success)
            {
                SkinMessageBox.Show(Languages.INF_ConnSuccesse);
            }
            else
            {
                SkinMessageBox.Show(Languages.INF_ConnFailed);
            }
        }
    }
}
