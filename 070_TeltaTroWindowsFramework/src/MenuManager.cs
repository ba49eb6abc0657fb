using System.Collections;

using System;
using System.ComponentModel;
using System.Windows.Forms;
using TeltaTro.Windows.Controls;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace TeltaTro.Windows.Framework
{
	/// <summary>
	/// Wraps a Syncfusion BarManager so callers work with the framework's Bar, Menu, PopupMenu and
	/// MenuItem types; one document menu is kept visible for the active document view.
	/// </summary>
	public class MenuManager : TeltaTro.Windows.Framework.IMenuManager
	{
		private TeltaTro.Windows.Controls.CustomizationPanel _custPanel;
		protected IApplication app;
		private int _posDocumentFormMenu = 0;
		private bool _bAllowDocumentFormMenuPosition = true;
		private ArrayList _buttonArray = new ArrayList();
		private Hashtable _htControlToPopup = new Hashtable();	

		internal Syncfusion.Windows.Forms.Tools.XPMenus.BarManager Manager
		{
			get{return _sfMgr;}
			set{_sfMgr = value;}
		}

		private Syncfusion.Windows.Forms.Tools.XPMenus.BarManager _sfMgr = null;
		private System.Windows.Forms.ImageList _imageList16x16 = new System.Windows.Forms.ImageList();
		private System.Windows.Forms.ImageList _imageList32x32 = new System.Windows.Forms.ImageList();
		private System.ComponentModel.IContainer components = new System.ComponentModel.Container();

		//
		// Adds support for the Document Form so that when a document form
		// becomes activated we cause the document menu to become visible
		//
		private Bar _mainMenuBar = null;
		private ArrayList _menus = new ArrayList();
		private ArrayList _popupMenus = new ArrayList();
        private Menu _currentDocumentMenu = null;
        private IDocumentView _currentView = null;
		private IApplicationForm _form = null;
		

		/// <summary>
		/// The app argument must not be null; form may be null, in which case the bar manager is
		/// created without a host form and the status bar handlers do nothing until Form is set.
		/// </summary>
		public MenuManager (IApplication app, IApplicationForm form)
		{
			if (app == null)
			{
				throw new ArgumentNullException ("app");
			}
			this.app = app;
			this.app.WindowManager.ActiveDocumentViewChanged +=new EventHandler(WindowManager_ActiveDocumentViewChanged);

			if (form != null)
			{				

				// The bar manager is registered in the components container, so its lifetime
				// follows that container.
				_sfMgr = new MainFrameBarManager (components, (Form)form);
				_form = form;
			}
			else
			{
				_sfMgr = new MainFrameBarManager();
			}

			((MainFrameBarManager)_sfMgr).ResetCustomization = true;
			_custPanel = new TeltaTro.Windows.Controls.CustomizationPanel ();
			_sfMgr.CustomizationDialog.SetCustomizationPanel (_custPanel);		
			_custPanel.Simplify();
			if (_form != null)
				_form.Load += new EventHandler (form_Load);

			((ISupportInitialize)_sfMgr).BeginInit();
            // Configuration is wrapped in BeginInit/EndInit so the bar manager applies the form
            // and image lists as one batch.
            _sfMgr.CurrentBaseFormType = "System.Windows.Forms.Form";
			_sfMgr.Form = (Form)form;
			_sfMgr.ImageList = _imageList16x16;
			_sfMgr.LargeImageList = _imageList32x32;
			((ISupportInitialize)_sfMgr).EndInit();
		}

		#region IMenuManager Members

        public void LockBars()
        {
            ((MainFrameBarManager)_sfMgr).GetCommandBarManager().LockBars();
        }
        public void UnlockBars()
        {
            ((MainFrameBarManager)_sfMgr).GetCommandBarManager().UnLockBars();
        }
        
        public ArrayList Categories
		{
			get {return _sfMgr.Categories;}
		}

		/// <summary>
		/// Returns the application's main menu bar 
		/// </summary>
		public Bar MainMenuBar
		{
			get {return _mainMenuBar;}
		}

		/// <summary>
		/// Gets/Sets the form that the menus will be added to
		/// </summary>
		/// If Form is null, this applies to the application as a whole.  You can
		/// add as many menus, toolbars, etc... as you need to the application level.
		/// If a form is supplied, then it must implement IApplicationForm.
		public Form Form
		{
			get 
			{
				return _sfMgr.Form;
			}
			set
			{
				_sfMgr.Form = value;
				_form = value as IApplicationForm;
			}
		}

		public DisplayStyle Style
		{
			get 
			{
				if (_sfMgr.Style == Syncfusion.Windows.Forms.VisualStyle.Office2003)
					return DisplayStyle.Office2003;
				if (_sfMgr.Style == Syncfusion.Windows.Forms.VisualStyle.OfficeXP)
					return DisplayStyle.OfficeXP;
				else
					return DisplayStyle.Default;
			}
			set 
			{
				if (value == DisplayStyle.Office2003)
					_sfMgr.Style = Syncfusion.Windows.Forms.VisualStyle.Office2003;
				else if (value == DisplayStyle.OfficeXP)
					_sfMgr.Style = Syncfusion.Windows.Forms.VisualStyle.OfficeXP;
				else
					_sfMgr.Style = Syncfusion.Windows.Forms.VisualStyle.Default;

			}
		}

		/// <summary>
		/// Gets/sets the ImageList for the 16x16 icon set
		/// </summary>
		public System.Windows.Forms.ImageList ImageList
		{
			get{return _sfMgr.ImageList;}
			set{_sfMgr.ImageList = value;}
		}

		/// <summary>
		/// Gets/sets the ImageList for the 32x32 icon set
		/// </summary>
		public System.Windows.Forms.ImageList LargeImageList
		{
			get{return _sfMgr.LargeImageList;}
			set{_sfMgr.LargeImageList = value;}
		}

		/// <summary>
		/// Gets/sets whether the manager will move the document from menu
		/// as the active document view changes
		/// </summary>
		public bool AllowDocumentFormMenuPosition
		{
			get{return _bAllowDocumentFormMenuPosition;}
			set{_bAllowDocumentFormMenuPosition = value;}
		}

		/// <summary>
		/// Gets/sets the position of the document-form menu in the main menu control
		/// </summary>
		public int DocumentFormMenuPosition
		{
			get{return _posDocumentFormMenu;}
			set 
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException("not a valid value for DocumentFormMenuPosition property");
				_posDocumentFormMenu = value;
			}
		}

		/// <summary>
		/// Gets the position of the document-form menu, limited to the number
		/// of items on the main menu bar
		/// </summary>
		protected int ValidDocumentFormMenuPosition
		{
			// Clamps the stored position to the bar's item count and writes the clamped value
			// back; with 3 items and a stored 5, the property becomes 3. Requires a main menu bar
			// to have been added.
			get
			{
				if (DocumentFormMenuPosition > _mainMenuBar.Count)
					DocumentFormMenuPosition = _mainMenuBar.Count;
				return DocumentFormMenuPosition;
			}
		}

		/// <summary>
		/// Adds a bar to the manager
		/// </summary>
		public void AddBar(TeltaTro.Windows.Framework.Bar bar)
		{
			_sfMgr.Bars.Add(bar.InternalBar);
			// Only a bar flagged as the main menu bar replaces the main menu reference; the last
			// such bar added wins.
			if (bar.IsMainMenuBar)
				_mainMenuBar = bar;
		}

		/// <summary>
		/// Adds a menu to the manager
		/// </summary>
		public void AddMenu (TeltaTro.Windows.Framework.Menu menu)
		{
			_sfMgr.Items.Add(menu.InternalItem);
			_menus.Add (menu);
			Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem item = menu.InternalItem as Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem;
			if (item != null)
			{
				
				// Opening a top-level menu first activates the managed form, so commands act on
				// that form.
				item.Popup +=new EventHandler(MakeActiveHandler);
			}
		}

		/// <summary>
		/// WARNING: Can be called by TeltaTro.Windows.Framework.Menu and should 
		/// never directly get called.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="ea"></param>
		private void MakeActiveHandler (object sender, EventArgs ea)
		{            
			// Activating only when the form is not already active avoids extra activation events
			// on every click.
			if (Form != null && Form != Form.ActiveForm)
			{
				Form.Activate();
			}
		}

		/// <summary>
		/// Adds a popup menu to the collection of popups maintained by the manager
		/// </summary>
		public void AddPopupMenu (PopupMenu menu)
		{
			_popupMenus.Add (menu);
		}

		/// <summary>
		/// Adds an item to the manager
		/// </summary>
		public void AddItem(MenuItem item)
		{
			_sfMgr.Items.Add (item.InternalItem);
			_buttonArray.Add (item);
			
			item.VisibleChanged +=new EventHandler(ItemVisibilityChanged);
			item.InternalItem.Selected += new EventHandler(ItemSelected);
			item.InternalItem.Unselected += new EventHandler(ItemUnselected);
			// Each item is tracked in the button list, which drives status bar help text,
			// visibility refresh, tool lookup and group checking.
			item.Click +=new EventHandler(MakeActiveHandler);
		}

		private void ItemSelected (object sender, EventArgs e)
		{
			// Help text is shown only when a form with a visible status bar exists; otherwise
			// selection is ignored.
			if (_form != null && _form.StatusBar != null && _form.StatusBar.Visible)
			{
				foreach (MenuItem item in this._buttonArray)
				{
					if (item.InternalItem == sender)
					{
						_form.StatusBar.Text = item.StatusBarText;
						break;
					}
				}
			}
		}
		private void ItemUnselected (object sender, EventArgs e)
		{
			if (_form != null && _form.StatusBar != null && _form.StatusBar.Visible)
			{
				// Setting the text to null makes the status bar show its panels again in place of
				// the help line.
				_form.StatusBar.Text = null;
			}
		}
		
		/// <summary>
		/// DANGER: This event is being wireup to each item in the menu and has
		/// the access to refresh the entire IMenuManager instance.  Do not call this
		/// directly.  Do not wire up to this event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ItemVisibilityChanged (object sender, EventArgs e)
		{
			// A visibility change in one item can leave stray or doubled separators, so every menu
			// and popup that holds the item is tidied.
			MenuItem item = sender as MenuItem;
			if (item != null)
			{
                //refresh menu when visible value has changed
				foreach (Menu menu in _menus)
				{
					if (menu.Contains(item))
						RefreshMenu (menu);
				}
				foreach (PopupMenu popup in _popupMenus)
				{
					if (popup.Contains (item))
						RefreshMenu (popup);
				}
			}
		}

		/// <summary>
		/// Returns a reference to the tool associated with the given name
		/// </summary>
		public MenuItem GetToolItem (string toolName)
		{
			foreach (MenuItem item in _buttonArray)
			{
				if (item.ToolName != null)
				{
					// The first item with a matching tool name wins; items without a tool name are
					// skipped.
					if (item.ToolName.Equals (toolName))
						return item;
				}
			}
			return null;
		}

		/// <summary>
		/// Selects the given item on the menu bar
		/// </summary>
		public void SelectItem (object item)
		{
			MenuItem menuItem = item as MenuItem;
			if (menuItem != null)
			{
				SelectInternalItem (menuItem.InternalItem);
			}
			else
			{
				SelectInternalItem (item);
			}
		}

		/// <summary>
		/// UnChecks items that share that same group number
		/// </summary>
		public void UnCheckItemsByGroup (int groupNumber)
		{
			MenuItem item = null;
			foreach (object o in _buttonArray)
			{
				item = o as MenuItem;
				if( item != null )
				{
					if (item.GroupNumber == groupNumber )
					{
						item.Checked = false;
					}
				}
			}
		}

		#endregion

		private void BeforePopupHandler(object o, Syncfusion.Windows.Forms.CancelMouseEventArgs e)
		{
			Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu popup = o as Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu;
			// Assumes the sender is a Syncfusion popup with a source control; a form is activated,
			// other controls only get focus.
			Control source = popup.SourceControl;

			Form frm = source as Form;
			if (frm != null)
			{
				frm.Activate();
			}
			else
			{
				source.Focus();
			}
		}

		private void WindowManager_ActiveDocumentViewChanged(object sender, EventArgs e)
		{
			if (AllowDocumentFormMenuPosition)
			{
				Handle_ActiveDocumentViewChanged (app.WindowManager.ActiveDocumentView);
			}
		}

		
		/// <summary>
		/// Virtual method.
		/// Allows derived classes to build in their own procedure for 
		/// looking up a new menu item to set as the active document view's menu.
		/// </summary>
		protected virtual bool Handle_ActiveDocumentViewChanged (IDocumentView documentView)
		{
			// The view is stored before the null check so a cleared view is also remembered.
			_currentView = documentView;

			if (documentView == null)
			{
				// there is no active document view, so turn off the document
				// menu, but only warn if its visible
				if (_currentDocumentMenu != null)
				{
					if (_currentDocumentMenu.Visible == true)
						_currentDocumentMenu.Visible = false;
				}
				return true;
			}

			//first determine if we have any specific popup or menu tied to the document.
			PopupMenu popup = documentView.PopupMenu;
			if (popup == null)
			{
				// A view with no popup of its own falls back to the popup registered under its
				// initial menu id.
				popup = GetPopupMenuById(documentView.InitialMenuId);
			}

			if (documentView.Menu == null)
			{
				// The menu looked up by id is stored back on the view, so later activations reuse
				// it without a lookup.
				documentView.Menu = GetMenuById (documentView.InitialMenuId);
			}
			
			if (documentView.Menu != null)
			{
				// Switching views hides the previous document menu before showing the new one, so
				// at most one stays visible.
				if (documentView.Menu != _currentDocumentMenu)
				{
					//hide the old one
					if (_currentDocumentMenu != null)
					{
						if (_currentDocumentMenu.Visible == true)
							_currentDocumentMenu.Visible = false;
					}
					_currentDocumentMenu = documentView.Menu;
					if (_currentDocumentMenu.Visible == false)
						_currentDocumentMenu.Visible = true;
				}
				else
				{
					if (_currentDocumentMenu != null)
					{
						if (_currentDocumentMenu.Visible == false)
							_currentDocumentMenu.Visible = true;
					}
				}

				return true;
			}
			// False tells overriding classes that no menu was found for this view.
			return false;
		}

		public TeltaTro.Windows.Framework.Menu GetMenuById (string menuId)
		{
			for (int count = 0; count < _menus.Count; count++)
			{
				TeltaTro.Windows.Framework.Menu menu = _menus[count] as TeltaTro.Windows.Framework.Menu;
				if (menu != null)
				{
					if (menu.ID == menuId)
						return menu;
				}
			}

			return null;
		}

		public TeltaTro.Windows.Framework.Menu GetMenu (string name)
		{
			// Matching tries the exact text, then a trimmed lower-case compare, then the same with
			// ampersands removed, so "&File" matches "file". A null name throws here.
			string wanted = name.Trim().ToLower();
			string menuText = null;
			for (int i = 0; i< _menus.Count; i ++)
			{
				// find the tool strip menu item that corresponds to the menu
				TeltaTro.Windows.Framework.Menu menu = _menus[i] as TeltaTro.Windows.Framework.Menu;
				if (menu != null && menu.Text != null)
				{									
					if (menu.Text.Equals(name))					
						return menu;
					
					menuText = menu.Text.Trim().ToLower();
					if(menuText.Equals(wanted))
						return menu;

					if(menuText.IndexOf("&")!=-1)
					{
						menuText=menuText.Replace("&","");
						if(menuText.Equals(wanted))
							return menu;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Gets the PopupMenu by the given id
		/// </summary>
		public PopupMenu GetPopupMenuById (string menuId)
		{
			for (int count = 0; count < _popupMenus.Count; count++)
			{
				PopupMenu popup = _popupMenus[count] as PopupMenu;
				if (popup != null)
				{
					if (popup.ID == menuId)
						return popup;
				}
			}		
			return null;
		}

		private MenuItem GetMenuItemAt (object menuObject, int idx)
		{
			Menu menu = menuObject as TeltaTro.Windows.Framework.Menu;
			if (menu != null)
			{
				return menu[idx];
			}
			PopupMenu popupMenu = menuObject as PopupMenu;
			if (popupMenu != null)
			{
				return popupMenu[idx];
			}
			return null;

		}
		private int GetMenuCount (object menuObject)
		{
			Menu menu = menuObject as TeltaTro.Windows.Framework.Menu;
			if (menu != null)
			{
				return menu.Count;
			}
			PopupMenu popupMenu = menuObject as PopupMenu;
			if (popupMenu != null)
			{
				return popupMenu.Count;
			}

			return 0;
		}

		private MenuItem RemoveMenuItemAt (object menuObject, int idx)
		{
			MenuItem item = null;
			Menu menu = menuObject as TeltaTro.Windows.Framework.Menu;
			if (menu != null)
			{
				// Only one of the two casts can succeed, so at most one branch removes an item.
				item = menu[idx];
				menu.RemoveAt (idx);
			}
			PopupMenu popupMenu = menuObject as PopupMenu;
			if (popupMenu != null)
			{
				item = popupMenu[idx];
				popupMenu.RemoveAt(idx);
			}
			return item;
		}
		private void InsertMenuItemAt (object menuObject, MenuItem item, int idx)
		{
			Menu menu = menuObject as TeltaTro.Windows.Framework.Menu;
			if (menu != null)
			{
				menu.InsertItem(idx, item);
			}
			PopupMenu popupMenu = menuObject as PopupMenu;
			if (popupMenu != null)
			{
				popupMenu.InsertItem(idx, item);
			}
		}

		/// <summary>
		/// Tidies separators (items with text "-") after visibility changes. Removed separators are
		/// parked in the HiddenSeparator property of the item before them so they can be restored
		/// later.
		/// </summary>
		internal void RefreshMenu (object mnu)
		{	
			int firstVisibleItemPos = -1;
			int lastVisibleItemPos = -1;
			MenuItem item;
			int itemCount = GetMenuCount(mnu);

			//find first visible item and last visible item
			for (int i = 0; i < itemCount; i++)
			{
				item = GetMenuItemAt (mnu, i);
				// Separators never count as visible items; with items [A, -, B] and B hidden, the
				// last visible position is 0.
				if (!item.Text.Equals("-") && item.Visible == true)
				{
					if (firstVisibleItemPos == -1)
						firstVisibleItemPos = i;
					lastVisibleItemPos = i;
				}
			}

			//-remove separator that is after lastVisibleItem and move it to item 
			//before lastvisibleItem (remove it if before lastvisibleItem there's also a separator )
			if (itemCount - 1 > lastVisibleItemPos)
			{
				// Only the first separator found scanning back from the end is parked; the loop
				// then stops.
				for (int i = itemCount - 1 ; i > lastVisibleItemPos; i --)
				{
					item = GetMenuItemAt (mnu, i);

					if (item.Text.Equals("-"))
					{
						//previous item may be invisible and may already have a separator
						//in that case the item will be deleted
						MenuItem prevItem = GetMenuItemAt (mnu,i - 1);
						// Assumes an item exists before the separator; a separator at index 0
						// would make i - 1 negative.
						prevItem.HiddenSeparator = RemoveMenuItemAt(mnu, i);						
						break;
					}
				}
			}

			//do the same with firstVisibleItem
			if (firstVisibleItemPos > 0)
			{
				// Starting at 1 leaves index 0 alone, since index 0 has no earlier item to hold a
				// parked separator.
				for (int i = 1 ; i < firstVisibleItemPos; i ++)
				{
					item = GetMenuItemAt (mnu, i);

					if (item.Text.Equals("-"))
					{
						//previous item may be invisible and may already have a separator
						//in that case the item will be deleted
						MenuItem prevItem = GetMenuItemAt (mnu,i -1 );
						prevItem.HiddenSeparator = RemoveMenuItemAt(mnu, i);		
						break;
					}
				}
			}

			//delete duplicated separators which are on top of each other
			//this might happen if visibility of items changed and suddendly there are
			//multiple separators next to each other
			//if one of them is not visible, insert it in "HiddenSeparator" property
			//of previous item
			bool activeSeparatorAvailable = false;
			// Scans from the end so removing an item does not shift the indexes still to be
			// visited.
			for (int i = GetMenuCount(mnu) - 1; i >= 0; i--)
			{
				item = GetMenuItemAt (mnu, i);
				bool itemIsSeparator = item.Text.Equals ("-");
				// A separator directly above another visible separator, with only hidden items
				// between them, is parked on the item before it.
				if (itemIsSeparator!= false && activeSeparatorAvailable && i > 0)
				{
					MenuItem prevItem = GetMenuItemAt (mnu,i - 1);
					prevItem.HiddenSeparator = RemoveMenuItemAt(mnu, i);
					activeSeparatorAvailable = true;
				}
				else if (item.Visible == true)
				{
					// Hidden items do not reset the flag, so separators split only by hidden
					// entries are still seen as adjacent.
					activeSeparatorAvailable = itemIsSeparator;
				}
			}


			//inserts first hidden separator which comes after an visible item, to the first
			//visible item (if there's any)
			bool lastWasntFirstSeparator = false;
			// Restores at most one parked separator: the first one found, scanning back, whose
			// owner follows a visible non-separator and is preceded by a visible item.
			for (int i = GetMenuCount(mnu) - 1; i >= 0; i--)
			{
				MenuItem menuItem = GetMenuItemAt (mnu, i);
				
				if (lastWasntFirstSeparator && menuItem.HiddenSeparator != null)
				{
					//find first visible item in front of i
					bool visibleItemAfterHiddenSeparator = false;
					for (int j = i; j >= 0; j--)
					{
						MenuItem itemInFront = GetMenuItemAt (mnu, j);
						if (itemInFront.Visible == true)
						{
							visibleItemAfterHiddenSeparator = !itemInFront.Text.Equals("-");
							break;
						}
					}

					if (visibleItemAfterHiddenSeparator == true)
					{
						// The separator goes back right after the item that held it, then that
						// item's slot is cleared.
						InsertMenuItemAt(mnu, menuItem.HiddenSeparator, i + 1);
						menuItem.HiddenSeparator = null;
						break;
					}
				}

				if (menuItem.Visible == true)
				{
					if (menuItem.Text.Equals("-"))
						lastWasntFirstSeparator	= false;
					else
						lastWasntFirstSeparator	= true;
				}

			}

		}


		/// <summary>
		/// When the shell notifies the client about the clicked item, there are arguments about the
		/// item that was clicked.
		/// </summary>
		/// <param name="clickEventSource"></param>
		internal void SelectInternalItem(object clickEventSource)
		{			
			// find the item that corresponds to the identifier
			MenuItem item = null;
			foreach (object o in _buttonArray)
			{
				item = o as MenuItem;
				if( item != null )
				{
					if (item.InternalItem == clickEventSource)
						break;
					item = null;
				}
			}
			
			// Group 0 means no group; grouped items act like radio buttons, with only the clicked
			// one left checked.
			if(item != null && item.GroupNumber != 0)// if the tool is in a group
			{
				// find all the items in the buttonArray that are on the same group
				MenuItem member = null;
				foreach (object o in _buttonArray)
				{
					member = o as MenuItem;
					if( member != null )
					{
						if (member.GroupNumber == item.GroupNumber && (member != item))
							member.Checked = false;
					}
				}
				
				item.Checked = true;
			}	
		}

		private void form_Load(object sender, EventArgs e)
		{
			Form frm = sender as Form;
			if (frm != null)
			{
				// Uses the sender's text length as the check but copies the text from the stored
				// form, which is the same object only when the form was given at construction.
				if (frm.Text.Length > 0)
				{
					_custPanel.CategoryText = _form.Text;			
				}
			}
		}

	}
}
