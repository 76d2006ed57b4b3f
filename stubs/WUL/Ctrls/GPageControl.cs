// Stand-in for WUL.Ctrls.GPageControl: a panel that shows one page (a child control) at a time.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace WUL.Ctrls
{
    public class GPageControl : Panel, ISupportInitialize
    {
        private readonly PageCollection pages;
        private Control activePage;
        private GScrollBars scrollBars = GScrollBars.None;

        public event EventHandler PageChanged;

        public GPageControl()
        {
            this.pages = new PageCollection(this);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public PageCollection Pages
        {
            get { return this.pages; }
        }

        /// <summary>
        /// The page shown. Setting it hides the previous page, shows the new one filling the control
        /// and raises PageChanged when the page changed; a page not yet in Pages is added.
        /// </summary>
        public Control ActivePage
        {
            get { return this.activePage; }
            set
            {
                if (this.activePage == value)
                {
                    return;
                }
                Control previous = this.activePage;
                this.activePage = value;
                if (previous != null && !previous.IsDisposed)
                {
                    previous.Visible = false;
                }
                if (value != null)
                {
                    if (!this.pages.Contains(value))
                    {
                        this.pages.Add(value);
                    }
                    value.Visible = true;
                    value.BringToFront();
                }
                OnPageChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Anything but None lets the control scroll content larger than itself.
        /// </summary>
        public GScrollBars ScrollBars
        {
            get { return this.scrollBars; }
            set
            {
                this.scrollBars = value;
                this.AutoScroll = value != GScrollBars.None;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void OnPageChanged(EventArgs e)
        {
            EventHandler handler = this.PageChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public class PageCollection
        {
            private readonly GPageControl owner;
            private readonly List<Control> list = new List<Control>();

            internal PageCollection(GPageControl owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Adds the page as a child; pages other than the active one are hidden.
            /// </summary>
            public void Add(Control page)
            {
                if (page == null || this.list.Contains(page))
                {
                    return;
                }
                this.list.Add(page);
                page.Visible = page == this.owner.activePage;
                page.Dock = DockStyle.Fill;
                this.owner.Controls.Add(page);
            }

            internal bool Contains(Control page)
            {
                return this.list.Contains(page);
            }
        }
    }
}
