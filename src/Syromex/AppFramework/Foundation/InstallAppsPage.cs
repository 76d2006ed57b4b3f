/*
 * Drives the install screen for one production. On load it fills in the title and description,
 * checks the current state and starts the install on the embedded progress bar. Completion, cancel
 * and the production's own Install and Remove events all lead back to CheckProductionStatus, which
 * looks the production up again by id and shows Run if it is installed or Close if it is not.
 * After an install that leaves the production uninstalled, an Install button offers a retry. The
 * hooks made in the constructor are removed when the page is disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using WUL.Ctrls;
using Syromex.AppFramework.Foundation;
using Syromex.AppFramework.Services;
using Syromex.AppFramework.Tasks;
using ItemPanel=WUL.Ctrls.ButtonPanel.ItemPanel;

namespace Syromex.AppFramework.Foundation
{
    [ToolboxItem(true)]
    public partial class InstallAppsPage : GUserControl
    {
        private System.ComponentModel.IContainer components;
        private WUL.Ctrls.GLabel lbTitle;
        private WUL.Ctrls.GLabel lbProdDesc;
        /// <summary>
        /// btnClose, btnRun and btnInstall all sit at (332, 415), so each status method shows one
        /// of them and hides the other two.
        /// </summary>
        private WUL.Ctrls.GButton btnClose;
        private InstallAppProgressBar installProgressBarControl;
        private WUL.Ctrls.GButton btnRun;
        private WUL.Ctrls.GLabel lbSuccessDesc;
        private WUL.Ctrls.GLabel lbFailDesc;
        private WUL.Ctrls.GButton btnInstall;
        /// <summary>
        /// Kept so CheckProductionStatus can fetch the production again from ServicesCenter.
        /// </summary>
        private string pid;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lbTitle = new WUL.Ctrls.GLabel();
            this.lbProdDesc = new WUL.Ctrls.GLabel();
            this.btnClose = new WUL.Ctrls.GButton();
            this.btnRun = new WUL.Ctrls.GButton();
            this.lbSuccessDesc = new WUL.Ctrls.GLabel();
            this.lbFailDesc = new WUL.Ctrls.GLabel();
            this.installProgressBarControl = new InstallAppProgressBar();
            this.btnInstall = new WUL.Ctrls.GButton();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69)))));
            this.lbTitle.Location = new System.Drawing.Point(333, 199);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(149, 22);
            this.lbTitle.TabIndex = 3;
            this.lbTitle.Text = "Install TunesGo...";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbProdDesc
            // 
            this.lbProdDesc.AutoEllipsis = true;
            this.lbProdDesc.AutoHeight = true;
            this.lbProdDesc.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbProdDesc.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69)))));
            this.lbProdDesc.Location = new System.Drawing.Point(0, 228);
            this.lbProdDesc.Name = "lbProdDesc";
            this.lbProdDesc.Size = new System.Drawing.Size(814, 14);
            this.lbProdDesc.TabIndex = 4;
            this.lbProdDesc.Text = "Transfer contacts,SMS,calendar,call logs,photos,music,video from phone to phone.";
            this.lbProdDesc.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnClose
            // 
            this.btnClose.BackgroundSkin = "ButtonBigWhite";
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69)))));
            this.btnClose.Location = new System.Drawing.Point(332, 415);
            this.btnClose.MinimumSize = new System.Drawing.Size(150, 33);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(150, 33);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //
            // btnRun
            //
            this.btnRun.BackgroundSkin = "ButtonBigBlue";
            this.btnRun.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnRun.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69)))));
            this.btnRun.Location = new System.Drawing.Point(332, 415);
            this.btnRun.MinimumSize = new System.Drawing.Size(150, 33);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(150, 33);
            this.btnRun.TabIndex = 9;
            this.btnRun.Text = "Run";
            this.btnRun.Visible = false;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            //
            // lbSuccessDesc
            //
            this.lbSuccessDesc.AutoSize = true;
            this.lbSuccessDesc.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbSuccessDesc.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(157)))), ((int)(((byte)(223)))));
            this.lbSuccessDesc.Location = new System.Drawing.Point(345, 262);
            this.lbSuccessDesc.Name = "lbSuccessDesc";
            this.lbSuccessDesc.Size = new System.Drawing.Size(124, 14);
            this.lbSuccessDesc.Text = "Installation complete!";
            this.lbSuccessDesc.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lbSuccessDesc.Visible = false;
            // 
            // lbFailDesc
            // 
            this.lbFailDesc.AutoSize = true;
            this.lbFailDesc.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbFailDesc.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(68)))), ((int)(((byte)(59)))));
            this.lbFailDesc.Location = new System.Drawing.Point(296, 262);
            this.lbFailDesc.Name = "lbFailDesc";
            this.lbFailDesc.Size = new System.Drawing.Size(222, 14);
            this.lbFailDesc.TabIndex = 10;
            this.lbFailDesc.Text = "Installation failed, please try to reinstall.";
            this.lbFailDesc.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lbFailDesc.Visible = false;
            // 
            // installProgressBarControl
            // 
            this.installProgressBarControl.Font = new System.Drawing.Font("Tahoma", 8F);
            this.installProgressBarControl.Location = new System.Drawing.Point(153, 268);
            this.installProgressBarControl.Name = "installProgressBarControl";
            this.installProgressBarControl.Size = new System.Drawing.Size(508, 16);
            this.installProgressBarControl.TabStop = true;
            // 
            // btnInstall
            // 
            this.btnInstall.BackgroundSkin = "ButtonBigBlue";
            this.btnInstall.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnInstall.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69)))));
            this.btnInstall.Location = new System.Drawing.Point(332, 415);
            this.btnInstall.MinimumSize = new System.Drawing.Size(150, 33);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new System.Drawing.Size(150, 33);
            this.btnInstall.TabIndex = 11;
            this.btnInstall.Text = "Install";
            this.btnInstall.Visible = false;
            this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
            // 
            // InstallAppsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.GControls.Add(this.lbTitle);
            this.GControls.Add(this.lbProdDesc);
            this.GControls.Add(this.btnClose);
            this.GControls.Add(this.installProgressBarControl);
            this.GControls.Add(this.btnRun);
            this.GControls.Add(this.lbSuccessDesc);
            this.GControls.Add(this.lbFailDesc);
            this.GControls.Add(this.btnInstall);
            this.Name = "InstallAppsPage";
            this.Size = new System.Drawing.Size(814, 504);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Create a new instance of the InstallAppsPage class.
        /// </summary>
        public InstallAppsPage(IProduction production)
        {
            InitializeComponent();
            // Replaces the designer colour of the success label with the first three entries of
            // Const.LinkColor, used as red, green and blue.
            this.lbSuccessDesc.ForeColor = Color.FromArgb(Const.LinkColor[0],
                                                          Const.LinkColor[1],
                                                          Const.LinkColor[2]);

            this.pid = production.Id;
            this.production = production;
            // Install and Remove share one handler because either of them only calls for a status
            // recheck.
            this.production.Install += new EventHandler(this.OnProductionChange);
            this.production.Remove += new EventHandler(this.OnProductionChange);
            installProgressBarControl.Cancel += new EventHandler(installProgressBarControl_Cancel);
            installProgressBarControl.Completed += new AsyncTaskCompletedEventHandler(OnInstallCompleted);
            Disposed += new EventHandler(InstallAppsPage_Disposed);
        }
        
        /// <summary>
        /// Unhooks the progress bar and production events.
        /// </summary>
        void InstallAppsPage_Disposed(object sender, EventArgs e)
        {
            installProgressBarControl.Cancel -= installProgressBarControl_Cancel;
            installProgressBarControl.Completed -= OnInstallCompleted;
            // Removing a newly built delegate works because delegates with the same target and
            // method compare equal.
            production.Install -= new EventHandler(this.OnProductionChange);
            production.Remove -= new EventHandler(this.OnProductionChange);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            BindData();
        }

        private void BindData()
        {
            if (production != null)
            {
                lbTitle.Text = Languages.INF_INSTALL + " " + production.Name + "...";
                lbProdDesc.Text = production.Description;
                CheckProductionStatus();
                // The install is started through SafeBeginInvoke only after the title, description
                // and button state have been set.
                this.SafeBeginInvoke(new MethodInvoker(StartInstall));
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Stops any running install on the progress bar before the base close handling.
            installProgressBarControl.CancelInstall();
            base.OnFormClosed(e);
        }

        public bool IsInstalling
        {
            get { return installProgressBarControl.IsInstalling; }
        }

        #region 当production有变化时的处理

        private void OnProductionChange(object sender, EventArgs e)
        {
            SafeBeginInvoke(new EventHandler(this.OnSafeProductionChange), sender, e); 
        }

        private void OnSafeProductionChange(object sender, EventArgs e)
        {
            // While the progress bar is shown, the status check is left to the completion and
            // cancel paths, which hide the bar first.
            if (!installProgressBarControl.Visible)
            {
                CheckProductionStatus(); 
            }
        } 

        #endregion

        #region “取消安装”按钮
        private void installProgressBarControl_Cancel(object sender, EventArgs e)
        {
            // A cancel gets the same cleanup as a completion but skips the Install-button retry
            // logic in OnSafeInstallCompleted.
            AsyncTaskCompleted();
        }

        #endregion
        
        /// <summary>
        /// 安装/卸载状态变化时检查值
        /// </summary>
        private void CheckProductionStatus()
        {
            // Replaces the production field with the object ServicesCenter returns for pid, so the
            // IsInstalled check and later code use that object.
            production = ServicesCenter.GetProduction(pid);
            if(production.IsInstalled)
            {
                btnRun.Show();
                btnClose.Hide();
                btnInstall.Hide();
                // Example: after a successful install, AsyncTaskCompleted hides the bar first, so
                // an IsInstalled of true here shows both the Run button and the success label.
                if(!installProgressBarControl.Visible)
                {
                    lbSuccessDesc.Visible = true;
                    lbFailDesc.Visible = false;
                }
            }
            else
            {
                btnRun.Hide();
                btnClose.Show();
                btnInstall.Hide();
                if(!installProgressBarControl.Visible)
                {
                    lbSuccessDesc.Visible = false;
                    lbFailDesc.Visible = true;
                }
            }
        }

        /// <summary>
        /// 开始安装
        /// </summary>
        private void StartInstall()
        {
            // Clears the earlier failure state, so a retry from btnInstall starts with only Close
            // showing.
            lbFailDesc.Hide();
            btnRun.Hide();
            btnClose.Show();
            btnInstall.Hide();
            installProgressBarControl.StartInstall(production);
        }

        #region 安装完成后更改UI信息
        /// <summary>
        /// 安装完成后改变UI
        /// </summary>
        private void OnInstallCompleted(object sender, AsyncTaskCompletedEventArgs e)
        {
            // Routed through SafeInvoke before any controls are touched, just as the production
            // events go through SafeBeginInvoke.
            SafeInvoke (new AsyncTaskCompletedEventHandler (this.OnSafeInstallCompleted), sender, e);
        }

        private void OnSafeInstallCompleted(object sender, AsyncTaskCompletedEventArgs e)
        {
            AsyncTaskCompleted();
            // In both branches, a production that is still not installed has its Close button
            // swapped for Install so the user can retry; only failures are traced, with the error
            // code, text and production id.
            if (e.Status != TaskCompletedStatus.Success)
            {
                //若安装不成功，安装按钮还原默认状态
                if (!production.IsInstalled)
                {
                    btnClose.Hide();
                    btnInstall.Show();
                }
                System.Diagnostics.Trace.TraceError("InstallAppsPage.OnSafeInstallCompleted - ErrorCode:{0}, ErrorText:{1}, Production:{2}", e.ErrorCode, e.ErrorText, production.Id);
            }
            else
            {
                // After a success that left the production installed, CheckProductionStatus has
                // already shown Run, so nothing more is needed.
                if (production.IsInstalled)
                    return;
                else
                {
                    btnClose.Hide();
                    btnInstall.Show();
                } 
            }
        }

        private void AsyncTaskCompleted()
        {
            // The order matters: the bar is hidden before the status check, because
            // CheckProductionStatus only updates the result labels while the bar is hidden.
            installProgressBarControl.Hide();
            production.Refresh();
            CheckProductionStatus();
        }
        #endregion

        #region 关闭按钮

        private void btnClose_Click(object sender, EventArgs e)
        {
            // FindForm returns null when the page is not on a form, so the page must be hosted in
            // one.
            FindForm().Close();
        } 

        #endregion

        #region “开始运行”按钮

        private void btnRun_Click(object sender, EventArgs e)
        {
            // Launches the production with IntPtr.Zero as the argument, then closes the hosting
            // form.
            production.Execute(IntPtr.Zero);
            FindForm().Close();
        } 
        #endregion

        #region "安装"按钮
        private void btnInstall_Click(object sender, EventArgs e)
        { 
            StartInstall();
        }

        #endregion
    }
}
