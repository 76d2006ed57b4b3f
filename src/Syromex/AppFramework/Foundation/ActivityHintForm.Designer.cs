using System.Drawing;
using System.Windows.Forms;
using WUL.Ctrls;

namespace Syromex.AppFramework.Foundation
{
    partial class ActivityHintForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            webBrowser = new GWebBrowser();
            closeTimer = new System.Windows.Forms.Timer(components);
            SuspendLayout();
            // 
            // webBrowser
            // 
            webBrowser.AllowWebBrowserDrop = false;
            webBrowser.Dock = DockStyle.Fill;
            webBrowser.IsWebBrowserContextMenuEnabled = false;
            webBrowser.Location = new Point(0, 0);
            webBrowser.Name = "webBrowser";
            webBrowser.ScriptErrorsSuppressed = true;
            webBrowser.ScrollBarsEnabled = false;
            webBrowser.Size = new Size(300, 200);
            webBrowser.TabIndex = 1;
            webBrowser.TabStop = true;
            // 
            // closeTimer
            // 
            closeTimer.Interval = 10000;
            closeTimer.Tick += new System.EventHandler(closeTimer_Tick);
            // 
            // ActivityHintForm
            // 
            AppearTransition.AnimateType = WUL.Forms.WindowAnimateType.None;
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(300, 200);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            GControls.Add(webBrowser);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ActivityHintForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            SkinName = "WebForm";
            StartPosition = FormStartPosition.Manual;
            Text = "Syromex";
            TopMost = true;
            ResumeLayout(false);
        }

        #endregion

        private GWebBrowser webBrowser;
        private System.Windows.Forms.Timer closeTimer;
    }
}
