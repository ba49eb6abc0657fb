// Stand-in for the Syncfusion status bar (StatusBarAdv) and its panels, written on plain Windows
// Forms controls: the bar lays its panel controls out from left to right along the form's bottom.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>A status bar docked at the bottom of its form; its child controls are the panels.</summary>
	public class StatusBarAdv : Control
	{
		private BorderStyle _borderStyle = BorderStyle.None;
		private Border3DStyle _border3DStyle = Border3DStyle.Flat;

		public StatusBarAdv()
		{
			Dock = DockStyle.Bottom;
			Height = 24;
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
		}

		public BorderStyle BorderStyle
		{
			get { return _borderStyle; }
			set { _borderStyle = value; Invalidate(); }
		}

		public Border3DStyle Border3DStyle
		{
			get { return _border3DStyle; }
			set { _border3DStyle = value; Invalidate(); }
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			e.Control.TextChanged += PanelChanged;
			e.Control.FontChanged += PanelChanged;
			PerformLayout();
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			e.Control.TextChanged -= PanelChanged;
			e.Control.FontChanged -= PanelChanged;
			base.OnControlRemoved(e);
			PerformLayout();
		}

		private void PanelChanged(object sender, EventArgs e)
		{
			PerformLayout();
		}

		/// <summary>Places the visible panels side by side, each as wide as its text when it sizes to content.</summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			int x = 2;
			int h = Math.Max(0, ClientSize.Height - 4);
			foreach (Control c in Controls)
			{
				StatusBarAdvPanel panel = c as StatusBarAdvPanel;
				if (panel != null ? !panel.Shown : !c.Visible)
					continue;
				int w = c.Width;
				if (panel != null && panel.SizeToContent)
					w = panel.PreferredWidth;
				c.SetBounds(x, 2, w, h);
				x += w + 2;
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			PerformLayout();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_borderStyle != BorderStyle.None)
				ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, _border3DStyle);
		}
	}

	/// <summary>One panel of a status bar: a bordered text with optional tip and child controls.</summary>
	public class StatusBarAdvPanel : Control
	{
		private BorderStyle _borderStyle = BorderStyle.FixedSingle;
		private Border3DStyle _border3DStyle = Border3DStyle.Sunken;
		private HorizontalAlignment _alignment = HorizontalAlignment.Left;
		private bool _sizeToContent;
		private string _toolTip = "";
		private ToolTip _tip;

		public StatusBarAdvPanel()
		{
			Size = new Size(100, 20);
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint
				| ControlStyles.SupportsTransparentBackColor, true);
		}

		public BorderStyle BorderStyle
		{
			get { return _borderStyle; }
			set { _borderStyle = value; Invalidate(); }
		}

		public Border3DStyle Border3DStyle
		{
			get { return _border3DStyle; }
			set { _border3DStyle = value; Invalidate(); }
		}

		public HorizontalAlignment Alignment
		{
			get { return _alignment; }
			set { _alignment = value; Invalidate(); }
		}

		/// <summary>Whether the status bar makes the panel as wide as its text.</summary>
		public bool SizeToContent
		{
			get { return _sizeToContent; }
			set { _sizeToContent = value; if (Parent != null) Parent.PerformLayout(); }
		}

		public string ToolTip
		{
			get { return _toolTip; }
			set
			{
				_toolTip = value ?? "";
				if (_tip == null)
					_tip = new ToolTip();
				_tip.SetToolTip(this, _toolTip);
			}
		}

		/// <summary>The panel's own visibility, whether or not its status bar is shown.</summary>
		internal bool Shown { get; private set; } = true;

		protected override void SetVisibleCore(bool value)
		{
			Shown = value;
			base.SetVisibleCore(value);
			if (Parent != null)
				Parent.PerformLayout();
		}

		internal int PreferredWidth
		{
			get { return TextRenderer.MeasureText(Text ?? "", Font).Width + 10; }
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle r = ClientRectangle;
			if (_borderStyle != BorderStyle.None)
			{
				if (_border3DStyle == Border3DStyle.Flat)
					ControlPaint.DrawBorder(e.Graphics, r, SystemColors.ControlDark, ButtonBorderStyle.Solid);
				else
					ControlPaint.DrawBorder3D(e.Graphics, r, _border3DStyle);
			}
			TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
			if (_alignment == HorizontalAlignment.Center)
				flags |= TextFormatFlags.HorizontalCenter;
			else if (_alignment == HorizontalAlignment.Right)
				flags |= TextFormatFlags.Right;
			r.Inflate(-3, 0);
			TextRenderer.DrawText(e.Graphics, Text, Font, r, Enabled ? ForeColor : SystemColors.GrayText, flags);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _tip != null)
				_tip.Dispose();
			base.Dispose(disposing);
		}
	}
}
