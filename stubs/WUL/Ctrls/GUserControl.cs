// Stand-in for WUL.Ctrls.GUserControl: a UserControl with skin background, language and form-close hooks and safe marshalling.
using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace WUL.Ctrls
{
    public class GUserControl : UserControl
    {
        private readonly int ownerThreadId;
        private string backgroundSkin = string.Empty;
        private bool visibleCore = true;

        public event FormClosedEventHandler FormClosed;

        public GUserControl()
        {
            this.ownerThreadId = Thread.CurrentThread.ManagedThreadId;
        }

        /// <summary>
        /// The same collection as Controls: every G-widget is a real child control here.
        /// </summary>
        public ControlCollection GControls
        {
            get { return this.Controls; }
        }

        public string BackgroundSkin
        {
            get { return this.backgroundSkin; }
            set
            {
                this.backgroundSkin = value ?? string.Empty;
                Invalidate();
            }
        }

        /// <summary>
        /// The control's own visibility flag, whether or not its parent is visible. Setting it shows
        /// or hides the control.
        /// </summary>
        public bool VisibleCore
        {
            get { return this.visibleCore; }
            set { this.Visible = value; }
        }

        /// <summary>
        /// The window to pass as owner: the hosting form's handle, or this control's own handle when
        /// it sits on no form.
        /// </summary>
        public IntPtr ContainerHandle
        {
            get
            {
                Form form = FindForm();
                return form != null ? form.Handle : this.Handle;
            }
        }

        protected override void SetVisibleCore(bool value)
        {
            this.visibleCore = value;
            base.SetVisibleCore(value);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            SkinPaint.DrawBackground(e.Graphics, this.ClientRectangle, this.backgroundSkin);
        }

        /// <summary>
        /// Runs OnLanguageChanged once the control is first created (after Load), so the localized
        /// texts are set; GML.LoadFormsLangRes calls it again on every language switch.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            OnLanguageChanged(EventArgs.Empty);
        }

        protected virtual void OnLanguageChanged(EventArgs args)
        {
        }

        protected virtual void OnFormClosing(FormClosingEventArgs e)
        {
        }

        protected virtual void OnFormClosed(FormClosedEventArgs e)
        {
            FormClosedEventHandler handler = this.FormClosed;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        internal void RaiseLanguageChanged()
        {
            OnLanguageChanged(EventArgs.Empty);
        }

        internal void RaiseFormClosing(FormClosingEventArgs e)
        {
            OnFormClosing(e);
        }

        internal void RaiseFormClosed(FormClosedEventArgs e)
        {
            OnFormClosed(e);
        }

        /// <summary>
        /// Runs the delegate synchronously on the UI thread (directly when already there) and returns
        /// its result. Returns null without running it when the control is disposed or disposing, or
        /// when it is called off the UI thread while no window handle exists yet.
        /// </summary>
        public object SafeInvoke(Delegate method, params object[] args)
        {
            if (this.IsDisposed || this.Disposing)
            {
                return null;
            }
            Control target = MarshalTarget();
            if (target == null)
            {
                return Thread.CurrentThread.ManagedThreadId == this.ownerThreadId ? WUL.Threading.Dispatcher.Call(method, args) : null;
            }
            if (!target.InvokeRequired)
            {
                return WUL.Threading.Dispatcher.Call(method, args);
            }
            object result = null;
            Exception error = null;
            try
            {
                target.Invoke(new MethodInvoker(delegate
                {
                    if (this.IsDisposed || this.Disposing)
                    {
                        return;
                    }
                    try
                    {
                        result = WUL.Threading.Dispatcher.Call(method, args);
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                }));
            }
            catch (ObjectDisposedException)
            {
                return null;
            }
            catch (InvalidOperationException)
            {
                // The handle went away between the check and the call.
                return null;
            }
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
            return result;
        }

        /// <summary>
        /// Queues the delegate to the UI thread and returns at once, also when called on the UI
        /// thread. Returns null without queuing when the control is disposed or disposing or no
        /// window handle exists; a queued call is dropped if the control is disposed before it runs.
        /// </summary>
        public IAsyncResult SafeBeginInvoke(Delegate method, params object[] args)
        {
            if (this.IsDisposed || this.Disposing)
            {
                return null;
            }
            Control target = MarshalTarget();
            if (target == null)
            {
                return null;
            }
            try
            {
                return target.BeginInvoke(new MethodInvoker(delegate
                {
                    if (!this.IsDisposed && !this.Disposing)
                    {
                        WUL.Threading.Dispatcher.Call(method, args);
                    }
                }));
            }
            catch (ObjectDisposedException)
            {
                return null;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>
        /// This control or the nearest parent that has a window handle.
        /// </summary>
        private Control MarshalTarget()
        {
            for (Control c = this; c != null; c = c.Parent)
            {
                if (c.IsHandleCreated)
                {
                    return c;
                }
            }
            return null;
        }
    }
}
