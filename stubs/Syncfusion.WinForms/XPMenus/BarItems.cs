// Stand-in for the Syncfusion XP menus bar items (BarItem, ParentBarItem, DropDownBarItem,
// ComboBoxBarItem, StaticBarItem, MdiListBarItem), written on plain Windows Forms tool strips.
// A bar item is a command: it holds text, image, state and the Click event, and every menu, bar
// or popup that shows it makes its own tool strip item from it.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	public class ContainmentChangedEventArgs : EventArgs
	{
		public ContainmentChangedEventArgs(object container) { Container = container; }
		/// <summary>The manager or parent item the bar item was added to or removed from.</summary>
		public object Container { get; private set; }
	}

	public delegate void ContainmentChangedEventHandler(object sender, ContainmentChangedEventArgs args);

	/// <summary>Ordered list of bar items, telling its owner of each change.</summary>
	public class BarItems : Collection<BarItem>
	{
		private readonly Action<BarItem, bool> _changed;

		internal BarItems(Action<BarItem, bool> changed) { _changed = changed; }

		/// <summary>Index of the given object, or -1 when it is no bar item of this list.</summary>
		public int IndexOf(object item)
		{
			BarItem barItem = item as BarItem;
			return barItem == null ? -1 : base.IndexOf(barItem);
		}

		protected override void InsertItem(int index, BarItem item)
		{
			base.InsertItem(index, item);
			_changed(item, true);
		}

		protected override void RemoveItem(int index)
		{
			BarItem item = this[index];
			base.RemoveItem(index);
			_changed(item, false);
		}

		protected override void SetItem(int index, BarItem item)
		{
			BarItem old = this[index];
			base.SetItem(index, item);
			_changed(old, false);
			_changed(item, true);
		}

		protected override void ClearItems()
		{
			List<BarItem> old = new List<BarItem>(this);
			base.ClearItems();
			foreach (BarItem item in old)
				_changed(item, false);
		}
	}

	/// <summary>A command shown as a menu entry or a tool bar button.</summary>
	[ToolboxItem(false)]
	public class BarItem : Component
	{
		private string _text = "";
		private bool _visible = true;
		private bool _enabled = true;
		private bool _checked;
		private int _imageIndex = -1;
		private string _tooltip = "";
		private Shortcut _shortcut = Shortcut.None;
		private BarManager _manager;
		private readonly List<ToolStripItem> _views = new List<ToolStripItem>();

		public BarItem() { }
		public BarItem(string text) { _text = text ?? ""; }

		public virtual string Text
		{
			get { return _text; }
			set { _text = value ?? ""; UpdateViews(); }
		}

		public bool Visible
		{
			get { return _visible; }
			set { if (_visible != value) { _visible = value; UpdateViews(); } }
		}

		public bool Enabled
		{
			get { return _enabled; }
			set { if (_enabled != value) { _enabled = value; UpdateViews(); } }
		}

		public bool Checked
		{
			get { return _checked; }
			set { if (_checked != value) { _checked = value; UpdateViews(); } }
		}

		public int ImageIndex
		{
			get { return _imageIndex; }
			set { _imageIndex = value; UpdateViews(); }
		}

		public string Tooltip
		{
			get { return _tooltip; }
			set { _tooltip = value ?? ""; UpdateViews(); }
		}

		public Shortcut Shortcut
		{
			get { return _shortcut; }
			set { _shortcut = value; UpdateViews(); }
		}

		/// <summary>Index into the manager's Categories list; -1 when in no category.</summary>
		public int CategoryIndex { get; set; } = -1;

		public string ID { get; set; }

		/// <summary>Whether the user may move or remove the item when customizing.</summary>
		public bool Customizable { get; set; } = true;

		/// <summary>The manager whose Items hold this item, or null.</summary>
		public BarManager Manager
		{
			get { return _manager; }
		}

		internal void SetManager(BarManager manager)
		{
			_manager = manager;
			OnContainmentChanged(new ContainmentChangedEventArgs(manager));
		}

		public event EventHandler Click;
		/// <summary>Raised when the mouse moves onto one of the item's entries.</summary>
		public event EventHandler Selected;
		/// <summary>Raised when the mouse leaves one of the item's entries.</summary>
		public event EventHandler Unselected;
		public event ContainmentChangedEventHandler ContainmentChanged;

		/// <summary>Raises Click, as a user click does, unless the item is disabled.</summary>
		public void PerformClick()
		{
			if (_enabled)
				OnClick(EventArgs.Empty);
		}

		protected virtual void OnClick(EventArgs e)
		{
			if (Click != null)
				Click(this, e);
		}

		protected internal virtual void OnContainmentChanged(ContainmentChangedEventArgs args)
		{
			if (ContainmentChanged != null)
				ContainmentChanged(this, args);
		}

		internal bool IsSeparator { get { return _text == "-"; } }

		internal Image GetImage(BarManager owner)
		{
			BarManager mgr = _manager ?? owner;
			if (mgr == null || mgr.ImageList == null || _imageIndex < 0 || _imageIndex >= mgr.ImageList.Images.Count)
				return null;
			return mgr.ImageList.Images[_imageIndex];
		}

		/// <summary>Adds the entries that show this item in a drop-down menu.</summary>
		internal virtual void AddMenuViews(ToolStripItemCollection target, BarManager owner)
		{
			target.Add(CreateMenuView(owner));
		}

		internal virtual ToolStripItem CreateMenuView(BarManager owner)
		{
			if (IsSeparator)
				return Track(new ToolStripSeparator(), owner);
			ToolStripMenuItem view = new ToolStripMenuItem();
			view.Click += delegate { PerformClick(); };
			return Track(view, owner);
		}

		internal virtual ToolStripItem CreateToolView(BarManager owner)
		{
			if (IsSeparator)
				return Track(new ToolStripSeparator(), owner);
			ToolStripButton view = new ToolStripButton();
			view.Click += delegate { PerformClick(); };
			return Track(view, owner);
		}

		/// <summary>Keeps the view in step with this item until the view is disposed.</summary>
		protected ToolStripItem Track(ToolStripItem view, BarManager owner)
		{
			view.Tag = owner;
			_views.Add(view);
			view.Disposed += delegate { _views.Remove(view); };
			view.MouseEnter += delegate { if (Selected != null) Selected(this, EventArgs.Empty); };
			view.MouseLeave += delegate { if (Unselected != null) Unselected(this, EventArgs.Empty); };
			ApplyState(view);
			return view;
		}

		protected void UpdateViews()
		{
			foreach (ToolStripItem view in _views.ToArray())
				ApplyState(view);
		}

		internal virtual void ApplyState(ToolStripItem view)
		{
			bool shown = view.Available;
			view.Available = _visible;
			// Mono does not lay a strip out again when one of its items shows or hides.
			if (shown != _visible && view.Owner != null)
				view.Owner.PerformLayout();
			if (view is ToolStripSeparator)
				return;
			BarManager owner = view.Tag as BarManager;
			view.Enabled = _enabled;
			view.ToolTipText = _tooltip;
			Image image = GetImage(owner);
			view.Image = image;
			view.Text = _text;
			ToolStripMenuItem menuItem = view as ToolStripMenuItem;
			if (menuItem != null)
			{
				menuItem.Checked = _checked;
				menuItem.ShortcutKeyDisplayString = _shortcut == Shortcut.None ? null
					: TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)_shortcut);
				menuItem.ShowShortcutKeys = _shortcut != Shortcut.None;
				return;
			}
			ToolStripButton button = view as ToolStripButton;
			if (button != null)
				button.Checked = _checked;
			if (button != null || view is ToolStripDropDownItem)
			{
				// On a tool bar an item with an image shows only the image; the text goes to the tip.
				view.DisplayStyle = image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
				if (string.IsNullOrEmpty(_tooltip))
					view.ToolTipText = _text.Replace("&", "");
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				foreach (ToolStripItem view in _views.ToArray())
					view.Dispose();
			base.Dispose(disposing);
		}
	}

	/// <summary>A bar item that opens a sub menu of other bar items.</summary>
	public class ParentBarItem : BarItem
	{
		private readonly BarItems _items;

		public ParentBarItem()
		{
			_items = new BarItems(ItemsChanged);
		}

		public ParentBarItem(string text) : this() { Text = text; }

		public BarItems Items { get { return _items; } }

		public void RemoveItem(BarItem item)
		{
			_items.Remove(item);
		}

		/// <summary>Raised just before the sub menu opens, so handlers can bring the items up to date.</summary>
		public event EventHandler Popup;
		public event EventHandler PopupClosed;

		internal void OnPopup()
		{
			if (Popup != null)
				Popup(this, EventArgs.Empty);
		}

		internal void OnPopupClosed()
		{
			if (PopupClosed != null)
				PopupClosed(this, EventArgs.Empty);
		}

		private void ItemsChanged(BarItem item, bool added)
		{
			item.OnContainmentChanged(new ContainmentChangedEventArgs(added ? this : null));
		}

		/// <summary>Fills a drop-down with fresh entries for the current items.</summary>
		internal void FillDropDown(ToolStripItemCollection target, BarManager owner)
		{
			List<ToolStripItem> old = new List<ToolStripItem>();
			foreach (ToolStripItem view in target)
				old.Add(view);
			target.Clear();
			foreach (ToolStripItem view in old)
				view.Dispose();
			foreach (BarItem item in _items)
				item.AddMenuViews(target, owner);
		}

		internal override ToolStripItem CreateMenuView(BarManager owner)
		{
			return Track(WithSubMenu(new ToolStripMenuItem(), owner), owner);
		}

		internal override ToolStripItem CreateToolView(BarManager owner)
		{
			return Track(WithSubMenu(new ToolStripDropDownButton(), owner), owner);
		}

		/// <summary>Gives the entry a sub menu whose entries are made anew each time it opens.</summary>
		private ToolStripDropDownItem WithSubMenu(ToolStripDropDownItem view, BarManager owner)
		{
			// A placeholder lets the entry show its sub menu arrow until it first opens.
			view.DropDownItems.Add(new ToolStripMenuItem());
			view.DropDownOpening += delegate
			{
				OnPopup();
				FillDropDown(view.DropDownItems, owner);
			};
			view.DropDownClosed += delegate { OnPopupClosed(); };
			return view;
		}
	}

	/// <summary>A bar item with a button part that clicks and an arrow part that opens a popup container.</summary>
	public class DropDownBarItem : BarItem
	{
		public PopupControlContainer PopupControlContainer { get; set; }

		internal override ToolStripItem CreateToolView(BarManager owner)
		{
			ToolStripSplitButton view = new ToolStripSplitButton();
			view.ButtonClick += delegate { PerformClick(); };
			view.MouseDown += delegate (object sender, MouseEventArgs e)
			{
				if (e.Button != MouseButtons.Left || PopupControlContainer == null || !Enabled)
					return;
				if (e.X >= view.ButtonBounds.Right && view.Owner != null)
					PopupControlContainer.ShowPopup(view.Owner.PointToScreen(new Point(view.Bounds.Left, view.Bounds.Bottom)));
			};
			return Track(view, owner);
		}
	}

	/// <summary>A bar item showing a combo box; Click is raised when the user picks or enters a value.</summary>
	public class ComboBoxBarItem : BarItem
	{
		private readonly StringCollection _choices = new StringCollection();
		private string _textBoxValue = "";
		private bool _editable;
		private int _minWidth = 75;
		private bool _syncing;

		public StringCollection ChoiceList { get { return _choices; } }

		public bool Editable
		{
			get { return _editable; }
			set { _editable = value; UpdateViews(); }
		}

		public string TextBoxValue
		{
			get { return _textBoxValue; }
			set { _textBoxValue = value ?? ""; UpdateViews(); }
		}

		public int MinWidth
		{
			get { return _minWidth; }
			set { _minWidth = value; UpdateViews(); }
		}

		internal override ToolStripItem CreateMenuView(BarManager owner) { return CreateToolView(owner); }

		internal override ToolStripItem CreateToolView(BarManager owner)
		{
			ToolStripComboBox view = new ToolStripComboBox();
			view.DropDown += delegate { LoadChoices(view); };
			view.SelectedIndexChanged += delegate { UserChanged(view); };
			view.KeyDown += delegate (object sender, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Enter)
					UserChanged(view);
			};
			return Track(view, owner);
		}

		private void LoadChoices(ToolStripComboBox view)
		{
			_syncing = true;
			view.Items.Clear();
			foreach (string s in _choices)
				view.Items.Add(s);
			view.Text = _textBoxValue;
			_syncing = false;
		}

		private void UserChanged(ToolStripComboBox view)
		{
			if (_syncing)
				return;
			_textBoxValue = view.Text;
			UpdateViews();
			PerformClick();
		}

		internal override void ApplyState(ToolStripItem view)
		{
			ToolStripComboBox combo = view as ToolStripComboBox;
			view.Available = Visible;
			view.Enabled = Enabled;
			view.ToolTipText = Tooltip;
			if (combo == null)
				return;
			_syncing = true;
			combo.DropDownStyle = _editable ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
			combo.Width = Math.Max(combo.Width, _minWidth);
			if (!_editable && !combo.Items.Contains(_textBoxValue))
				LoadChoices(combo);
			combo.Text = _textBoxValue;
			if (!_editable)
				combo.SelectedItem = _textBoxValue;
			_syncing = false;
		}
	}

	/// <summary>A bar item that only shows its text.</summary>
	public class StaticBarItem : BarItem
	{
		public StaticBarItem() { }
		public StaticBarItem(string text) : base(text) { }

		internal override ToolStripItem CreateMenuView(BarManager owner) { return CreateToolView(owner); }

		internal override ToolStripItem CreateToolView(BarManager owner)
		{
			return Track(new ToolStripLabel(), owner);
		}
	}

	/// <summary>In a menu, one entry per child window of the manager's form; a click activates that window.</summary>
	public class MdiListBarItem : BarItem
	{
		internal override void AddMenuViews(ToolStripItemCollection target, BarManager owner)
		{
			BarManager mgr = Manager ?? owner;
			Form form = mgr == null ? null : mgr.Form;
			if (form == null || !Visible || form.MdiChildren.Length == 0)
				return;
			target.Add(new ToolStripSeparator());
			int n = 1;
			foreach (Form child in form.MdiChildren)
			{
				if (!child.Visible)
					continue;
				Form window = child;
				ToolStripMenuItem view = new ToolStripMenuItem(string.Format("&{0} {1}", n++, child.Text));
				view.Checked = child == form.ActiveMdiChild;
				view.Click += delegate { window.Activate(); };
				target.Add(view);
			}
		}
	}
}
