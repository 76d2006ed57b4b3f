using System.Drawing;
using System.Windows.Forms;
using WUL.Ctrls;

namespace Syromex.AppFramework.Foundation
{
    partial class PurchaseErrorPage
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所必需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            imgResult = new GImage();
            linkErrorText = new GLabel();
            btnRetry = new GButton();
            lbIntroduce = new GSkinLabel();
            ((System.ComponentModel.ISupportInitialize)(imgResult)).BeginInit();
            SuspendLayout();
            // 
            // imgResult
            // 
            imgResult.InitialImage = null;
            imgResult.Location = new Point(373, 126);
            imgResult.Name = "imgResult";
            imgResult.Size = new Size(62, 62);
            imgResult.SizeMode = PictureBoxSizeMode.AutoSize;
            imgResult.SkinName = "ImageStatus(1)";
            // 
            // linkErrorText
            // 
            linkErrorText.Anchor = AnchorStyles.Top;
            linkErrorText.AutoHeight = true;
            linkErrorText.Font = new Font("Tahoma", 12F);
            linkErrorText.ForeColor = Color.FromArgb(69, 69, 69);
            linkErrorText.Location = new Point(66, 228);
            linkErrorText.Name = "linkErrorText";
            linkErrorText.Size = new Size(682, 19);
            linkErrorText.Text = "Error";
            linkErrorText.TextAlign = ContentAlignment.TopCenter;
            // 
            // btnRetry
            // 
            btnRetry.Anchor = AnchorStyles.Top;
            btnRetry.AutoSize = true;
            btnRetry.BackgroundSkin = "ButtonBigBlue";
            btnRetry.Font = new Font("Tahoma", 10F);
            btnRetry.Location = new Point(334, 429);
            btnRetry.MinimumSize = new Size(146, 32);
            btnRetry.Name = "btnRetry";
            btnRetry.Size = new Size(146, 32);
            btnRetry.TabIndex = 1;
            btnRetry.Text = "Retry";
            btnRetry.Click += btnRetry_Click;
            // 
            // lbIntroduce
            // 
            lbIntroduce.AutoHeight = true;
            lbIntroduce.BackgroundSkin = "ImageIntroduce";
            lbIntroduce.Font = new Font("Tahoma", 10F);
            lbIntroduce.ForeColor = Color.FromArgb(69, 69, 69);
            lbIntroduce.Location = new Point(65, 42);
            lbIntroduce.MinimumSize = new Size(685, 44);
            lbIntroduce.Name = "lbIntroduce";
            lbIntroduce.Padding = new System.Windows.Forms.Padding(18, 5, 18, 5);
            lbIntroduce.Size = new Size(685, 44);
            lbIntroduce.TabIndex = 2;
            lbIntroduce.Text = "This is a paid feature. Please purchase to use. ";
            lbIntroduce.TextAlign = ContentAlignment.MiddleLeft;
            lbIntroduce.Visible = false;
            // 
            // PurchaseErrorPage
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            GControls.Add(imgResult);
            GControls.Add(linkErrorText);
            GControls.Add(btnRetry);
            GControls.Add(lbIntroduce);
            Name = "PurchaseErrorPage";
            Size = new Size(814, 504);
            ((System.ComponentModel.ISupportInitialize)(imgResult)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private GImage imgResult;
        private GLabel linkErrorText;
        private GButton btnRetry;
        private GSkinLabel lbIntroduce;
    }
}
