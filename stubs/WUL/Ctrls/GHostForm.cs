// Stand-in for WUL.Ctrls.GHostForm: a SkinForm hosting G-widgets as ordinary child controls, with language and close notifications for its GUserControls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WUL.Forms;

namespace WUL.Ctrls
{
    public class GHostForm : SkinForm
    {
        /// <summary>
        /// The G-widgets are real controls here, so this is the Controls collection.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control.ControlCollection GControls
        {
            get { return Controls; }
        }

        /// <summary>
        /// The innermost visible control under a client point, or null when the point hits only
        /// the form itself.
        /// </summary>
        public GControl GetControlAtPoint(Point clientPoint)
        {
            Control found = null;
            Control parent = this;
            Point point = clientPoint;
            while (true)
            {
                Control child = parent.GetChildAtPoint(point, GetChildAtPointSkip.Invisible);
                if (child == null)
                {
                    break;
                }
                found = child;
                point = child.PointToClient(parent.PointToScreen(point));
                parent = child;
            }
            return found == null ? null : new GControl(found);
        }

        /// <summary>
        /// Runs the method synchronously on the UI thread: through Invoke from another thread,
        /// directly on the UI thread. Returns null without running it when the form is disposed,
        /// disposing or has no handle.
        /// </summary>
        public object SafeInvoke(Delegate method, params object[] args)
        {
            if (IsDisposed || Disposing || !IsHandleCreated)
            {
                return null;
            }
            if (InvokeRequired)
            {
                try
                {
                    return Invoke(method, args);
                }
                catch (ObjectDisposedException)
                {
                    return null;
                }
                catch (InvalidOperationException) when (IsDisposed || Disposing || !IsHandleCreated)
                {
                    // the handle went away while the call was being marshalled
                    return null;
                }
            }
            return WUL.Threading.Dispatcher.Call(method, args);
        }

        /// <summary>
        /// Called once when the form loads and again on each language switch (GML.LoadFormsLangRes).
        /// </summary>
        protected virtual void OnLanguageChanged(EventArgs args)
        {
        }

        internal void RaiseLanguageChanged()
        {
            OnLanguageChanged(EventArgs.Empty);
        }

        /// <summary>
        /// WUL paints a form's G-widgets in the order they are added, the last on top (a menu
        /// added after the pages shows over them); WinForms puts a later control underneath.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            e.Control.BringToFront();
            base.OnControlAdded(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            OnLanguageChanged(EventArgs.Empty);
            base.OnLoad(e);
        }

        /// <summary>
        /// Every GUserControl on the form gets OnFormClosing first (any may set e.Cancel), then the
        /// form's own FormClosing handlers run.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            foreach (GUserControl control in FindUserControls(this))
            {
                control.RaiseFormClosing(e);
            }
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            foreach (GUserControl control in FindUserControls(this))
            {
                control.RaiseFormClosed(e);
            }
            base.OnFormClosed(e);
        }

        /// <summary>
        /// All GUserControls below the parent, at any depth, parents before children.
        /// </summary>
        internal static List<GUserControl> FindUserControls(Control parent)
        {
            List<GUserControl> found = new List<GUserControl>();
            Collect(parent, found);
            return found;
        }

        private static void Collect(Control parent, List<GUserControl> found)
        {
            foreach (Control child in parent.Controls)
            {
                GUserControl userControl = child as GUserControl;
                if (userControl != null)
                {
                    found.Add(userControl);
                }
                Collect(child, found);
            }
        }
    }
}
