/*
 * Window that hosts the app install page and refuses to close while an install runs. The
 * constructor creates the page through the lazy InstallPage property, which adds it to
 * pageControl, and a finished close raises InstallAppsClose for listeners.
 */
using System;
using System.Windows.Forms;
using Syromex.AppFramework.Services;
using WUL.Ctrls;
using Syromex.AppFramework.Tasks;
using System.ComponentModel;

namespace Syromex.AppFramework.Foundation
{
    public class InstallAppsForm : WAFMainForm
    {
        /// <summary>
        /// Public delegate field rather than an event; it is invoked with a null sender once the
        /// form has closed.
        /// </summary>
        public EventHandler InstallAppsClose;
        InstallAppsPage installPage;
        IProduction production;
        private System.ComponentModel.IContainer components = null;
        private WUL.Ctrls.GPageControl pageControl;

        public InstallAppsForm(IProduction production)
        {
            // Stored before InitializeComponent and InstallPage, because the page is built from
            // it.
            this.production = production;

            InitializeComponent();

            IsShowSettings = false;
            // Must follow InitializeComponent, since the getter adds the new page to pageControl.
            this.pageControl.ActivePage = this.InstallPage;
            this.ShowInTaskbar = true;
            this.TopMost = true;
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Base handling runs first; after any WM_ENABLE the form is then passed to
            // IWin32WindowHelper.Enabled.
            base.WndProc(ref m);

            if (m.Msg == (int)WUL.Forms.Win32NativeMethods.WindowsMessages.WM_ENABLE)
            {
                IWin32WindowHelper.Enabled(this);
            }
        }

        #region UI Control

        InstallAppsPage InstallPage
        {
            get
            {
                if (installPage == null)
                {
                    installPage = new InstallAppsPage(production);
                    installPage.Visible = false;
                    pageControl.Pages.Add(installPage);
                }
                return installPage;
            }
        }

        private void InstallAppsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Read into a local once, so the null check and the call see the same delegate.
            EventHandler close = InstallAppsClose;
            if (close != null)
            {
                close(null, EventArgs.Empty);
            }
        }

        private void InstallAppsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close caused by the owner closing is always refused; any other close is refused
            // while IsInstalling is true.
            if (e.CloseReason == CloseReason.FormOwnerClosing)
            {
                e.Cancel = true;
                return;
            }
            e.Cancel = InstallPage.IsInstalling;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pageControl = new WUL.Ctrls.GPageControl();
            ((System.ComponentModel.ISupportInitialize)(this.pageControl)).BeginInit();
            this.SuspendLayout();
            // 
            // pageControl
            // 
            this.pageControl.Location = new System.Drawing.Point(11, 47);
            this.pageControl.Margin = new System.Windows.Forms.Padding(0);
            this.pageControl.Name = "pageControl";
            this.pageControl.Size = new System.Drawing.Size(814, 504);
            this.pageControl.TabStop = true;
            // 
            // InstallAppsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(836, 563);
            this.GControls.Add(this.pageControl);
            this.Name = "InstallAppsForm";
            this.Padding = new System.Windows.Forms.Padding(0, 47, 0, 0);
            this.Text = "Install App";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InstallAppsForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.InstallAppsForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pageControl)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
