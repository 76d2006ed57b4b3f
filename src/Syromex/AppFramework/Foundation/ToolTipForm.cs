/*
 * A skinned tool window that shows one text label as a tooltip without taking focus. The
 * constructor sets the text and forces the window handle to exist. It then sizes the form to fit
 * the label wrapped at 250 pixels and picks a skin for the arrow direction. Setting Content
 * re-sizes the window the same way.
 */
using System.Drawing;
using System.Windows.Forms;
using WUL.Ctrls;

namespace Syromex.AppFramework.Foundation
{
    public class ToolTipForm : GHostForm
    {
        public enum ToolTipDirection
        {
            DirectLeft,
            DirectRight,
            DirectTop,
            DirectBottom
        }
        private System.ComponentModel.IContainer components = null;
        private WUL.Ctrls.GLabel lbContent;

        public ToolTipForm(string content, ToolTipDirection direction)
        {
            InitializeComponent();

            lbContent.Text = content;
            #pragma warning disable 0219
            // Reading Handle forces the native window to be created before sizing; the variable
            // itself is unused, hence the suppressed warning.
            var force_create_handle = this.Handle;
            #pragma warning restore 0219
            // The label's preferred size for a 250-pixel width is converted to a full window size
            // that includes the frame.
            Size = SizeFromClientSize(lbContent.GetPreferredSize(new Size(250, 0)));

            // A direction outside these four cases leaves SkinName unchanged.
            switch (direction)
            {
                case ToolTipDirection.DirectRight:
                    SkinName = "ToolTipRightForm";
                    break;
                case ToolTipDirection.DirectLeft:
                    SkinName = "ToolTipForm";
                    break;
                case ToolTipDirection.DirectTop:
                    SkinName = "ToolTipTopForm";
                    break;
                case ToolTipDirection.DirectBottom:
                    SkinName = "ToolTipBottomForm";
                    break;
            }

        }

        /// <summary>
        /// Write-only: sets the text and recomputes the size with the same 250-pixel width as the
        /// constructor.
        /// </summary>
        internal string Content
        {
            set
            {
                this.lbContent.Text = value;
                Size = SizeFromClientSize(lbContent.GetPreferredSize(new Size(250, 0)));
            }
        }

        protected override bool ShowWithoutActivation
        {
            get
            {
                return true;
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // 显示时不激活窗口
                CreateParams cp = base.CreateParams;
                // Adds the extended window style WS_EX_NOACTIVATE, so the window is not activated
                // by clicks either, alongside ShowWithoutActivation.
                cp.ExStyle |= 0x08000000;
                return cp;
            }
        }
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
            lbContent = new WUL.Ctrls.GLabel();
            SuspendLayout();
            // 
            // lbContent
            // 
            lbContent.Dock = DockStyle.Fill;
            lbContent.Font = new Font("Tahoma", 8F);
            lbContent.Location = new Point(0, 0);
            lbContent.Name = "lbContent";
            lbContent.Size = new Size(215, 79);
            lbContent.Text = "content";
            // 
            // ToolTipForm
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(215, 79);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            FullSkin = true;
            GControls.Add(lbContent);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ToolTipForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ResumeLayout(false);

        }

        #endregion

    }
}
