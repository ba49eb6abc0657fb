// Stand-in for the Syncfusion XP menus bar manager, bars, popup menus and customization panel,
// written on plain Windows Forms: each bar becomes a MenuStrip or ToolStrip docked on the form,
// each popup menu a ContextMenuStrip.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	[Flags]
	public enum BarStyle
	{
		None = 0,
		Visible = 1,
		IsMainMenu = 2,
		AllowQuickCustomizing = 4,
		Default = Visible | AllowQuickCustomizing
	}

	/// <summary>Ordered list of integers that tells its owner of each change.</summary>
	public class IntList : Collection<int>
	{
		internal event EventHandler Changed;
		private void Raise() { if (Changed != null) Changed(this, EventArgs.Empty); }
		protected override void InsertItem(int index, int item) { base.InsertItem(index, item); Raise(); }
		protected override void RemoveItem(int index) { base.RemoveItem(index); Raise(); }
		protected override void SetItem(int index, int item) { base.SetItem(index, item); Raise(); }
		protected override void ClearItems() { base.ClearItems(); Raise(); }
	}

	/// <summary>
	/// A tool bar or the main menu bar. A separator is drawn before the item at each index in
	/// SeparatorIndices; an index at or past the end draws nothing.
	/// </summary>
	public class Bar
	{
		private readonly BarItems _items;
		private readonly IntList _separators = new IntList();
		private BarStyle _style = BarStyle.Default;
		private string _name = "";

		public Bar()
		{
			_items = new BarItems(delegate { OnChanged(); });
			_separators.Changed += delegate { OnChanged(); };
		}

		public Bar(BarManager manager, string barName) : this()
		{
			Manager = manager;
			_name = barName ?? "";
		}

		public string BarName
		{
			get { return _name; }
			set { _name = value ?? ""; OnChanged(); }
		}

		public bool AllowHiding { get; set; } = true;

		public BarStyle BarStyle
		{
			get { return _style; }
			set { _style = value; OnChanged(); }
		}

		public BarItems Items { get { return _items; } }

		public IntList SeparatorIndices { get { return _separators; } }

		public BarManager Manager { get; internal set; }

		public void RemoveItem(BarItem item)
		{
			_items.Remove(item);
		}

		internal event EventHandler Changed;

		private void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}

	public class BarCollection : Collection<Bar>
	{
		private readonly BarManager _owner;
		internal BarCollection(BarManager owner) { _owner = owner; }

		protected override void InsertItem(int index, Bar item)
		{
			base.InsertItem(index, item);
			item.Manager = _owner;
			_owner.BarAdded(item);
		}

		protected override void RemoveItem(int index)
		{
			Bar bar = this[index];
			base.RemoveItem(index);
			_owner.BarRemoved(bar);
		}
	}

	/// <summary>
	/// Holds the bar items and bars of a form, shows the bars on the form and runs the items'
	/// shortcut keys while the form is active.
	/// </summary>
	public class BarManager : Component, ISupportInitialize, IMessageFilter
	{
		private readonly BarItems _items;
		private readonly BarCollection _bars;
		private readonly ArrayList _categories = new ArrayList();
		private readonly Dictionary<Bar, CommandBar> _barControls = new Dictionary<Bar, CommandBar>();
		private readonly CustomizationDialog _customizationDialog;
		private Form _form;
		private ImageList _imageList;
		private VisualStyle _style = VisualStyle.Default;
		private int _initCount;
		private bool _filterAdded;
		internal bool Locked;

		public BarManager()
		{
			_items = new BarItems(delegate (BarItem item, bool added)
			{
				item.SetManager(added ? this : null);
			});
			_bars = new BarCollection(this);
			_customizationDialog = new CustomizationDialog(this);
		}

		public BarManager(IContainer container, Form form) : this()
		{
			if (container != null)
				container.Add(this);
			Form = form;
		}

		public BarItems Items { get { return _items; } }
		public BarCollection Bars { get { return _bars; } }
		public ArrayList Categories { get { return _categories; } }
		public CustomizationDialog CustomizationDialog { get { return _customizationDialog; } }

		/// <summary>Type name of the forms the bars may be placed on.</summary>
		public string CurrentBaseFormType { get; set; }

		public Form Form
		{
			get { return _form; }
			set
			{
				if (_form == value)
					return;
				foreach (CommandBar cb in _barControls.Values)
					cb.Detach();
				_form = value;
				if (_form != null && !_filterAdded)
				{
					System.Windows.Forms.Application.AddMessageFilter(this);
					_filterAdded = true;
				}
				ArrangeBars();
			}
		}

		public ImageList ImageList
		{
			get { return _imageList; }
			set { _imageList = value; RebuildBars(); }
		}

		public ImageList LargeImageList { get; set; }

		public VisualStyle Style
		{
			get { return _style; }
			set { _style = value; RebuildBars(); }
		}

		internal ToolStripRenderMode RenderMode
		{
			get { return _style == VisualStyle.Default ? ToolStripRenderMode.System : ToolStripRenderMode.Professional; }
		}

		/// <summary>The control that shows the given bar on the form; null for a bar of another manager.</summary>
		public CommandBar GetBarControl(Bar bar)
		{
			CommandBar cb;
			if (bar == null || !_barControls.TryGetValue(bar, out cb))
				return null;
			return cb;
		}

		public void BeginInit() { _initCount++; }

		public void EndInit()
		{
			if (_initCount > 0)
				_initCount--;
			ArrangeBars();
		}

		internal void BarAdded(Bar bar)
		{
			CommandBar cb = new CommandBar(this, bar);
			_barControls[bar] = cb;
			bar.Changed += BarChanged;
			ArrangeBars();
		}

		internal void BarRemoved(Bar bar)
		{
			CommandBar cb;
			bar.Changed -= BarChanged;
			if (_barControls.TryGetValue(bar, out cb))
			{
				_barControls.Remove(bar);
				cb.Detach();
				cb.Strip.Dispose();
			}
		}

		private void BarChanged(object sender, EventArgs e)
		{
			CommandBar cb;
			if (_barControls.TryGetValue((Bar)sender, out cb))
			{
				cb.Rebuild();
				ArrangeBars();
			}
		}

		private void RebuildBars()
		{
			foreach (CommandBar cb in _barControls.Values)
				cb.Rebuild();
		}

		/// <summary>
		/// Docks the bars on the form: the main menu outermost at the top, then the tool bars in the
		/// order they were added, and the child window area inside them.
		/// </summary>
		internal void ArrangeBars()
		{
			if (_form == null || _initCount > 0 || Locked)
				return;
			_form.SuspendLayout();
			List<CommandBar> bars = new List<CommandBar>();
			CommandBar mainMenu = null;
			foreach (Bar bar in _bars)
			{
				CommandBar cb = _barControls[bar];
				cb.Attach(_form);
				if ((bar.BarStyle & BarStyle.IsMainMenu) != 0)
					mainMenu = cb;
				else
					bars.Add(cb);
			}
			// A docked control later in the Controls list is laid out first, that is further out.
			for (int i = bars.Count - 1; i >= 0; i--)
				if (bars[i].Strip.Parent == _form)
					bars[i].Strip.SendToBack();
			if (mainMenu != null && mainMenu.Strip.Parent == _form)
			{
				mainMenu.Strip.SendToBack();
				_form.MainMenuStrip = (MenuStrip)mainMenu.Strip;
			}
			foreach (Control c in _form.Controls)
				if (c is MdiClient)
					c.BringToFront();
			_form.ResumeLayout(true);
		}

		/// <summary>Runs the item whose shortcut is pressed while the manager's form or one of its windows is active.</summary>
		public bool PreFilterMessage(ref Message m)
		{
			const int WM_KEYDOWN = 0x100, WM_SYSKEYDOWN = 0x104;
			if ((m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN) || _form == null || _form.IsDisposed)
				return false;
			Form active = Form.ActiveForm;
			if (active == null || (active != _form && active.MdiParent != _form && active.Owner != _form))
				return false;
			Keys keys = (Keys)(int)m.WParam & Keys.KeyCode;
			return ProcessShortcut(keys | Control.ModifierKeys);
		}

		/// <summary>Clicks the first visible, enabled item with the given shortcut; false when there is none.</summary>
		public bool ProcessShortcut(Keys keys)
		{
			if (keys == Keys.None)
				return false;
			foreach (BarItem item in _items)
			{
				if (item.Shortcut != Shortcut.None && (Keys)item.Shortcut == keys && item.Enabled && item.Visible)
				{
					item.PerformClick();
					return true;
				}
			}
			return false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_filterAdded)
					System.Windows.Forms.Application.RemoveMessageFilter(this);
				_filterAdded = false;
				foreach (CommandBar cb in _barControls.Values)
				{
					cb.Detach();
					cb.Strip.Dispose();
				}
				_barControls.Clear();
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>The bar manager of an application's main form.</summary>
	public class MainFrameBarManager : BarManager
	{
		private readonly CommandBarManager _commandBarManager;

		public MainFrameBarManager() { _commandBarManager = new CommandBarManager(this); }

		public MainFrameBarManager(IContainer container, Form form) : base(container, form)
		{
			_commandBarManager = new CommandBarManager(this);
		}

		/// <summary>Whether user changes to the bars are dropped at each start.</summary>
		public bool ResetCustomization { get; set; }

		public CommandBarManager GetCommandBarManager() { return _commandBarManager; }
	}

	/// <summary>A context menu showing the items of its ParentBarItem.</summary>
	public class PopupMenu : Component
	{
		private ContextMenuStrip _strip;

		public PopupMenu() { }

		public PopupMenu(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		public ParentBarItem ParentBarItem { get; set; }

		/// <summary>The control the menu was last shown on.</summary>
		public Control SourceControl { get; private set; }

		/// <summary>Raised before the menu shows; setting Cancel keeps it closed.</summary>
		public event CancelMouseEventHandler BeforePopup;

		public bool IsShowing { get { return _strip != null && _strip.Visible; } }

		/// <summary>Shows the menu at the given point of the control.</summary>
		public void Show(Control control, Point point)
		{
			SourceControl = control;
			CancelMouseEventArgs e = new CancelMouseEventArgs(new MouseEventArgs(MouseButtons.Right, 1, point.X, point.Y, 0));
			if (BeforePopup != null)
				BeforePopup(this, e);
			if (e.Cancel || ParentBarItem == null)
				return;
			if (_strip == null)
			{
				_strip = new ContextMenuStrip();
				_strip.Closed += delegate { if (ParentBarItem != null) ParentBarItem.OnPopupClosed(); };
			}
			ParentBarItem.OnPopup();
			BarManager owner = ParentBarItem.Manager;
			ParentBarItem.FillDropDown(_strip.Items, owner);
			if (owner != null)
				_strip.RenderMode = owner.RenderMode;
			_strip.Show(control, point);
		}

		/// <summary>Closes the menu if it is open.</summary>
		public void Hide()
		{
			if (_strip != null)
				_strip.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _strip != null)
				_strip.Dispose();
			base.Dispose(disposing);
		}
	}

	/// <summary>Opens a control's popup menu on a right click or the menu key.</summary>
	public class PopupMenusManager : Component
	{
		private readonly Dictionary<Control, PopupMenu> _menus = new Dictionary<Control, PopupMenu>();

		public PopupMenu GetXPContextMenu(Control control)
		{
			PopupMenu menu;
			return control != null && _menus.TryGetValue(control, out menu) ? menu : null;
		}

		/// <summary>Attaches the menu to the control; a null menu detaches the control's menu.</summary>
		public void SetXPContextMenu(Control control, PopupMenu menu)
		{
			if (control == null)
				return;
			if (_menus.ContainsKey(control))
			{
				control.MouseUp -= ControlMouseUp;
				control.KeyUp -= ControlKeyUp;
				_menus.Remove(control);
			}
			if (menu != null)
			{
				_menus[control] = menu;
				control.MouseUp += ControlMouseUp;
				control.KeyUp += ControlKeyUp;
			}
		}

		private void ControlMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
				ShowFor((Control)sender, e.Location);
		}

		private void ControlKeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Apps || (e.KeyCode == Keys.F10 && e.Shift))
				ShowFor((Control)sender, new Point(0, 0));
		}

		private void ShowFor(Control control, Point point)
		{
			PopupMenu menu;
			if (_menus.TryGetValue(control, out menu))
				menu.Show(control, point);
		}
	}

	/// <summary>The dialog in which the user customizes the bars; it shows the panel it is given.</summary>
	public class CustomizationDialog
	{
		private readonly BarManager _manager;
		internal CustomizationDialog(BarManager manager) { _manager = manager; }

		public CustomizationPanel Panel { get; private set; }

		public void SetCustomizationPanel(CustomizationPanel panel)
		{
			Panel = panel;
			if (panel != null)
				panel.Manager = _manager;
		}
	}

	/// <summary>List of the menu items of a category, with text and shortcut columns.</summary>
	public class MenuGridControlBase : ListView
	{
		private int TextColumnWidth = 100;
		private int ShortcutColumnWidth = 60;

		public MenuGridControlBase()
		{
			View = View.Details;
			FullRowSelect = true;
			Columns.Add("Command");
			Columns.Add("Shortcut");
		}

		/// <summary>Lists the given items.</summary>
		public void ShowItems(IEnumerable items)
		{
			Items.Clear();
			foreach (BarItem item in items)
			{
				if (item.IsSeparator)
					continue;
				string shortcut = item.Shortcut == Shortcut.None ? "" : ((Keys)item.Shortcut).ToString();
				ListViewItem row = new ListViewItem(new string[] { item.Text.Replace("&", ""), shortcut });
				row.Tag = item;
				Items.Add(row);
			}
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			if (Columns.Count == 2)
			{
				Columns[0].Width = TextColumnWidth;
				Columns[1].Width = ShortcutColumnWidth;
			}
			base.OnLayout(levent);
		}
	}

	/// <summary>The menu item list of the customization panel.</summary>
	public class MenuGridControlCustomizable : MenuGridControlBase
	{
	}

	/// <summary>
	/// Customization panel: tool bar list (first tab), categories and their commands (second tab),
	/// options (third tab).
	/// </summary>
	public class CustomizationPanel : UserControl
	{
		protected TabControl tabControl = new TabControl();
		protected TabPage tabPage1 = new TabPage("Toolbars");
		protected TabPage tabPage2 = new TabPage("Commands");
		protected TabPage tabPage3 = new TabPage("Options");
		protected Label label1 = new Label(), label2 = new Label(), label3 = new Label(), label4 = new Label(),
			label5 = new Label(), label6 = new Label(), label7 = new Label();
		protected Button newButton = new Button(), deleteButton = new Button(), resetButton = new Button(),
			closeButton = new Button(), cmdModify = new Button(), catMoveDown = new Button(), catMoveUp = new Button(),
			resetPartialMenusBtn = new Button(), resetCustomizationButton = new Button();
		protected CheckedListBox toolbarList = new CheckedListBox();
		protected TreeView catView = new TreeView();
		protected Panel gridHostPanel = new Panel();
		protected CheckBox alwaysFullMenus = new CheckBox(), expandAfterDelay = new CheckBox(), largeIcons = new CheckBox();
		private readonly MenuGridControlCustomizable _grid = new MenuGridControlCustomizable();
		private BarManager _manager;

		public CustomizationPanel()
		{
			label1.Text = "Toolbars:";
			label1.SetBounds(8, 8, 200, 16);
			toolbarList.SetBounds(8, 28, 300, 150);
			toolbarList.ItemCheck += ToolbarChecked;
			newButton.Text = "New...";
			deleteButton.Text = "Delete";
			resetButton.Text = "Reset";
			newButton.SetBounds(320, 28, 90, 24);
			deleteButton.SetBounds(320, 58, 90, 24);
			resetButton.SetBounds(320, 88, 90, 24);
			tabPage1.Controls.AddRange(new Control[] { label1, toolbarList, newButton, deleteButton, resetButton });

			// Order matters: the commands grid host comes first and the category tree seventh.
			gridHostPanel.SetBounds(200, 28, 272, 137);
			_grid.Dock = DockStyle.Fill;
			gridHostPanel.Controls.Add(_grid);
			label2.Text = "Categories:";
			label2.SetBounds(8, 8, 180, 16);
			label3.Text = "Commands:";
			cmdModify.Text = "Modify";
			catMoveUp.Text = "Up";
			catMoveDown.Text = "Down";
			catMoveUp.SetBounds(8, 170, 60, 24);
			catMoveDown.SetBounds(72, 170, 60, 24);
			catView.SetBounds(8, 28, 180, 137);
			catView.HideSelection = false;
			catView.AfterSelect += CategorySelected;
			tabPage2.Controls.AddRange(new Control[] { gridHostPanel, label2, label3, cmdModify, catMoveUp, catMoveDown, catView });

			alwaysFullMenus.Text = "Always show full menus";
			expandAfterDelay.Text = "Show full menus after a short delay";
			largeIcons.Text = "Large icons";
			resetPartialMenusBtn.Text = "Reset my usage data";
			resetCustomizationButton.Text = "Reset";
			label4.Text = label5.Text = "";
			label6.BorderStyle = label7.BorderStyle = BorderStyle.Fixed3D;
			alwaysFullMenus.SetBounds(8, 8, 300, 20);
			expandAfterDelay.SetBounds(8, 32, 300, 20);
			largeIcons.SetBounds(8, 56, 300, 20);
			resetPartialMenusBtn.SetBounds(8, 84, 160, 24);
			tabPage3.Controls.AddRange(new Control[] { alwaysFullMenus, expandAfterDelay, label4, label5, largeIcons,
				resetPartialMenusBtn, label6, label7, resetCustomizationButton });

			tabControl.TabPages.AddRange(new TabPage[] { tabPage1, tabPage2, tabPage3 });
			tabControl.SetBounds(8, 8, 495, 226);
			closeButton.Text = "Close";
			closeButton.Click += delegate { Form f = FindForm(); if (f != null) f.Close(); };
			Controls.AddRange(new Control[] { tabControl, closeButton });
		}

		/// <summary>The manager whose bars and categories the panel shows.</summary>
		internal BarManager Manager
		{
			get { return _manager; }
			set { _manager = value; FillLists(); }
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			FillLists();
			OnDialogVisibiltyChanged();
		}

		/// <summary>Called when the dialog holding the panel is shown or hidden.</summary>
		protected virtual void OnDialogVisibiltyChanged()
		{
		}

		private void FillLists()
		{
			toolbarList.Items.Clear();
			catView.Nodes.Clear();
			if (_manager == null)
				return;
			foreach (Bar bar in _manager.Bars)
				toolbarList.Items.Add(bar.BarName, (bar.BarStyle & BarStyle.Visible) != 0);
			foreach (object category in _manager.Categories)
				catView.Nodes.Add(Convert.ToString(category));
		}

		private void ToolbarChecked(object sender, ItemCheckEventArgs e)
		{
			if (_manager == null || e.Index >= _manager.Bars.Count)
				return;
			Bar bar = _manager.Bars[e.Index];
			if (!bar.AllowHiding && e.NewValue == CheckState.Unchecked)
			{
				e.NewValue = CheckState.Checked;
				return;
			}
			bar.BarStyle = e.NewValue == CheckState.Checked ? bar.BarStyle | BarStyle.Visible : bar.BarStyle & ~BarStyle.Visible;
		}

		private void CategorySelected(object sender, TreeViewEventArgs e)
		{
			if (_manager == null || e.Node == null)
				return;
			List<BarItem> items = new List<BarItem>();
			foreach (BarItem item in _manager.Items)
				if (item.CategoryIndex == e.Node.Index)
					items.Add(item);
			_grid.ShowItems(items);
		}
	}
}
