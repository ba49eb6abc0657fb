// Stand-in for the Syncfusion tabbed MDI manager and its OneNote-style tab renderer, written on a
// plain Windows Forms TabControl: while attached, the child windows of the form fill its client
// area and a strip with one tab per child window switches between them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	public class TabbedMDITabControlEventArgs : EventArgs
	{
		public TabbedMDITabControlEventArgs(MdiTabStrip tabControl) { TabControl = tabControl; }
		public MdiTabStrip TabControl { get; private set; }
	}

	public delegate void TabbedMDITabControlEventHandler(object sender, TabbedMDITabControlEventArgs args);

	/// <summary>Draws tabs in soft colours, one colour per tab, with the selected tab raised.</summary>
	public class OneNoteStyleRenderer
	{
		private static readonly Color[] Colors =
		{
			Color.FromArgb(185, 205, 229), Color.FromArgb(214, 227, 188), Color.FromArgb(251, 212, 180),
			Color.FromArgb(229, 185, 183), Color.FromArgb(204, 192, 218), Color.FromArgb(255, 230, 153)
		};

		public void DrawTab(Graphics g, Rectangle bounds, string text, Font font, bool selected, int index)
		{
			Color color = Colors[index % Colors.Length];
			Rectangle r = bounds;
			if (!selected)
				r.Inflate(0, -2);
			using (Brush b = new SolidBrush(selected ? ControlPaint.Light(color) : color))
				g.FillRectangle(b, r);
			g.DrawRectangle(selected ? SystemPens.ControlDarkDark : SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
			using (Font f = new Font(font, selected ? FontStyle.Bold : FontStyle.Regular))
				TextRenderer.DrawText(g, text, f, r, SystemColors.ControlText,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
		}
	}

	/// <summary>The strip of tabs, one per child window.</summary>
	public class MdiTabStrip : TabControl
	{
		private Type _tabStyle;
		private OneNoteStyleRenderer _renderer;

		public MdiTabStrip()
		{
			Dock = DockStyle.Top;
			Height = 24;
		}

		/// <summary>Type of the renderer that draws the tabs; null draws them the plain way.</summary>
		public Type TabStyle
		{
			get { return _tabStyle; }
			set
			{
				_tabStyle = value;
				_renderer = value == typeof(OneNoteStyleRenderer) ? new OneNoteStyleRenderer() : null;
				DrawMode = _renderer != null ? TabDrawMode.OwnerDrawFixed : TabDrawMode.Normal;
				Invalidate();
			}
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			if (_renderer != null && e.Index >= 0 && e.Index < TabCount)
				_renderer.DrawTab(e.Graphics, e.Bounds, TabPages[e.Index].Text, Font, e.Index == SelectedIndex, e.Index);
			base.OnDrawItem(e);
		}
	}

	/// <summary>Shows the child windows of an MDI form as tabs.</summary>
	public class TabbedMDIManager : System.ComponentModel.Component
	{
		private MdiTabStrip _strip;
		private bool _syncing;
		private readonly HashSet<Form> _watched = new HashSet<Form>();

		public Form MdiParent { get; private set; }
		public bool UseIconsInTabs { get; set; } = true;

		/// <summary>Menu item that lists the child windows; kept for callers that show one.</summary>
		public MenuItem MdiListMenuItem { get; set; }

		public event TabbedMDITabControlEventHandler TabControlAdded;

		public void AttachToMdiContainer(Form form)
		{
			if (form == null || MdiParent == form)
				return;
			if (MdiParent != null)
				DetachFromMdiContainer(MdiParent, false);
			MdiParent = form;
			_strip = new MdiTabStrip();
			_strip.Visible = false;
			_strip.Selected += StripSelected;
			form.Controls.Add(_strip);
			foreach (Control c in form.Controls)
				if (c is MdiClient)
					c.BringToFront();
			form.MdiChildActivate += FormMdiChildActivate;
			if (TabControlAdded != null)
				TabControlAdded(this, new TabbedMDITabControlEventArgs(_strip));
			SyncTabs();
		}

		/// <summary>Takes the tabs away; the child windows are left as they are.</summary>
		public void DetachFromMdiContainer(Form form, bool restoreState)
		{
			if (form == null || form != MdiParent)
				return;
			form.MdiChildActivate -= FormMdiChildActivate;
			foreach (Form child in _watched)
			{
				child.TextChanged -= ChildChanged;
				child.VisibleChanged -= ChildChanged;
			}
			_watched.Clear();
			form.Controls.Remove(_strip);
			_strip.Dispose();
			_strip = null;
			MdiParent = null;
		}

		/// <summary>The tab strip while attached, else null.</summary>
		public MdiTabStrip TabControl { get { return _strip; } }

		private void FormMdiChildActivate(object sender, EventArgs e)
		{
			SyncTabs();
		}

		private void ChildChanged(object sender, EventArgs e)
		{
			SyncTabs();
		}

		/// <summary>One tab per visible child window, in window order; the active window's tab is selected.</summary>
		private void SyncTabs()
		{
			if (_strip == null || _syncing)
				return;
			_syncing = true;
			try
			{
				Form active = MdiParent.ActiveMdiChild;
				_strip.TabPages.Clear();
				foreach (Form child in MdiParent.MdiChildren)
				{
					if (_watched.Add(child))
					{
						child.TextChanged += ChildChanged;
						child.VisibleChanged += ChildChanged;
						child.FormClosed += delegate (object s, FormClosedEventArgs a)
						{
							_watched.Remove((Form)s);
							((Form)s).TextChanged -= ChildChanged;
							((Form)s).VisibleChanged -= ChildChanged;
							SyncTabs();
						};
					}
					if (!child.Visible || child.IsDisposed || child.Disposing)
						continue;
					TabPage page = new TabPage(child.Text);
					page.Tag = child;
					_strip.TabPages.Add(page);
					if (child == active)
					{
						_strip.SelectedTab = page;
						if (child.WindowState != FormWindowState.Maximized)
							child.WindowState = FormWindowState.Maximized;
					}
				}
				_strip.Visible = _strip.TabCount > 0;
			}
			finally
			{
				_syncing = false;
			}
		}

		private void StripSelected(object sender, TabControlEventArgs e)
		{
			if (_syncing || e.TabPage == null)
				return;
			Form child = e.TabPage.Tag as Form;
			if (child != null && child != MdiParent.ActiveMdiChild)
				child.Activate();
		}
	}
}
