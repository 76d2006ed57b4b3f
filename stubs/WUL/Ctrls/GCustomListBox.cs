// Stand-in for WUL.Ctrls.GCustomListBox: a scrolling panel that stacks GCustomListItem rows top to bottom.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WUL.Ctrls
{
    public enum ListWheelScrollLineHeight
    {
        /// <summary>The mouse wheel scrolls by text lines of the list's font.</summary>
        Char
    }

    public class GCustomListBox : Panel
    {
        private readonly ItemCollection items;
        private ListWheelScrollLineHeight mouseWheelScrollLineHeight = ListWheelScrollLineHeight.Char;
        private SelectionMode selectionMode = SelectionMode.One;

        public GCustomListBox()
        {
            this.items = new ItemCollection(this);
            this.AutoScroll = true;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        /// <summary>
        /// The rows; the same children as Controls, so rows added either way are listed.
        /// </summary>
        public ItemCollection Items
        {
            get { return this.items; }
        }

        public ListWheelScrollLineHeight MouseWheelScrollLineHeight
        {
            get { return this.mouseWheelScrollLineHeight; }
            set { this.mouseWheelScrollLineHeight = value; }
        }

        /// <summary>
        /// Stored only: the list draws no selection (callers set None).
        /// </summary>
        public SelectionMode SelectionMode
        {
            get { return this.selectionMode; }
            set { this.selectionMode = value; }
        }

        public void BeginUpdate()
        {
            SuspendLayout();
        }

        public void EndUpdate()
        {
            ResumeLayout(true);
            Invalidate(true);
        }

        /// <summary>
        /// Places the visible children one below the other in child order, each across the full
        /// client width at its own height; hidden children take no space.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            int total = 0;
            foreach (Control child in this.Controls)
            {
                if (child.Visible)
                {
                    total += child.Height;
                }
            }
            if (this.AutoScrollMinSize.Height != total)
            {
                this.AutoScrollMinSize = new Size(0, total);
            }
            base.OnLayout(levent);

            int y = this.AutoScrollPosition.Y;
            int width = this.ClientSize.Width;
            foreach (Control child in this.Controls)
            {
                if (!child.Visible)
                {
                    continue;
                }
                if (child.Left != 0 || child.Top != y || child.Width != width)
                {
                    child.SetBounds(0, y, width, child.Height);
                }
                y += child.Height;
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (!this.VerticalScroll.Visible)
            {
                base.OnMouseWheel(e);
                return;
            }
            int lines = SystemInformation.MouseWheelScrollLines * e.Delta / 120;
            int y = -this.AutoScrollPosition.Y - lines * this.Font.Height;
            this.AutoScrollPosition = new Point(0, Math.Max(0, y));
        }

        public class ItemCollection
        {
            private readonly GCustomListBox owner;

            internal ItemCollection(GCustomListBox owner)
            {
                this.owner = owner;
            }

            public void Add(GCustomListItem item)
            {
                this.owner.Controls.Add(item);
            }

            /// <summary>
            /// Removes and disposes every row.
            /// </summary>
            public void Clear()
            {
                this.owner.SuspendLayout();
                try
                {
                    while (this.owner.Controls.Count > 0)
                    {
                        Control child = this.owner.Controls[this.owner.Controls.Count - 1];
                        this.owner.Controls.Remove(child);
                        child.Dispose();
                    }
                    this.owner.AutoScrollPosition = Point.Empty;
                }
                finally
                {
                    this.owner.ResumeLayout(true);
                }
            }
        }
    }
}
