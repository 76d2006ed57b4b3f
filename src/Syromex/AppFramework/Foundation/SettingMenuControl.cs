/*
 * Small popup menu whose single button hides the menu and raises ProxySettingClick. LoginForm
 * toggles the menu and opens the proxy settings page from that event.
 */
using System.Windows.Forms;
using WUL.Ctrls;
using WUL.Localization;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Policy;

namespace Syromex.AppFramework.Foundation
{
    [ToolboxItem(true)]
    public class SettingMenuControl : GUserControl
    {
        public event EventHandler ProxySettingClick;
        public SettingMenuControl()
        {
            InitializeComponent();
            // The designer's fixed English text is replaced by the localized string after
            // InitializeComponent.
            this.btnLoginConfig.Text = Languages.INF_NetworkSetting;
        }

        private void btnLoginConfig_Click(object sender, EventArgs e)
        {
            // Hides itself before raising, so the menu is gone when the handler opens another
            // window. The sender is the PageSwitchIndex value, not this control.
            this.Hide();
            EventHandler handler = this.ProxySettingClick;
            if (handler != null)
                handler(PageSwitchIndex.PAGE_PROXYSETTING, e);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private WUL.Ctrls.GButton btnLoginConfig;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnLoginConfig = new WUL.Ctrls.GButton();
            this.SuspendLayout();
            // 
            // btnLoginConfig
            // 
            this.btnLoginConfig.BackgroundSkin = "ContextMenuButton";
            this.btnLoginConfig.Font = new System.Drawing.Font("Tahoma", 9F);
            this.btnLoginConfig.Location = new System.Drawing.Point(7, 17);
            this.btnLoginConfig.Name = "btnLoginConfig";
            this.btnLoginConfig.Size = new System.Drawing.Size(136, 23);
            this.btnLoginConfig.TabIndex = 4;
            this.btnLoginConfig.Text = "Network Setting";
            this.btnLoginConfig.Click += new System.EventHandler(this.btnLoginConfig_Click);
            // 
            // SettingMenuControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundSkin = "SettingMenuControl";
            this.GControls.Add(this.btnLoginConfig);
            this.Name = "SettingMenuControl";
            this.Size = new System.Drawing.Size(150, 50);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
