using System.Drawing;
using System.Windows.Forms;
using WUL.Ctrls;

namespace Syromex.AppFramework.Foundation
{
    partial class PurchaseProcessingPage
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
            imgProcessing = new GImage();
            ((System.ComponentModel.ISupportInitialize)(imgProcessing)).BeginInit();
            SuspendLayout();
            // 
            // imgProcessing
            // 
            imgProcessing.Location = new Point(373, 218);
            imgProcessing.Name = "imgProcessing";
            imgProcessing.Size = new Size(68, 69);
            imgProcessing.SizeMode = PictureBoxSizeMode.AutoSize;
            imgProcessing.SkinName = "LoadingLarge";
            // 
            // PurchaseProcessingPage
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            GControls.Add(imgProcessing);
            Name = "PurchaseProcessingPage";
            Size = new Size(814, 504);
            ((System.ComponentModel.ISupportInitialize)(imgProcessing)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
        private GImage imgProcessing;
    }
}
