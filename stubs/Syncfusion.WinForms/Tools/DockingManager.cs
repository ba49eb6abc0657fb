// Stand-in for the Syncfusion docking manager, written on plain Windows Forms: a docked control
// sits in a captioned panel on an edge of its container (with a splitter to resize it), a floating
// one in a tool window, an auto-hidden one behind a tab on its edge, and one set as child window in
// a child form of the host form.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>Side or tab a control is docked to; the values match the window framework's own enum.</summary>
	public enum DockingStyle { Left = 0, Right = 1, Top = 2, Bottom = 3, Tabbed = 4, Fill = 5 }

	public class DockStateChangeEventArgs : EventArgs
	{
		public DockStateChangeEventArgs(Control[] controls) { Controls = controls; }
		public Control[] Controls { get; private set; }
	}

	public class DockActivationChangedEventArgs : EventArgs
	{
		public DockActivationChangedEventArgs(Control control) { Control = control; }
		public Control Control { get; private set; }
	}

	public class DockVisibilityChangedEventArgs : EventArgs
	{
		public DockVisibilityChangedEventArgs(Control control) { Control = control; }
		public Control Control { get; private set; }
	}

	public class AutoHideAnimationEventArgs : EventArgs
	{
		public AutoHideAnimationEventArgs(Control control) { Control = control; }
		public Control Control { get; private set; }
	}

	public class DockContextMenuEventArgs : EventArgs
	{
		public DockContextMenuEventArgs(Control owner, PopupMenu contextMenu) { Owner = owner; ContextMenu = contextMenu; }
		public Control Owner { get; private set; }
		/// <summary>The menu about to show; handlers may remove or add items.</summary>
		public PopupMenu ContextMenu { get; private set; }
	}

	public delegate void DockStateChangeEventHandler(object sender, DockStateChangeEventArgs arg);
	public delegate void DockActivationChangedEventHandler(object sender, DockActivationChangedEventArgs arg);
	public delegate void DockVisibilityChangedEventHandler(object sender, DockVisibilityChangedEventArgs arg);
	public delegate void AutoHideAnimationEventHandler(object sender, AutoHideAnimationEventArgs arg);
	public delegate void DockContextMenuEventHandler(object sender, DockContextMenuEventArgs arg);

	/// <summary>Docks, floats, auto-hides and hides controls on a host form.</summary>
	public class DockingManager : Component, ISupportInitialize
	{
		private readonly List<DockInfo> _infos = new List<DockInfo>();
		private Control _activeControl;

		public DockingManager() { }

		public DockingManager(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		public Form HostForm { get; set; }
		public bool PersistState { get; set; } = true;
		public bool EnableContextMenu { get; set; } = true;

		public void BeginInit() { }
		public void EndInit() { }

		public event DockStateChangeEventHandler DockStateChanged;
		public event DockContextMenuEventHandler DockContextMenu;
		public event DockActivationChangedEventHandler DockControlActivated;
		public event DockActivationChangedEventHandler DockControlDeactivated;
		public event DockVisibilityChangedEventHandler DockVisibilityChanged;
		public event AutoHideAnimationEventHandler AutoHideAnimationStart;
		public event AutoHideAnimationEventHandler AutoHideAnimationStop;

		/// <summary>Enumerates the controls the manager docks.</summary>
		public IEnumerator Controls
		{
			get
			{
				List<Control> controls = new List<Control>();
				foreach (DockInfo info in _infos)
					controls.Add(info.Control);
				return controls.GetEnumerator();
			}
		}

		#region Per-control settings
		public bool GetAutoHideButtonVisibility(Control c) { return Info(c).AutoHideButton; }
		public void SetAutoHideButtonVisibility(Control c, bool value) { DockInfo i = Info(c); i.AutoHideButton = value; Refresh(i); }
		public bool GetCloseButtonVisibility(Control c) { return Info(c).CloseButton; }
		public void SetCloseButtonVisibility(Control c, bool value) { DockInfo i = Info(c); i.CloseButton = value; Refresh(i); }
		public Size GetControlMinimumSize(Control c) { return Info(c).MinimumSize; }
		public void SetControlMinimumSize(Control c, Size value) { DockInfo i = Info(c); i.MinimumSize = value; Refresh(i); }
		public Icon GetDockIcon(Control c) { return Info(c).Icon; }
		public void SetDockIcon(Control c, Icon value) { DockInfo i = Info(c); i.Icon = value; Refresh(i); }
		public string GetDockLabel(Control c) { return Info(c).Label; }
		public void SetDockLabel(Control c, string value) { DockInfo i = Info(c); i.Label = value ?? ""; Refresh(i); }
		public bool GetFloatOnly(Control c) { return Info(c).FloatOnly; }
		public void SetFloatOnly(Control c, bool value) { Info(c).FloatOnly = value; }
		public bool GetDockVisibility(Control c) { return Info(c).Visible; }
		public bool GetAutoHideMode(Control c) { return Info(c).AutoHide; }
		public bool IsFloating(Control c) { return Info(c).Floating; }
		public bool GetEnableDocking(Control c) { return Find(c) != null; }
		#endregion

		/// <summary>Docks the control on the given side of the container, or as a tab beside it.</summary>
		public bool DockControl(Control control, Control container, DockingStyle style, int size)
		{
			if (control == null || container == null)
				return false;
			DockInfo info = Find(control) ?? Register(control);
			if (info.FloatOnly && info.Host != null)
				return false;
			TakeOut(info);
			info.Style = style;
			info.Size = size;
			info.Floating = false;
			DockInfo target = Find(container);
			if (style == DockingStyle.Tabbed && target != null && target.Host != null)
			{
				target.Host.AddControl(info);
			}
			else
			{
				Control parent = target != null && target.Host != null ? (Control)target.Host : container;
				DockHost host = new DockHost(this, style, size);
				host.AddControl(info);
				host.AddTo(parent);
			}
			info.Visible = true;
			info.Host.Visible = true;
			Refresh(info);
			RaiseStateChanged(info);
			return true;
		}

		/// <summary>Floats the control in its own tool window with the given screen bounds.</summary>
		public void FloatControl(Control control, Rectangle bounds)
		{
			DockInfo info = Find(control) ?? Register(control);
			TakeOut(info);
			Form window = new Form();
			window.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			window.ShowInTaskbar = false;
			window.StartPosition = FormStartPosition.Manual;
			window.Owner = HostForm;
			window.Bounds = bounds;
			window.FormClosing += delegate (object sender, FormClosingEventArgs e)
			{
				if (e.CloseReason == CloseReason.UserClosing)
				{
					e.Cancel = true;
					SetDockVisibility(control, false);
				}
			};
			window.Activated += delegate { OnActivated(control); };
			Embed(control, window);
			info.FloatWindow = window;
			info.Floating = true;
			info.Visible = true;
			Refresh(info);
			window.Show();
			RaiseStateChanged(info);
		}

		public void SetDockVisibility(Control control, bool visible)
		{
			DockInfo info = Info(control);
			if (info.Visible == visible)
				return;
			info.Visible = visible;
			if (info.FloatWindow != null)
				info.FloatWindow.Visible = visible;
			if (info.Host != null)
				info.Host.UpdateVisibility();
			if (info.MdiForm != null)
				info.MdiForm.Visible = visible;
			if (DockVisibilityChanged != null)
				DockVisibilityChanged(this, new DockVisibilityChangedEventArgs(control));
		}

		/// <summary>In auto-hide mode a docked control shrinks to a tab on its edge and opens while the tab is clicked.</summary>
		public void SetAutoHideMode(Control control, bool autoHide)
		{
			DockInfo info = Info(control);
			if (info.AutoHide == autoHide || info.Host == null)
				return;
			info.AutoHide = autoHide;
			info.Host.SetCollapsed(autoHide);
			RaiseStateChanged(info);
		}

		internal void ToggleAutoHideShow(DockHost host, Control control)
		{
			if (AutoHideAnimationStart != null)
				AutoHideAnimationStart(this, new AutoHideAnimationEventArgs(control));
			host.SetCollapsed(!host.Collapsed);
			if (AutoHideAnimationStop != null)
				AutoHideAnimationStop(this, new AutoHideAnimationEventArgs(control));
		}

		public void ActivateControl(Control control)
		{
			DockInfo info = Info(control);
			if (info.FloatWindow != null)
				info.FloatWindow.Activate();
			else if (info.MdiForm != null)
				info.MdiForm.Activate();
			else if (info.Host != null)
			{
				if (info.Host.Collapsed)
					ToggleAutoHideShow(info.Host, control);
				info.Host.Select(info);
			}
			control.Focus();
			OnActivated(control);
		}

		/// <summary>Moves the control into a child window of the host form, or back to its dock.</summary>
		public void SetAsMDIChild(Control control, bool mdiChild)
		{
			DockInfo info = Info(control);
			if (mdiChild == (info.MdiForm != null) || HostForm == null)
				return;
			if (mdiChild)
			{
				TakeOut(info);
				Form child = new Form();
				child.Text = info.Label;
				child.MdiParent = HostForm;
				if (info.Icon != null)
					child.Icon = info.Icon;
				child.FormClosing += delegate (object sender, FormClosingEventArgs e)
				{
					if (e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.MdiFormClosing)
					{
						e.Cancel = e.CloseReason == CloseReason.UserClosing;
						SetDockVisibility(control, false);
					}
				};
				Embed(control, child);
				info.MdiForm = child;
				info.Visible = true;
				child.Show();
				RaiseStateChanged(info);
			}
			else
			{
				DockControl(control, HostForm, info.Style == DockingStyle.Tabbed ? DockingStyle.Left : info.Style, info.Size);
			}
		}

		/// <summary>Turning docking off takes the control out of the manager.</summary>
		public void SetEnableDocking(Control control, bool enable)
		{
			DockInfo info = Find(control);
			if (enable)
			{
				if (info == null)
					Register(control);
				return;
			}
			if (info == null)
				return;
			TakeOut(info);
			control.Enter -= info.EnterHandler;
			control.Leave -= info.LeaveHandler;
			_infos.Remove(info);
		}

		internal void ShowContextMenu(DockHost host, DockInfo info, Point location)
		{
			if (!EnableContextMenu)
				return;
			Control control = info.Control;
			PopupMenu menu = new PopupMenu();
			menu.ParentBarItem = new ParentBarItem();
			BarItem dockable = new BarItem("&Dockable");
			dockable.Checked = true;
			BarItem floatItem = new BarItem("&Float");
			floatItem.Click += delegate
			{
				Point p = host.PointToScreen(Point.Empty);
				FloatControl(control, new Rectangle(p, host.Size));
			};
			BarItem autoHide = new BarItem("&Auto Hide");
			autoHide.Checked = info.AutoHide;
			autoHide.Visible = info.AutoHideButton;
			autoHide.Click += delegate { SetAutoHideMode(control, !info.AutoHide); };
			BarItem hide = new BarItem("&Hide");
			hide.Visible = info.CloseButton;
			hide.Click += delegate { SetDockVisibility(control, false); };
			menu.ParentBarItem.Items.Add(dockable);
			menu.ParentBarItem.Items.Add(floatItem);
			menu.ParentBarItem.Items.Add(autoHide);
			menu.ParentBarItem.Items.Add(hide);
			if (DockContextMenu != null)
				DockContextMenu(this, new DockContextMenuEventArgs(control, menu));
			menu.Show(host, location);
		}

		internal void OnActivated(Control control)
		{
			if (_activeControl == control)
				return;
			Control previous = _activeControl;
			_activeControl = control;
			if (previous != null && DockControlDeactivated != null)
				DockControlDeactivated(this, new DockActivationChangedEventArgs(previous));
			if (DockControlActivated != null)
				DockControlActivated(this, new DockActivationChangedEventArgs(control));
		}

		private void OnLeave(Control control)
		{
			if (_activeControl != control)
				return;
			_activeControl = null;
			if (DockControlDeactivated != null)
				DockControlDeactivated(this, new DockActivationChangedEventArgs(control));
		}

		private void RaiseStateChanged(DockInfo info)
		{
			if (DockStateChanged != null)
				DockStateChanged(this, new DockStateChangeEventArgs(new Control[] { info.Control }));
		}

		private DockInfo Find(Control control)
		{
			foreach (DockInfo info in _infos)
				if (info.Control == control)
					return info;
			return null;
		}

		private DockInfo Info(Control control)
		{
			DockInfo info = Find(control);
			if (info == null)
				throw new ArgumentException("The control is not docked by this manager.", "control");
			return info;
		}

		private DockInfo Register(Control control)
		{
			DockInfo info = new DockInfo(control);
			info.Label = control.Text ?? "";
			info.EnterHandler = delegate { OnActivated(control); };
			info.LeaveHandler = delegate { OnLeave(control); };
			control.Enter += info.EnterHandler;
			control.Leave += info.LeaveHandler;
			_infos.Add(info);
			return info;
		}

		/// <summary>Takes the control out of its dock panel, floating window or child window.</summary>
		private void TakeOut(DockInfo info)
		{
			if (info.Host != null)
				info.Host.RemoveControl(info);
			if (info.FloatWindow != null)
			{
				Form window = info.FloatWindow;
				info.FloatWindow = null;
				window.Controls.Remove(info.Control);
				window.Dispose();
			}
			if (info.MdiForm != null)
			{
				Form child = info.MdiForm;
				info.MdiForm = null;
				child.Controls.Remove(info.Control);
				child.Dispose();
			}
			info.AutoHide = false;
		}

		/// <summary>Puts the control into a container, turning a form into a child control first.</summary>
		internal static void Embed(Control control, Control container)
		{
			Form form = control as Form;
			if (form != null && form.TopLevel)
			{
				form.TopLevel = false;
				form.FormBorderStyle = FormBorderStyle.None;
			}
			control.Dock = DockStyle.Fill;
			container.Controls.Add(control);
			control.Visible = true;
		}

		private void Refresh(DockInfo info)
		{
			if (info.Host != null)
				info.Host.RefreshCaption();
			if (info.FloatWindow != null)
			{
				info.FloatWindow.Text = info.Label;
				info.FloatWindow.ControlBox = info.CloseButton;
				if (info.Icon != null)
					info.FloatWindow.Icon = info.Icon;
				info.FloatWindow.MinimumSize = info.MinimumSize;
			}
			if (info.MdiForm != null)
				info.MdiForm.Text = info.Label;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				foreach (DockInfo info in _infos.ToArray())
					SetEnableDocking(info.Control, false);
			base.Dispose(disposing);
		}
	}

	/// <summary>What the docking manager knows of one control.</summary>
	internal class DockInfo
	{
		public DockInfo(Control control) { Control = control; }
		public readonly Control Control;
		public string Label = "";
		public Icon Icon;
		public bool AutoHideButton = true, CloseButton = true, AutoHide, FloatOnly, Visible, Floating;
		public Size MinimumSize;
		public DockingStyle Style = DockingStyle.Left;
		public int Size = 200;
		public DockHost Host;
		public Form FloatWindow, MdiForm;
		public EventHandler EnterHandler, LeaveHandler;
	}

	/// <summary>A captioned panel on one edge of a container that holds one or more docked controls as tabs.</summary>
	internal class DockHost : Panel
	{
		private const int CaptionHeight = 20;
		private readonly DockingManager _manager;
		private readonly DockingStyle _style;
		private readonly int _size;
		private readonly List<DockInfo> _infos = new List<DockInfo>();
		private readonly Panel _caption = new Panel();
		private readonly Label _title = new Label();
		private readonly Button _close = new Button();
		private readonly Button _pin = new Button();
		private readonly Panel _content = new Panel();
		private readonly Button _tab = new Button();
		private TabControl _tabs;
		private Splitter _splitter;
		private DockInfo _selected;

		public DockHost(DockingManager manager, DockingStyle style, int size)
		{
			_manager = manager;
			_style = style == DockingStyle.Tabbed ? DockingStyle.Left : style;
			_size = size;
			switch (_style)
			{
				case DockingStyle.Right: Dock = DockStyle.Right; break;
				case DockingStyle.Top: Dock = DockStyle.Top; break;
				case DockingStyle.Bottom: Dock = DockStyle.Bottom; break;
				case DockingStyle.Fill: Dock = DockStyle.Fill; break;
				default: Dock = DockStyle.Left; break;
			}
			SetExtent(size);
			_caption.Dock = DockStyle.Top;
			_caption.Height = CaptionHeight;
			_caption.BackColor = SystemColors.ActiveCaption;
			_title.Dock = DockStyle.Fill;
			_title.ForeColor = SystemColors.ActiveCaptionText;
			_title.TextAlign = ContentAlignment.MiddleLeft;
			_close.Text = "x";
			_pin.Text = "-";
			foreach (Button b in new Button[] { _close, _pin })
			{
				b.Dock = DockStyle.Right;
				b.Width = CaptionHeight;
				b.FlatStyle = FlatStyle.Flat;
				b.FlatAppearance.BorderSize = 0;
				b.ForeColor = SystemColors.ActiveCaptionText;
				b.BackColor = SystemColors.ActiveCaption;
				b.Padding = Padding.Empty;
				b.TabStop = false;
			}
			_close.Click += delegate { if (_selected != null) _manager.SetDockVisibility(_selected.Control, false); };
			_pin.Click += delegate { if (_selected != null) _manager.SetAutoHideMode(_selected.Control, !_selected.AutoHide); };
			_title.MouseUp += CaptionMouseUp;
			_title.DoubleClick += delegate
			{
				if (_selected != null)
					_manager.FloatControl(_selected.Control, new Rectangle(PointToScreen(Point.Empty), Size));
			};
			_caption.Controls.AddRange(new Control[] { _title, _pin, _close });
			_content.Dock = DockStyle.Fill;
			_tab.Dock = DockStyle.Fill;
			_tab.Visible = false;
			_tab.Click += delegate { if (_selected != null) _manager.ToggleAutoHideShow(this, _selected.Control); };
			Controls.Add(_content);
			Controls.Add(_caption);
			Controls.Add(_tab);
		}

		public bool Collapsed { get; private set; }

		private void SetExtent(int size)
		{
			if (Dock == DockStyle.Left || Dock == DockStyle.Right)
				Width = size;
			else if (Dock != DockStyle.Fill)
				Height = size;
		}

		/// <summary>Adds the host, and a splitter to resize it, inside the given container's docked edges.</summary>
		public void AddTo(Control parent)
		{
			parent.SuspendLayout();
			parent.Controls.Add(this);
			BringToFront();
			if (Dock != DockStyle.Fill)
			{
				_splitter = new Splitter();
				_splitter.Dock = Dock;
				parent.Controls.Add(_splitter);
				_splitter.BringToFront();
			}
			foreach (Control c in parent.Controls)
				if (c is MdiClient)
					c.BringToFront();
			parent.ResumeLayout(true);
		}

		public void AddControl(DockInfo info)
		{
			_infos.Add(info);
			info.Host = this;
			_selected = info;
			Relayout();
		}

		public void RemoveControl(DockInfo info)
		{
			_infos.Remove(info);
			info.Host = null;
			if (_tabs != null)
				foreach (TabPage page in _tabs.TabPages)
					page.Controls.Remove(info.Control);
			_content.Controls.Remove(info.Control);
			if (_selected == info)
				_selected = _infos.Count > 0 ? _infos[0] : null;
			if (_infos.Count == 0)
			{
				if (_splitter != null)
					_splitter.Dispose();
				Parent = null;
				Dispose();
				return;
			}
			Relayout();
		}

		public void Select(DockInfo info)
		{
			_selected = info;
			if (_tabs != null)
				foreach (TabPage page in _tabs.TabPages)
					if (page.Tag == info)
						_tabs.SelectedTab = page;
			RefreshCaption();
		}

		/// <summary>One control fills the content; several get one tab each.</summary>
		private void Relayout()
		{
			SuspendLayout();
			if (_tabs != null)
			{
				foreach (TabPage page in _tabs.TabPages)
					page.Controls.Clear();
				_tabs.Dispose();
				_tabs = null;
			}
			_content.Controls.Clear();
			if (_infos.Count == 1)
			{
				DockingManager.Embed(_infos[0].Control, _content);
			}
			else
			{
				_tabs = new TabControl();
				_tabs.Dock = DockStyle.Fill;
				_tabs.Alignment = TabAlignment.Bottom;
				foreach (DockInfo info in _infos)
				{
					if (!info.Visible && info != _selected)
						continue;
					TabPage page = new TabPage(info.Label);
					page.Tag = info;
					DockingManager.Embed(info.Control, page);
					_tabs.TabPages.Add(page);
					if (info == _selected)
						_tabs.SelectedTab = page;
				}
				_tabs.SelectedIndexChanged += delegate
				{
					if (_tabs.SelectedTab != null)
					{
						_selected = (DockInfo)_tabs.SelectedTab.Tag;
						RefreshCaption();
					}
				};
				_content.Controls.Add(_tabs);
			}
			ResumeLayout(true);
			RefreshCaption();
			UpdateVisibility();
		}

		public void RefreshCaption()
		{
			if (_selected == null)
				return;
			_title.Text = _selected.Label;
			_tab.Text = _selected.Label;
			_close.Visible = _selected.CloseButton;
			_pin.Visible = _selected.AutoHideButton;
			if (_tabs != null)
				foreach (TabPage page in _tabs.TabPages)
					page.Text = ((DockInfo)page.Tag).Label;
			MinimumSize = _selected.MinimumSize;
			if (_splitter != null)
				_splitter.MinSize = Math.Max(1, Dock == DockStyle.Left || Dock == DockStyle.Right ? _selected.MinimumSize.Width : _selected.MinimumSize.Height);
		}

		/// <summary>The host shows while any of its controls is visible.</summary>
		public void UpdateVisibility()
		{
			bool any = _infos.Exists(delegate (DockInfo i) { return i.Visible; });
			if (_tabs != null && _infos.FindAll(delegate (DockInfo i) { return i.Visible; }).Count != _tabs.TabCount)
			{
				Relayout();
				return;
			}
			Visible = any;
			if (_splitter != null)
				_splitter.Visible = any && !Collapsed;
		}

		/// <summary>Collapsed, only a tab with the label shows on the edge.</summary>
		public void SetCollapsed(bool collapsed)
		{
			Collapsed = collapsed;
			_content.Visible = !collapsed;
			_caption.Visible = !collapsed;
			_tab.Visible = collapsed;
			SetExtent(collapsed ? 24 : _size);
			if (_splitter != null)
				_splitter.Visible = !collapsed && Visible;
			if (!collapsed && _selected != null && _selected.AutoHide)
				BringToFront();
		}

		private void CaptionMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right && _selected != null)
				_manager.ShowContextMenu(this, _selected, PointToClient(_title.PointToScreen(e.Location)));
		}
	}
}
