using System.Drawing;
using System.Windows.Forms;
using WUL.Ctrls;

namespace Syromex.AppFramework.Foundation
{
    partial class LoginProcessingPage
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            lbLoging = new GLabel();
            imgProcessing = new GImage();
            ((System.ComponentModel.ISupportInitialize)imgProcessing).BeginInit();
            SuspendLayout();
            // 
            // lbLoging
            // 
            lbLoging.Anchor = AnchorStyles.Top;
            lbLoging.AutoSize = true;
            lbLoging.Font = new Font("Tahoma", 12F);
            lbLoging.Location = new Point(127, 214);
            lbLoging.Name = "lbLoging";
            lbLoging.Size = new Size(124, 19);
            lbLoging.TabIndex = 4;
            lbLoging.Text = "In the register...";
            lbLoging.TextAlign = ContentAlignment.TopCenter;
            // 
            // imgProcessing
            // 
            imgProcessing.Location = new Point(155, 133);
            imgProcessing.Name = "imgProcessing";
            imgProcessing.Size = new Size(68, 69);
            imgProcessing.SizeMode = PictureBoxSizeMode.AutoSize;
            imgProcessing.SkinName = "LoadingLarge";
            imgProcessing.TabIndex = 3;
            // 
            // LoginProcessingPage
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            Font = new Font("Tahoma", 8F);
            GControls.Add(imgProcessing);
            GControls.Add(lbLoging);
            Name = "LoginProcessingPage";
            Size = new Size(378, 508);
            ((System.ComponentModel.ISupportInitialize)imgProcessing).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private GLabel lbLoging;
        private GImage imgProcessing;
    }
}
