/*
 * Builds a skinned replacement for the standard message box from a message, caption, button set,
 * icon and default button. The chained parameterless constructor runs InitializeComponent first,
 * so every control exists before the main constructor relabels the buttons, assigns their dialog
 * results, picks the icon and centers a lone button. Sizing waits until OnLoad, where Initial
 * measures the message text and grows the form to fit it. OnShowWindow activates the window each
 * time it is shown.
 */
using System;
using System.Windows.Forms;
using WUL.Ctrls;
using System.Drawing;
using WUL.Forms;

namespace Syromex.AppFramework.Foundation
{
    /// <summary>
    /// message box
    /// </summary>
    internal class MessageForm : GHostForm
    {
        /// <summary>
        /// Becomes true only for MessageBoxButtons.OK, and then the constructor centers btnOK
        /// horizontally.
        /// </summary>
        bool onlyOneButton = false;
        /// <summary>
        /// Kept for OnLoad, where any value other than None makes Initial reserve room for the
        /// icon.
        /// </summary>
        MessageBoxIcon icon;

        private System.ComponentModel.IContainer components = null;
        private GButton btnOK;
        private GLabel labMessage;
        private GButton btnCancel;
        private GImage imgIcon;
        private GButton btnYes;

        /// <summary>
        /// message box
        /// </summary>
        internal MessageForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// btnOK and btnCancel are reused as the first and second choices of each button set. For
        /// YesNoCancel, btnYes is shown as the first choice and btnOK becomes the No button.
        /// </summary>
        internal MessageForm(string message, string caption,
            MessageBoxButtons buttons, MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton)
            : this()
        {
            this.icon = icon;
            labMessage.TextAlign = ContentAlignment.MiddleLeft;
            labMessage.Text = message;
            this.Text = caption;
            // btnYes is needed only for YesNoCancel, so it is hidden here and shown again only in
            // that case.
            btnYes.Visible = false;
            switch (buttons)
            {
                // Escape maps to btnCancel, whose result is changed to No, so dismissing the
                // dialog answers No.
                case MessageBoxButtons.YesNo:
                    this.CancelButton = btnCancel;
                    this.btnOK.BackgroundSkin = "ButtonBigRed";
                    this.btnOK.Focus();
                    btnOK.Text = Languages.INF_Yes;
                    btnCancel.Text = Languages.INF_No;
                    this.btnOK.DialogResult = DialogResult.Yes;
                    this.btnCancel.DialogResult = DialogResult.No;
                    this.btnCancel.Visible = true;
                    onlyOneButton = false;
                    switch (defaultButton)
                    {
                        case MessageBoxDefaultButton.Button1:
                            this.btnOK.Focus();
                            break;
                        case MessageBoxDefaultButton.Button2:
                            this.btnCancel.Focus();
                            break;
                        default:
                            break;
                    }
                    break;
                // btnOK and btnCancel keep the OK and Cancel results set in InitializeComponent.
                case MessageBoxButtons.OKCancel:
                    this.btnOK.BackgroundSkin = "ButtonBigRed";
                    this.CancelButton = btnCancel;
                    this.btnOK.Focus();
                    this.btnOK.Text = Languages.INF_Ok;
                    this.btnCancel.Text = Languages.INF_Cancel;
                    this.btnCancel.Visible = true;
                    onlyOneButton = false;
                    switch (defaultButton)
                    {
                        case MessageBoxDefaultButton.Button1:
                            this.btnOK.Focus();
                            break;
                        case MessageBoxDefaultButton.Button2:
                            this.btnCancel.Focus();
                            break;
                        default:
                            break;
                    }
                    break;
                case MessageBoxButtons.OK:
                    this.btnOK.BackgroundSkin = "ButtonBigRed";
                    this.CancelButton = btnYes;
                    this.btnOK.Focus();
                    this.btnOK.Text = Languages.INF_Ok;
                    this.btnCancel.Visible = false;
                    onlyOneButton = true;//One Button
                    // This assignment replaces the one above it, so Escape on the single-button
                    // dialog returns btnOK's OK result.
                    this.CancelButton = btnOK;
                    break;
                // onlyOneButton keeps its false initial value here, so none of the three buttons
                // is moved.
                case MessageBoxButtons.YesNoCancel:
                    this.btnYes.BackgroundSkin = "ButtonBigWhite";
                    this.CancelButton = btnCancel;
                    this.btnYes.Focus();
                    btnYes.Text = Languages.INF_Yes;
                    btnOK.Text = Languages.INF_No;
                    btnCancel.Text = Languages.INF_Cancel;
                    btnYes.Visible = true;
                    btnOK.Visible = true;
                    btnCancel.Visible = true;
                    btnYes.DialogResult = DialogResult.Yes;
                    btnOK.DialogResult = DialogResult.No;
                    btnCancel.DialogResult = DialogResult.Cancel;
                    switch (defaultButton)
                    {
                        case MessageBoxDefaultButton.Button1:
                            this.btnYes.Focus();
                            break;
                        case MessageBoxDefaultButton.Button2:
                            this.btnOK.Focus();
                            break;
                        case MessageBoxDefaultButton.Button3:
                            this.btnCancel.Focus();
                            break;
                        default:
                            break;
                    }
                    break;
                case MessageBoxButtons.RetryCancel:
                    this.btnOK.BackgroundSkin = "ButtonBigRed";
                    this.CancelButton = btnCancel;
                    this.btnOK.Focus();
                    // Only the result is changed. btnCancel keeps the Cancel result it was given
                    // in InitializeComponent.
                    this.btnOK.DialogResult = DialogResult.Retry;
                    this.btnOK.Text = Languages.INF_ReTry;
                    this.btnCancel.Text = Languages.INF_Cancel;
                    this.btnCancel.Visible = true;
                    onlyOneButton = false;
                    switch (defaultButton)
                    {
                        case MessageBoxDefaultButton.Button1:
                            this.btnOK.Focus();
                            break;
                        case MessageBoxDefaultButton.Button2:
                            this.btnCancel.Focus();
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }

            // Hand, Exclamation and Asterisk share values with Error/Stop, Warning and
            // Information, so those aliases reach the same cases. Each case tries a named skin
            // first and falls back to the matching system icon when that skin is not valid.
            switch (icon)
            {
                case MessageBoxIcon.Hand:
                    imgIcon.SkinName = "MessageIcons";
                    if (!imgIcon.IsSkinValid)
                    {
                        imgIcon.Image = System.Drawing.SystemIcons.Error.ToBitmap();
                    }
                    break;
                case MessageBoxIcon.Exclamation:
                    imgIcon.SkinName = "MessageIcons(1)";
                    if (!imgIcon.IsSkinValid)
                    {
                        imgIcon.Image = System.Drawing.SystemIcons.Exclamation.ToBitmap();
                    }
                    break;
                case MessageBoxIcon.Asterisk:
                    imgIcon.SkinName = "MessageIcons(2)";
                    if (!imgIcon.IsSkinValid)
                    {
                        imgIcon.Image = System.Drawing.SystemIcons.Information.ToBitmap();
                    }
                    break;
                case MessageBoxIcon.Question:
                    imgIcon.SkinName = "MessageIcons(3)";
                    if (!imgIcon.IsSkinValid)
                    {
                        imgIcon.Image = System.Drawing.SystemIcons.Question.ToBitmap();
                    }
                    break;
                default:
                    // Without an icon the text is centered, and Initial later reserves the label's
                    // left offset on both sides.
                    imgIcon.Visible = false;
                    labMessage.TextAlign = ContentAlignment.MiddleCenter;
                    break;
            }

            // Uses the form's outer width. With a button 70 wide on a form 490 wide, x = (490 −
            // 70) / 2 = 210.
            if (onlyOneButton)
            {
                btnOK.Location = new Point((this.Width - btnOK.Width) / 2, btnOK.Location.Y);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Sizing runs here instead of in the constructor, so the message text is measured on
            // the loaded form.
            Initial(icon != MessageBoxIcon.None);
            this.CaptionLabel.Visible = true;
        }

        private void Initial(bool iconVisible)
        {
            // Height 0 leaves the height free, so the label width bounds the measured text and a
            // long message wraps into extra height.
            Size size = labMessage.GetPreferredSize(new Size(labMessage.Width, 0));

            if (iconVisible)
            {
                // With the designer's icon at x 41 and 50 wide, text 420 wide needs 511. If that
                // exceeds the form width less 10, the client width becomes 521.
                if ((imgIcon.Left + size.Width + imgIcon.Width) > (this.Width - 10))
                {
                    this.ClientSize = new Size((imgIcon.Left + size.Width + imgIcon.Width) + 10, this.ClientSize.Height);
                }
            }
            else
            {
                // The label's left offset is reserved on both sides. Example: 485 - 2 × 109 = 267,
                // so text 300 wide gives a client width of 518.
                if (size.Width > (this.ClientSize.Width - labMessage.Left * 2))
                {
                    this.ClientSize = new Size(size.Width + labMessage.Left * 2, this.ClientSize.Height);
                }
            }

            // The height only grows. For example, text 90 high with the label at top 18 gives a
            // client height of 18 + 90 + 50 = 158.
            if (size.Height > labMessage.Height)
            {
                labMessage.Height = size.Height;
                this.ClientSize = new Size(this.ClientSize.Width, labMessage.Top + size.Height + 50);
            }
        }

        protected override void OnShowWindow(ShowWindowEventArgs args)
        {
            base.OnShowWindow(args);
            // Activation happens only when the window is shown, not when it is hidden.
            if (args.Show)
            {
                this.Activate();
            }
        }

        /// <summary>
        /// Handles clicks on both btnOK and btnCancel, so either button closes the form. btnYes has
        /// no Click handler attached here.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the default layout: a 485×131 client area, the label at x 109, and buttons 70×23
        /// along y 88, all anchored to the bottom right. The constructor replaces the placeholder
        /// texts and results, such as btnOK's "No" with an OK result.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new GButton();
            this.labMessage = new GLabel();
            this.btnCancel = new GButton();
            this.imgIcon = new GImage();
            this.btnYes = new GButton();
            ((System.ComponentModel.ISupportInitialize)(this.imgIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnOK.BackgroundSkin = "ButtonBigWhite";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(312, 88);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(70, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "No";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // labMessage
            // 
            this.labMessage.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.labMessage.ForeColor = Color.FromArgb(69, 69, 69);
            this.labMessage.Location = new Point(109, 18);
            this.labMessage.Name = "labMessage";
            this.labMessage.Size = new Size(335, 56);
            this.labMessage.TabIndex = 1;
            this.labMessage.Text = "Message";
            this.labMessage.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.BackgroundSkin = "ButtonBigWhite";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(396, 88);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(70, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new EventHandler(this.btnOK_Click);
            // 
            // imgIcon
            // 
            this.imgIcon.ErrorImage = null;
            this.imgIcon.InitialImage = null;
            this.imgIcon.Location = new Point(41, 21);
            this.imgIcon.Margin = new Padding(0);
            this.imgIcon.Name = "imgIcon";
            this.imgIcon.Size = new Size(50, 50);
            this.imgIcon.SizeMode = PictureBoxSizeMode.AutoSize;
            // 
            // btnYes
            // 
            this.btnYes.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnYes.BackgroundSkin = "ButtonBigRed";
            this.btnYes.DialogResult = DialogResult.OK;
            this.btnYes.Location = new Point(229, 88);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new Size(70, 23);
            this.btnYes.Text = "Yes";
            // 
            // MessageForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(485, 131);
            this.Font = new Font("Tahoma", 9F);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.GControls.Add(this.imgIcon);
            this.GControls.Add(this.labMessage);
            this.GControls.Add(this.btnCancel);
            this.GControls.Add(this.btnOK);
            this.GControls.Add(this.btnYes);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Information";
            ((System.ComponentModel.ISupportInitialize)(this.imgIcon)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
