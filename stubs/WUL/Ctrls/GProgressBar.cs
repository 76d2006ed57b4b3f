// Stand-in for WUL.Ctrls.GProgressBar: a ProgressBar whose Value may be set from any thread.
using System;
using System.Windows.Forms;

namespace WUL.Ctrls
{
    public class GProgressBar : ProgressBar
    {
        private bool showPercent;
        private string skinName = string.Empty;
        private bool visibleCore = true;
        private volatile int requested;

        /// <summary>
        /// Stored only (false everywhere in the tree): the plain bar draws no percentage.
        /// </summary>
        public bool ShowPercent
        {
            get { return this.showPercent; }
            set { this.showPercent = value; }
        }

        /// <summary>
        /// Stored only: the bar keeps the plain look.
        /// </summary>
        public string SkinName
        {
            get { return this.skinName; }
            set { this.skinName = value ?? string.Empty; }
        }

        public bool VisibleCore
        {
            get { return this.visibleCore; }
            set { this.Visible = value; }
        }

        /// <summary>
        /// The position, clamped to Minimum..Maximum. Set from another thread (timer callbacks), the
        /// change is queued to the UI thread (dropped when the bar is disposed meanwhile), and that
        /// thread reads back the value it asked for.
        /// </summary>
        public new int Value
        {
            get { return this.IsHandleCreated && this.InvokeRequired ? this.requested : base.Value; }
            set
            {
                if (this.IsDisposed || this.Disposing)
                {
                    return;
                }
                if (this.IsHandleCreated && this.InvokeRequired)
                {
                    // Read back at once by the next "Value++" on that thread.
                    value = Math.Max(this.Minimum, Math.Min(this.Maximum, value));
                    this.requested = value;
                    try
                    {
                        BeginInvoke(new MethodInvoker(delegate
                        {
                            if (!this.IsDisposed && !this.Disposing)
                            {
                                SetValue(value);
                            }
                        }));
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                    catch (InvalidOperationException)
                    {
                    }
                    return;
                }
                SetValue(value);
            }
        }

        private void SetValue(int value)
        {
            base.Value = Math.Max(this.Minimum, Math.Min(this.Maximum, value));
            this.requested = base.Value;
        }

        protected override void SetVisibleCore(bool value)
        {
            this.visibleCore = value;
            base.SetVisibleCore(value);
        }
    }
}
