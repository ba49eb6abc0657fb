// Stand-in for the Syncfusion command bar (the control that shows one bar) and its manager,
// written on plain Windows Forms: a bar is a MenuStrip or ToolStrip docked on a form edge, or held
// in a small tool window while it floats.
using System;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Syncfusion.Windows.Forms.Tools
{
	public enum CommandBarDockState { Top, Bottom, Left, Right, Floating }

	/// <summary>Shows one bar of a bar manager.</summary>
	public class CommandBar
	{
		private readonly BarManager _manager;
		private readonly Bar _bar;
		private ToolStrip _strip;
		private CommandBarDockState _dockState = CommandBarDockState.Top;
		private Form _host;
		private Form _floatForm;

		internal CommandBar(BarManager manager, Bar bar)
		{
			_manager = manager;
			_bar = bar;
			Rebuild();
		}

		/// <summary>The strip that shows the bar's items.</summary>
		public ToolStrip Strip { get { return _strip; } }

		public Bar Bar { get { return _bar; } }

		public CommandBarDockState DockState
		{
			get { return _dockState; }
			set
			{
				if (_dockState == value)
					return;
				_dockState = value;
				Place();
				_manager.ArrangeBars();
			}
		}

		private bool IsMainMenu { get { return (_bar.BarStyle & BarStyle.IsMainMenu) != 0; } }

		/// <summary>Makes the strip anew from the bar's items and separator positions.</summary>
		internal void Rebuild()
		{
			bool mainMenu = IsMainMenu;
			if (_strip == null || (_strip is MenuStrip) != mainMenu)
			{
				Control parent = _strip == null ? null : _strip.Parent;
				if (_strip != null)
					_strip.Dispose();
				_strip = mainMenu ? new MenuStrip() : new ToolStrip();
				_strip.Stretch = mainMenu;
				if (parent != null)
					parent.Controls.Add(_strip);
				Place();
			}
			_strip.SuspendLayout();
			foreach (ToolStripItem old in new System.Collections.ArrayList(_strip.Items))
				((ToolStripItem)old).Dispose();
			_strip.Items.Clear();
			for (int i = 0; i < _bar.Items.Count; i++)
			{
				if (i > 0 && _bar.SeparatorIndices.Contains(i))
					_strip.Items.Add(new ToolStripSeparator());
				BarItem item = _bar.Items[i];
				_strip.Items.Add(mainMenu ? item.CreateMenuView(_manager) : item.CreateToolView(_manager));
			}
			_strip.Name = _bar.BarName;
			_strip.Text = _bar.BarName;
			_strip.RenderMode = _manager.RenderMode;
			_strip.ImageList = null;
			_strip.GripStyle = _manager.Locked || mainMenu ? ToolStripGripStyle.Hidden : ToolStripGripStyle.Visible;
			_strip.Visible = (_bar.BarStyle & BarStyle.Visible) != 0;
			if (_floatForm != null)
				_floatForm.Visible = _strip.Visible;
			_strip.ResumeLayout(true);
		}

		internal void SetGrip(bool locked)
		{
			_strip.GripStyle = locked || IsMainMenu ? ToolStripGripStyle.Hidden : ToolStripGripStyle.Visible;
		}

		internal void Attach(Form host)
		{
			if (_host == host && (_strip.Parent == host || _floatForm != null))
				return;
			_host = host;
			Place();
		}

		internal void Detach()
		{
			if (_strip != null && _strip.Parent != null)
				_strip.Parent.Controls.Remove(_strip);
			if (_floatForm != null)
			{
				_floatForm.Controls.Clear();
				_floatForm.Dispose();
				_floatForm = null;
			}
			_host = null;
		}

		/// <summary>Puts the strip on its form edge, or in its own tool window while floating.</summary>
		private void Place()
		{
			if (_host == null || _strip == null)
				return;
			if (_dockState == CommandBarDockState.Floating)
			{
				if (_floatForm == null)
				{
					_floatForm = new Form();
					_floatForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
					_floatForm.ShowInTaskbar = false;
					_floatForm.StartPosition = FormStartPosition.Manual;
					_floatForm.Text = _bar.BarName;
					_floatForm.Owner = _host;
					_floatForm.FormClosing += delegate (object s, FormClosingEventArgs e)
					{
						if (e.CloseReason == CloseReason.UserClosing)
						{
							e.Cancel = true;
							_bar.BarStyle &= ~BarStyle.Visible;
						}
					};
				}
				_strip.Dock = DockStyle.Top;
				_strip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
				_floatForm.Controls.Add(_strip);
				Size pref = _strip.PreferredSize;
				_floatForm.ClientSize = new Size(Math.Max(pref.Width, 80), pref.Height);
				_floatForm.Location = _host.PointToScreen(new Point(_host.ClientSize.Width / 2, 60));
				if (_host.Visible && _strip.Visible)
					_floatForm.Show();
				return;
			}
			if (_floatForm != null)
			{
				_floatForm.Controls.Remove(_strip);
				_floatForm.Dispose();
				_floatForm = null;
			}
			switch (_dockState)
			{
				case CommandBarDockState.Bottom: _strip.Dock = DockStyle.Bottom; break;
				case CommandBarDockState.Left: _strip.Dock = DockStyle.Left; break;
				case CommandBarDockState.Right: _strip.Dock = DockStyle.Right; break;
				default: _strip.Dock = DockStyle.Top; break;
			}
			_strip.LayoutStyle = _strip.Dock == DockStyle.Left || _strip.Dock == DockStyle.Right
				? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
			if (_strip.Parent != _host)
				_host.Controls.Add(_strip);
		}
	}

	/// <summary>Locks the bars of a main frame: while locked they are not laid out and cannot be dragged.</summary>
	public class CommandBarManager
	{
		private readonly BarManager _manager;

		internal CommandBarManager(BarManager manager) { _manager = manager; }

		public bool Locked { get { return _manager.Locked; } }

		public void LockBars()
		{
			_manager.Locked = true;
			foreach (Bar bar in _manager.Bars)
				_manager.GetBarControl(bar).SetGrip(true);
		}

		public void UnLockBars()
		{
			_manager.Locked = false;
			foreach (Bar bar in _manager.Bars)
				_manager.GetBarControl(bar).SetGrip(false);
			_manager.ArrangeBars();
		}
	}
}
