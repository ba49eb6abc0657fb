using System;
using System.Collections;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Tools.XPMenus;


namespace TeltaTro.Windows.Framework
{
	/// <summary>
	/// Wraps a Syncfusion context menu, keeping its own item list in step with the parent bar
	/// item's list.
	/// </summary>
	public class PopupMenu
	{
		/* MEMBER DATA */
		
		//wraps and context menu to distinguish a context menu from the 
		//application menu
		private Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu _menu = null;			// internal
		private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem _parentBarItem;	// internal
		private IList _items = new ArrayList();
		/* CTORS */
		

		/// <summary>
		/// Initializes an instance of PopupMenu
		/// </summary>
		public PopupMenu(Control control)
		{

			//create the popup menu bar item
			_menu = new Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu (control.Container);

			//create the parent bar item
			_parentBarItem = new ParentBarItem();
			_menu.ParentBarItem = _parentBarItem;		

			// Items hidden while the popup was open are made visible again on close, so hiding
			// lasts only for one showing.
			_parentBarItem.PopupClosed +=new EventHandler(PopupClosedHandler);

			//handle its before popup event
			_menu.BeforePopup += new Syncfusion.Windows.Forms.CancelMouseEventHandler(BeforePopupHandler);
		}

		/* PUBLIC METHODS */

		private void PopupClosedHandler(object o, EventArgs args)
		{
			foreach (MenuItem item in _hiddenItems)
			{
				item.Visible = true;
			}
			_hiddenItems.Clear ();
		}

		/// <summary>
		/// Adds the control to be managed by this manager
		/// when the control gets a WM_CONTEXTMENU message, this class
		/// will process the refresh and before popup events to handle the menu
		/// </summary>
		public void AddControl (Control control)
		{
			PopupMenusManager.SetXPContextMenu (control, _menu);
		}

		/// <summary>
		/// Releases reference to the given control
		/// </summary>
		public void RemoveControl (Control control)
		{
			PopupMenusManager.SetXPContextMenu (control, (Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu)null);
		}

		/// <summary>
		/// Handles the before popup in case we have to do something nifty
		/// </summary>
		private void BeforePopupHandler(object o, Syncfusion.Windows.Forms.CancelMouseEventArgs e)
		{
			Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu item = o as Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu;
			Control source = item.SourceControl;
			// Assumes the source control sits on a form; a control with no form would throw here.
			Form frm = source.FindForm();
			// An MDI child that is already the active child is left as is; any other form is
			// activated before the menu shows.
			if (frm.MdiParent == null || ((frm.MdiParent != null) &&
				frm.MdiParent.ActiveMdiChild != frm))
			{
				
				if (Form.ActiveForm != frm)
				{

					frm.Activate();
				}
			}

			// When nothing is enabled and disabled items are hidden, the popup is cancelled rather
			// than shown empty. PopupEnabled also hides items as a side effect.
			if (PopupEnabled () || !HideDisabledItems)
			{
				if (BeforePopup != null)
					BeforePopup (o, e.MouseEventArgs);
			}
			else
			{
				e.Cancel = true;
			}
		}

		private bool PopupEnabled ()
		{
			bool yes = false;
			for (int i = 0; i < Count; i++) 
			{
				MenuItem item = this[i];
				bool enabled = ItemEnabled (item);
				// Every item is visited even after one is found enabled, because ItemEnabled also
				// updates visibility along the way.
				yes = yes || enabled;
			}
			return yes;
		}

		private bool MenuEnabled (Menu menu)
		{
			bool yes = false;
			for (int i = 0; i < menu.Count; i++) 
			{
				MenuItem item = menu[i];
				bool enabled = ItemEnabled (item);
				yes = yes || enabled;
			}
			return yes;
		}

		private bool ItemEnabled (MenuItem item)
		{
			if (item is Menu)
			{
				// A submenu is enabled when any of its items is enabled, checked recursively.
				item.Enabled = MenuEnabled (item as Menu);

				if( !item.Enabled && HideDisabledItems) 
				{
					item.Enabled = false;
				}
				else if (!DisableSubMenus )
				{
					// Unless DisableSubMenus is set, a submenu stays enabled even with no enabled
					// items, unless it is being hidden.
					item.Enabled = true;
				}
				if (HideEmptyMenus)
				{
					Menu menu = item as Menu;
					bool itemsEnabled = false;
					for (int i = 0; i < menu.Count; i++)
					{
						itemsEnabled |= menu[i].Visible;
						if (itemsEnabled)
							break;
					}
					item.Visible = itemsEnabled;
					// Hidden items are recorded so PopupClosedHandler can show them again.
					if (!item.Visible)
						_hiddenItems.Add (item);
				}
			}
			if (HideDisabledItems)
			{
				item.Visible = item.Enabled;
				if (!item.Visible)
					_hiddenItems.Add (item);
			}
			return item.Enabled;
		}

		/* PROPERTIES */

		/// <summary>
		/// Gets or sets the id to associate with the popup menu
		/// </summary>
		public virtual string ID
		{
			get 
			{
				return _parentBarItem.ID;
			}
			set 
			{
				_parentBarItem.ID = value;
			}
		}

		/// <summary>
		/// Gets or sets the category that the popup menu will be displayed under when using the IDE
		/// </summary>
		public virtual Int32 CategoryIndex
		{
			get 
			{
				return _parentBarItem.CategoryIndex;
			}
			set 
			{
				_parentBarItem.CategoryIndex = value;
			}


		}

		/// <summary>
		/// Whether disabled items should be hidden instead of shown disabled
		/// </summary>
		public bool HideDisabledItems
		{
			set
			{
				_hideDisabledItems = value;
			}
			get 
			{
				return _hideDisabledItems;
			}
		}

		/// <summary>
		/// Whether submenus should be disabled if their items are empty and disabled
		/// </summary>
		public bool DisableSubMenus
		{
			set
			{
				_disableSubMenus = value;
			}
			get 
			{
				return _disableSubMenus;	
			}
		}

		/// <summary>
		/// Whether submenus should be hidden if their items are empty and disabled
		/// </summary>
		public bool HideEmptyMenus
		{
			set
			{
				_hideEmptyMenus = value;
			}
			get 
			{
				return _hideEmptyMenus;
			}
		}


		/// <summary>
		/// Indexer that references the menu item at the given index
		/// </summary>
		public MenuItem this [int index]
		{
			get
			{
				return _items[index] as MenuItem;
			}
		}

		/// <summary>
		/// Determins whether the given item is in this menu
		/// </summary>
		public bool Contains (MenuItem item)
		{
			if (item != null)
			{
				if (_items.Contains (item))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Gets the number of menu items in this menu
		/// </summary>
		public int Count
		{
			get 
			{
				return _items.Count;
			}
		}


		/// <summary>
		/// Adds an item to the parent menu bar item
		/// </summary>
		public void AddItem (MenuItem item)
		{
			_items.Add (item);
			_menu.ParentBarItem.Items.Add (item.InternalItem);
		}

		/// <summary>
		/// Convenience method for adding multiple items at once
		/// </summary>
		public void AddRange (params MenuItem[] items)
		{
			foreach (MenuItem item in items)
			{
				AddItem (item);
			}
		}

		/// <summary>
		/// Inserts a menu item at the given position in this menu
		/// </summary>
		public void InsertItem (int index, MenuItem item)
		{
			_items.Insert (index, item);
			// The wrapper list and the Syncfusion item list are changed together so indexes stay
			// the same in both.
			_menu.ParentBarItem.Items.Insert (index, item.InternalItem);
		}

		/// <summary>
		/// Removes an item from the parent menu bar item
		/// </summary>
		public void Remove (MenuItem item)
		{
			if (item != null)
			{
				if (_items.Contains (item))
				{
					_items.Remove (item);
					_menu.ParentBarItem.RemoveItem (item.InternalItem);
				}
			}
		}

		public void Show (Control c, System.Drawing.Point p)
		{
			_menu.Show (c, p);
		}

		/// <summary>
		/// Removes an item at the given index from the parent menu bar item
		/// </summary>
		public void RemoveAt (int index)
		{
			// An out-of-range index throws from the list before anything is removed.
			MenuItem item = _items[index] as MenuItem;
			Remove (item);
		}

		/// <summary>
		/// Allows direct access to the underlying menu bar
		/// </summary>
		internal Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu InternalPopupMenu
		{
			get 
			{
				return _menu;
			}
			set 
			{
				_menu = value;
			}
		}

		/* EVENTS */

		/// <summary>
		/// Raised when the control receives a WM_CONTEXTMENU message.
		/// Add handler to modify popup menu before it is shown
		/// </summary>
		
		public event System.Windows.Forms.MouseEventHandler BeforePopup;        


		/* MEMBERS */
		private bool _hideEmptyMenus = false;
		private bool _disableSubMenus = false;
		private bool _hideDisabledItems = false;
		private ArrayList _hiddenItems = new ArrayList();

		/// <summary>
		/// Static: Shared manager that attaches the context menus to the controls
		/// </summary>
		static private readonly Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenusManager PopupMenusManager =
			new Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenusManager ();
	}
}
