// Stand-in for the Syncfusion XP task bar and its boxes, written on plain Windows Forms panels:
// the bar stacks its boxes, each box has a caption that collapses or opens the controls under it.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>Stacks its boxes from the top, scrolling when they do not fit.</summary>
	public class XPTaskBar : Panel
	{
		public XPTaskBar()
		{
			AutoScroll = true;
			BackColor = Color.FromArgb(214, 223, 247);
			Padding = new Padding(8);
		}

		/// <summary>Width of each column of boxes when the bar lays its boxes out side by side.</summary>
		public int ColWidthOnHorizontalAlignment { get; set; } = 150;

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			e.Control.SizeChanged += delegate { PerformLayout(); };
			PerformLayout();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			int y = Padding.Top + AutoScrollPosition.Y;
			int width = Math.Max(20, ClientSize.Width - Padding.Horizontal);
			foreach (Control c in Controls)
			{
				if (!c.Visible)
					continue;
				c.SetBounds(Padding.Left, y, width, c.Height);
				y += c.Height + 8;
			}
			base.OnLayout(levent);
		}
	}

	/// <summary>A box with a caption; clicking the caption collapses or opens the box's controls.</summary>
	public class XPTaskBarBox : Control
	{
		private const int HeaderHeight = 25;
		private bool _collapsed;
		private int _childHeight = 100;

		public XPTaskBarBox()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
			BackColor = Color.FromArgb(239, 243, 255);
			UpdateHeight();
		}

		/// <summary>Milliseconds between the steps of the collapse animation.</summary>
		public int AnimationDelay { get; set; } = 20;

		/// <summary>Height of the area under the caption while the box is open.</summary>
		public int PreferredChildPanelHeight
		{
			get { return _childHeight; }
			set { _childHeight = Math.Max(0, value); UpdateHeight(); }
		}

		public bool Collapsed
		{
			get { return _collapsed; }
			set
			{
				if (_collapsed == value)
					return;
				_collapsed = value;
				UpdateHeight();
				if (CollapsedChanged != null)
					CollapsedChanged(this, EventArgs.Empty);
			}
		}

		public event EventHandler CollapsedChanged;

		private void UpdateHeight()
		{
			Height = HeaderHeight + (_collapsed ? 0 : _childHeight);
			foreach (Control c in Controls)
				c.Visible = !_collapsed;
			PerformLayout();
			Invalidate();
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			e.Control.Visible = !_collapsed;
			PerformLayout();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			foreach (Control c in Controls)
				c.SetBounds(1, HeaderHeight, Math.Max(0, Width - 2), Math.Max(0, _childHeight - 1));
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (e.Button == MouseButtons.Left && e.Y < HeaderHeight)
				Collapsed = !Collapsed;
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle header = new Rectangle(0, 0, Width, HeaderHeight);
			using (System.Drawing.Drawing2D.LinearGradientBrush b = new System.Drawing.Drawing2D.LinearGradientBrush(header,
				Color.White, Color.FromArgb(198, 211, 247), System.Drawing.Drawing2D.LinearGradientMode.Horizontal))
				e.Graphics.FillRectangle(b, header);
			using (Font bold = new Font(Font, FontStyle.Bold))
				TextRenderer.DrawText(e.Graphics, Text, bold, Rectangle.Inflate(header, -6, 0), Color.FromArgb(33, 93, 198),
					TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
			int cx = Width - 16, cy = HeaderHeight / 2;
			Point[] chevron = _collapsed
				? new[] { new Point(cx - 4, cy - 2), new Point(cx, cy + 2), new Point(cx + 4, cy - 2) }
				: new[] { new Point(cx - 4, cy + 2), new Point(cx, cy - 2), new Point(cx + 4, cy + 2) };
			using (Pen p = new Pen(Color.FromArgb(33, 93, 198), 2))
				e.Graphics.DrawLines(p, chevron);
			ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.White, ButtonBorderStyle.Solid);
		}
	}
}
