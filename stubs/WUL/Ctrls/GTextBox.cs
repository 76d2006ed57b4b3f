// Stand-in for WUL.Ctrls.GTextBox: a TextBox with grey placeholder text that is not part of Text.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WUL.Ctrls
{
    public enum PlaceHolderStyle
    {
        /// <summary>The placeholder shows while the box is empty and hides while it has focus.</summary>
        FocusHide
    }

    public class GTextBox : TextBox
    {
        private readonly Label placeHolder;
        private PlaceHolderStyle placeHolderStyle = PlaceHolderStyle.FocusHide;

        public GTextBox()
        {
            // An overlay label: Mono's TextBox raises no OnPaint to draw the cue text in.
            this.placeHolder = new Label();
            this.placeHolder.AutoSize = true;
            this.placeHolder.Location = new Point(1, 1);
            this.placeHolder.ForeColor = SystemColors.GrayText;
            this.placeHolder.BackColor = this.BackColor;
            this.placeHolder.Cursor = Cursors.IBeam;
            this.placeHolder.UseMnemonic = false;
            this.placeHolder.Visible = false;
            this.placeHolder.MouseDown += new MouseEventHandler(PlaceHolder_MouseDown);
            this.Controls.Add(this.placeHolder);
        }

        public PlaceHolderStyle PlaceHolderStyle
        {
            get { return this.placeHolderStyle; }
            set
            {
                this.placeHolderStyle = value;
                UpdatePlaceHolder();
            }
        }

        public string PlaceHolderText
        {
            get { return this.placeHolder.Text; }
            set
            {
                this.placeHolder.Text = value ?? string.Empty;
                UpdatePlaceHolder();
            }
        }

        /// <summary>
        /// The scroll bars of a multi-line box, given as RichTextBoxScrollBars (the forced kinds map
        /// to the plain ones).
        /// </summary>
        public new RichTextBoxScrollBars ScrollBars
        {
            get
            {
                switch (base.ScrollBars)
                {
                    case System.Windows.Forms.ScrollBars.Horizontal: return RichTextBoxScrollBars.Horizontal;
                    case System.Windows.Forms.ScrollBars.Vertical: return RichTextBoxScrollBars.Vertical;
                    case System.Windows.Forms.ScrollBars.Both: return RichTextBoxScrollBars.Both;
                    default: return RichTextBoxScrollBars.None;
                }
            }
            set
            {
                switch (value)
                {
                    case RichTextBoxScrollBars.Horizontal:
                    case RichTextBoxScrollBars.ForcedHorizontal:
                        base.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
                        break;
                    case RichTextBoxScrollBars.Vertical:
                    case RichTextBoxScrollBars.ForcedVertical:
                        base.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
                        break;
                    case RichTextBoxScrollBars.Both:
                    case RichTextBoxScrollBars.ForcedBoth:
                        base.ScrollBars = System.Windows.Forms.ScrollBars.Both;
                        break;
                    default:
                        base.ScrollBars = System.Windows.Forms.ScrollBars.None;
                        break;
                }
            }
        }

        private void UpdatePlaceHolder()
        {
            // The base constructor already raises the change events, before the label exists.
            if (this.placeHolder == null)
            {
                return;
            }
            bool show = this.placeHolder.Text.Length > 0 && this.TextLength == 0
                && !(this.placeHolderStyle == PlaceHolderStyle.FocusHide && this.Focused);
            this.placeHolder.Visible = show;
        }

        private void PlaceHolder_MouseDown(object sender, MouseEventArgs e)
        {
            Focus();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            UpdatePlaceHolder();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            UpdatePlaceHolder();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            UpdatePlaceHolder();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            if (this.placeHolder != null)
            {
                this.placeHolder.Font = this.Font;
            }
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            if (this.placeHolder != null)
            {
                this.placeHolder.BackColor = this.BackColor;
            }
        }
    }
}
