/*
 * Provides the skinned base window with a custom caption bar (title, close, settings and back
 * buttons), dragging by hit-testing, Escape-to-close, caption colour by activation state, and
 * logout and account-switch handlers. The constructor builds the controls, subscribes to member
 * status changes and may start an auto login. Dispose removes that subscription. Settings clicks
 * are passed to subclasses through the SettingClick event.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using WUL.Ctrls;
using Syromex.AppFramework.Common;
using Syromex.AppFramework.Services;
using Syromex.AppFramework.Tasks;
using WUL.Forms;

namespace Syromex.AppFramework.Foundation
{
    /// <summary>
    /// 主窗口基础类
    /// </summary>
    public class WAFMainForm : GHostForm
    {
        private const int HTCLIENT = 1;
        private const int HTCAPTION = 2;
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_CLOSE = 0xF060;

        /// <summary>
        /// Caption colour chosen for the current production; reused to dim the caption when the
        /// window is inactive.
        /// </summary>
        private Color color;
        
        /// <summary>
        /// 标记是否当主菜单点击关闭菜单
        /// </summary>
        private bool mouseClosingMainMenu;

        private System.ComponentModel.IContainer components;
        private WUL.Ctrls.GPanel panelCaption;
        private WUL.Ctrls.GButton btnClose;
        private WUL.Ctrls.GLabel lbTitle;
        protected WUL.Ctrls.GButton btnSettings;
        protected WUL.Ctrls.GButton btnBack;

        /// <summary>
        /// 构造函数
        /// </summary>
        public WAFMainForm()
        {
            // Any failure during setup is only logged, so the form can exist with a partly
            // initialized caption.
            try
            {
                InitializeComponent();
                lbTitle.Text = Text;
                ServicesCenter.MemberStatusChanged += OnMemberStatusChanged;
                if (!ServicesCenter.HasLogon && ServicesCenter.CanAutoLogin)
                {
                    // Reading Handle creates the window handle here, in the constructor, so that
                    // it can be passed to the auto login.
                    ServicesCenter.AutoLogin(Handle, null);
                }
                // The chained assignment keeps the production colour both on the panel and in the
                // field used for NCACTIVATE.
                color = panelCaption.BackColor = WAFServices.GetColor(ServicesCenter.CurrenProductionId);
             
            }
            catch (Exception er) {
                Loger.WriteLine("NewWAFMainForm Exception:" +er.ToString(),LogLevel.Error);
            
            }
        }

        protected override void OnLanguageChanged(EventArgs args)
        {
            base.OnLanguageChanged(args);
            btnSettings.ToolTip = Languages.INF_Setting;
        }

        protected override void WndProc(ref Message m)
        {
            // The base runs first, so the hit-test result below can be read and then overridden.
            base.WndProc(ref m);
            switch (m.Msg)
            {
                case 132: // WM_NCHITTEST
                    // Handles a client hit (outside design mode) or a caption hit. An empty or
                    // non-pressable spot with X > 40, X < width − 65 and Y < 48 becomes HTCAPTION,
                    // so it drags the window; with width 836 that band is X 41..770. Anything else
                    // becomes HTCLIENT.
                    if ((!DesignMode && (int)m.Result == HTCLIENT) || (int)m.Result == HTCAPTION)
                    {
                        // LParam holds screen coordinates; they are converted to client
                        // coordinates before the tests.
                        Point point = new Point((int)m.LParam);
                        point = PointToClient(point);
                        GControl control = GetControlAtPoint(point);
                        if (control == null || control.Pressable == false)
                        {
                            if (point.X > 40)
                            {
                                if (point.X < ClientSize.Width - 65 && point.Y < 48)
                                {
                                    m.Result = (IntPtr)HTCAPTION;
                                    return;
                                }
                            }
                        }
                        m.Result = (IntPtr)HTCLIENT;
                        return;
                    }
                    break;
                case 134://NCACTIVATE
                    // Active windows use the full colour, and inactive ones the same colour at
                    // alpha 190.
                    panelCaption.BackColor = NCActive ? color : Color.FromArgb(190, color);
                    break;
            }
        }

        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            // Only Ctrl and Alt are excluded, so Shift+Escape also closes the form.
            if ((e.KeyData & (Keys.Control | Keys.Alt)) == 0)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Keeps the caption label in step with Text; the constructor sets it once as well.
            lbTitle.Text = Text;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // WM_SYSCOMMAND/SC_CLOSE closes the form through the system close path, once.
            Win32NativeMethods.SendMessage(
                new HandleRef(this, Handle), WM_SYSCOMMAND,
                SC_CLOSE, 0);
        }

        private void OnMemberStatusChanged(object sender, AsyncTaskCompletedEventArgs e)
        {
            if (!IsDisposed && !Disposing)
            {
                SafeInvoke(new AsyncTaskCompletedEventHandler(OnSafeMemberStatusChanged), sender, e);
            }
        }

        private void OnSafeMemberStatusChanged(object sender, AsyncTaskCompletedEventArgs e)
        {
            // Failed status changes are only logged; successful ones cause no action here.
            if (e.Status != TaskCompletedStatus.Success)
            {
                Loger.WriteLine(string.Format("ErrorCode:{0}, ErrorText:{1}", e.ErrorCode, e.ErrorText), LogLevel.Error);
            }
        }

        /// <summary>
        /// 是否显示设置按钮
        /// </summary>
        protected bool IsShowSettings {
            set {
                // Write-only; it toggles the settings button's visibility.
                btnSettings.VisibleCore = value;
            }
        }

        private void tsSwitchAccounts_Click(object sender, EventArgs e)
        {
            LoginForm.ShowLoginDialog(this, LoginFormPage.Login, string.Empty, false);
        }

        private void tsLogout_Click(object sender, EventArgs e)
        {
            // Asks for confirmation only when the current member holds at least one license;
            // cancelling keeps the member logged in.
            if (ServicesCenter.CurrentMember != null && ServicesCenter.CurrentMember.Licenses != null)
            {
                if(ServicesCenter.CurrentMember.Licenses.Count > 0)
                {
                    var result = SkinMessageBox.Show(this, Languages.LogoutConfirm, Languages.INF_Information, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result != DialogResult.OK)
                    {
                        return;
                    }
                }
            }

            IMember member = ServicesCenter.CurrentMember;
            if (member != null)
            {
                member.Logout(null);
            }
        }

        /// <summary>
        /// 设置菜单项按下
        /// </summary>
        private void btnSettings_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// 设置菜单项弹出
        /// </summary>
        private void btnSettings_MouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// 是否为了关闭菜单而点击主菜单
        /// </summary>
        private void OnMainContextMenuClosed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // True only when the menu closed because of an application click that landed inside
            // the settings button.
            mouseClosingMainMenu = e.CloseReason == ToolStripDropDownCloseReason.AppClicked && btnSettings.ClientRectangle.Contains(btnSettings.PointToClient(MousePosition));
        }

        public event EventHandler SettingClick;
        
        private void btnSettings_Click(object sender, EventArgs e)
        {
            // Forwards the click with the button as sender; if nothing is subscribed, nothing
            // happens.
            if (SettingClick != null)
            {
                SettingClick(sender, e);
            }
        }

        #region Dispose方法
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            // Unsubscribed after the base dispose, so no member-status callback stays attached to
            // a disposed form.
            ServicesCenter.MemberStatusChanged -= OnMemberStatusChanged;
        }
        #endregion

        #region 初始化代码
        private void InitializeComponent()
        {
            this.panelCaption = new WUL.Ctrls.GPanel();
            this.btnClose = new WUL.Ctrls.GButton();
            this.lbTitle = new WUL.Ctrls.GLabel();
            this.btnSettings = new WUL.Ctrls.GButton();
            this.btnBack = new WUL.Ctrls.GButton();
            this.panelCaption.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCaption
            // 
            this.panelCaption.BackColor = System.Drawing.Color.FromArgb(83, 83, 83);
            this.panelCaption.GControls.Add(this.btnClose);
            this.panelCaption.GControls.Add(this.lbTitle);
            this.panelCaption.GControls.Add(this.btnSettings);
            this.panelCaption.GControls.Add(this.btnBack);
            this.panelCaption.Location = new System.Drawing.Point(11, 15);
            this.panelCaption.Name = "panelCaption";
            this.panelCaption.Size = new System.Drawing.Size(814, 33);
            // 
            // btnClose
            // 
            this.btnClose.BackgroundSkin = "";
            this.btnClose.GlyphSkin = "NSkinForm(6)";
            this.btnClose.Location = new System.Drawing.Point(788, 7);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(18, 19);
            this.btnClose.TabIndex = 1;
            this.btnClose.TabStop = false;
            this.btnClose.UseSysBackground = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbTitle.ForeColor = System.Drawing.Color.White;
            this.lbTitle.Location = new System.Drawing.Point(403, 8);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(0, 17);
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnSettings
            // 
            this.btnSettings.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnSettings.AutoSize = true;
            this.btnSettings.BackgroundSkin = "";
            this.btnSettings.GlyphSkin = "ButtonSettings";
            this.btnSettings.Location = new System.Drawing.Point(764, 7);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(18, 19);
            this.btnSettings.ToolTip = "Setting";
            this.btnSettings.UseSysBackground = false;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            this.btnSettings.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSettings_MouseDown);
            this.btnSettings.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSettings_MouseUp);
            // 
            // btnBack
            // 
            this.btnBack.AutoSize = true;
            this.btnBack.BackgroundSkin = "";
            this.btnBack.GlyphSkin = "ButtonBack";
            this.btnBack.Location = new System.Drawing.Point(13, 7);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(18, 19);
            this.btnBack.TabIndex = 2;
            this.btnBack.UseSysBackground = false;
            this.btnBack.Visible = false;
            // 
            // WAFMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(836, 563);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.FullSkin = true;
            this.GControls.Add(this.panelCaption);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewWAFMainForm";
            this.ShowInTaskbar = false;
            this.SkinName = "NSkinForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "NewWAFMainForm";
            this.panelCaption.ResumeLayout(false);
            this.panelCaption.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
