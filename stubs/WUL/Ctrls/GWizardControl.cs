// Stand-in for WUL.Ctrls.GWizardControl: a panel that shows one GWizardPage at a time.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace WUL.Ctrls
{
    public class GWizardControl : Panel, ISupportInitialize
    {
        private readonly PageCollection pages;
        private GWizardPage activePage;

        public event EventHandler PageChanged;

        public GWizardControl()
        {
            this.pages = new PageCollection(this);
        }

        public PageCollection Pages
        {
            get { return this.pages; }
        }

        /// <summary>
        /// The page shown. It may be set before the page is added to Pages (the designers do so); the
        /// page then shows once added. PageChanged is raised when the page changed.
        /// </summary>
        public GWizardPage ActivePage
        {
            get { return this.activePage; }
            set
            {
                if (this.activePage == value)
                {
                    return;
                }
                GWizardPage previous = this.activePage;
                this.activePage = value;
                if (previous != null && !previous.IsDisposed && this.pages.Contains(previous))
                {
                    previous.Visible = false;
                }
                if (value != null && this.pages.Contains(value))
                {
                    value.Visible = true;
                    value.BringToFront();
                }
                OnPageChanged(EventArgs.Empty);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected virtual void OnPageChanged(EventArgs e)
        {
            EventHandler handler = this.PageChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public class PageCollection
        {
            private readonly GWizardControl owner;
            private readonly List<GWizardPage> list = new List<GWizardPage>();

            internal PageCollection(GWizardControl owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Adds the page as a child filling the control, shown only if it is the active page.
            /// </summary>
            public void Add(GWizardPage page)
            {
                if (page == null || this.list.Contains(page))
                {
                    return;
                }
                this.list.Add(page);
                page.Dock = DockStyle.Fill;
                page.Visible = page == this.owner.activePage;
                this.owner.Controls.Add(page);
                if (page.Visible)
                {
                    page.BringToFront();
                }
            }

            internal bool Contains(GWizardPage page)
            {
                return this.list.Contains(page);
            }
        }
    }
}
