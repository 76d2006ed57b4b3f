// Stand-in for WUL.Ctrls.GImage: a PictureBox that can take its image from the skin.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WUL.Ctrls
{
    public class GImage : PictureBox
    {
        private string skinName = string.Empty;
        private Image skinImage;
        private bool canHitTest;
        private InterpolationMode interpolationMode = InterpolationMode.Default;
        private bool visibleCore = true;

        /// <summary>
        /// Shows the skin image of that name (sized by SizeMode). An empty name, or one the skin
        /// lacks, removes a skin image shown before but leaves an image set through Image.
        /// </summary>
        public string SkinName
        {
            get { return this.skinName; }
            set
            {
                this.skinName = value ?? string.Empty;
                Image image = WUL.Engine.SkinEngine.GetImage(this.skinName);
                if (image != null)
                {
                    this.skinImage = image;
                    this.Image = image;
                }
                else if (this.skinImage != null)
                {
                    if (this.Image == this.skinImage)
                    {
                        this.Image = null;
                    }
                    this.skinImage = null;
                }
            }
        }

        /// <summary>
        /// True when SkinName resolved to a skin image.
        /// </summary>
        public bool IsSkinValid
        {
            get { return this.skinImage != null; }
        }

        /// <summary>
        /// Whether the image takes mouse input (it is a real window here, so it always does; the
        /// flag marks it clickable for GControl.Pressable).
        /// </summary>
        public bool CanHitTest
        {
            get { return this.canHitTest; }
            set { this.canHitTest = value; }
        }

        /// <summary>
        /// The interpolation used when the image is scaled.
        /// </summary>
        public InterpolationMode InterpolationMode
        {
            get { return this.interpolationMode; }
            set
            {
                this.interpolationMode = value;
                Invalidate();
            }
        }

        public bool VisibleCore
        {
            get { return this.visibleCore; }
            set { this.Visible = value; }
        }

        protected override void SetVisibleCore(bool value)
        {
            this.visibleCore = value;
            base.SetVisibleCore(value);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            if (this.interpolationMode != InterpolationMode.Invalid)
            {
                pe.Graphics.InterpolationMode = this.interpolationMode;
            }
            base.OnPaint(pe);
        }
    }
}
