using System;
using System.Drawing;
using System.Windows.Forms;

namespace TeltaTro.Layout.Windows
{
    /// <summary>
    /// Small status bar placed in the scroll bar corner of the layout control
    /// that acts as a bottom right resize grip.
    /// </summary>
    internal class SizeGrip : System.Windows.Forms.StatusBar
    {
        /// <summary>
        /// These are the Win32 non-client hit-test message and the bottom-right sizing border
        /// result it can return.
        /// </summary>
        private const int WM_NCHITTEST = 0x84;
        private const int HTBOTTOMRIGHT = 17;

        /// <summary>
        /// Constructor. Positions the grip in the bottom right corner of the layout control.
        /// </summary>
        /// <param name="layoutControl">The LayoutControl</param>
        internal SizeGrip(LayoutControl layoutControl)
        {
            // The grip fills the corner where the two scroll bars meet, 4 pixels taller than the
            // horizontal scroll bar.
            this.Location = new Point(layoutControl.Size.Width - SystemInformation.VerticalScrollBarWidth,
                layoutControl.Size.Height - SystemInformation.HorizontalScrollBarHeight - 4);
            this.Size = new Size(SystemInformation.VerticalScrollBarWidth, SystemInformation.HorizontalScrollBarHeight + 4);
            // The anchor keeps the grip in the corner when the layout control is resized.
            this.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Cursor = Cursors.Default;
            // The grip starts hidden, and WndProc only reports the sizing border while it is
            // visible.
            this.Visible = false;
        }

        /// <summary>
        /// Reports the grip area as the bottom right sizing border while visible.
        /// </summary>
        /// <param name="m">The window message</param>
        protected override void WndProc(ref Message m)
        {
            if (this.Visible && m.Msg == WM_NCHITTEST)
            {
                // LParam holds the screen point, which is turned into parent client coordinates
                // before it is tested against Bounds.
                Point point = this.Parent.PointToClient(new Point((int)m.LParam));
                Rectangle bounds = this.Bounds;

                // Only the bottom-right square, one scroll bar wide and one scroll bar high, acts
                // as the grip; the extra 4 pixels at the top do not.
                if (point.X >= bounds.X + bounds.Width - SystemInformation.VerticalScrollBarWidth &&
                    point.X <= bounds.X + bounds.Width &&
                    point.Y >= bounds.Y + bounds.Height - SystemInformation.HorizontalScrollBarHeight &&
                    point.Y <= bounds.Y + bounds.Height)
                {
                    // Returning HTBOTTOMRIGHT makes Windows treat a drag here as resizing from the
                    // bottom-right corner.
                    m.Result = new IntPtr(HTBOTTOMRIGHT);
                    return;
                }
            }

            base.WndProc(ref m);
        }
    }
}
