using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Syncfusion.Windows.Forms;

namespace TeltaTro.Windows.Framework
{
	/// <summary>
	/// Represents a basic element in the Menu hierarchy.
	/// </summary>
#if DEBUG
	[System.Runtime.InteropServices.ComVisible(false)]
#else
	[Obfuscation(Feature="renaming",ApplyToMembers=true)]
#endif
	public class MenuItem
	{
		private BarItem _barItem=null;
		private int _groupID=0;
		private string _toolName=null;
		private string _statusBarText= null;
		private MenuItem _hiddenSeparator= null;

		/// <summary>
		/// MenuItem constructor
		/// </summary>
		public MenuItem()
		{
			_barItem=new BarItem();
		} // end MenuItem constructor
	
		/// <summary>
		/// Gets or sets the text on the MenuItem.
		/// </summary>
		public virtual string Text
		{
			get
			{
				return InternalItem.Text;
			}	
			set
			{
				InternalItem.Text=value;
			}
        } // end of Text
		
		/// <summary>
		/// Gets or sets the Status Bar text on the MenuItem.
		/// </summary>
		public virtual string StatusBarText
		{
			get
			{
				if (_statusBarText!=null)
				{
					return _statusBarText;
				}
				else
				{
					return Tooltip;
				}
			}	
			set
			{
				_statusBarText = value;
			}
		} // end of StatusBarText
		
		/// <summary>
		/// Gets or sets whether the menu item is visible.
		/// </summary>
		/// <value>bool</value>
		public virtual bool Visible
		{
			get
			{
				return InternalItem.Visible;
			}
			set
			{
				if (InternalItem.Visible !=value)
				{
					InternalItem.Visible =value;
					OnVisibleChanged(EventArgs.Empty);
				}
			}
		} // end of Visible
		
		/// <summary>
		/// Occurs when the visible property is set.
		/// </summary>
		public event EventHandler VisibleChanged;

		/// <summary>
		/// Gets or sets whether a menu is enabled.
		/// </summary>
		public virtual bool Enabled
		{
			get
			{
				return InternalItem.Enabled;
			}
			set
			{
				if (InternalItem.Enabled !=value)
				{
					InternalItem.Enabled =value;
				}
			}
		} // end menu enabled

		/// <summary>
		/// A protected method used to raise a visibleChanged event.
		/// </summary>
		protected void OnVisibleChanged(EventArgs e)
		{
			if (VisibleChanged!=null)
			{
				VisibleChanged(this,e);
			}
		} // end of OnVisibleChanged

		/// <summary>
		/// Gets or sets the ID of the tool.
		/// </summary>
		public virtual string ToolName
		{
			get
			{
				return _toolName;
			}	
			set
			{
				_toolName = value;
			}
		} // end of ToolName

		/// <summary>
		/// Gets or sets whether the state of the menu item is checked.
		/// </summary>
		/// <value>bool</value>
		public virtual bool Checked
		{
			get
			{
				return InternalItem.Checked ;
			}
			set
			{
				InternalItem.Checked=value;
			}
		} // end of Checked

		/// <summary>
		/// Gets or sets the CategoryIndex for the item.
		/// </summary>
		/// <value>int</value>
		public virtual int CategoryIndex
		{
			get
			{
				return InternalItem.CategoryIndex;
			}
			set
			{
				InternalItem.CategoryIndex=value;
			}
		} // end of CategoryIndex

		/// <summary>
		/// Gets or sets the GroupNumber of the menu item.
		/// </summary>
		/// <value>int</value>
		public virtual int GroupNumber
		{
			get
			{
				return _groupID;
			}
			set
			{
				_groupID = value;
			}
		} // end of GroupNumber

		/// <summary>
		/// Gets or sets the image index for the 
		/// item.
		/// </summary>
		public virtual int ImageIndex
		{
			get
			{
				return InternalItem.ImageIndex;
			}
			set
			{
				InternalItem.ImageIndex=value;
			}
		} // end of ImageIndex

		/// <summary>
		/// Gets or sets the ID for the
		/// item.
		/// </summary>
		public virtual string ID
		{
			get
			{
				return InternalItem.ID;
			}
			set
			{
				InternalItem.ID=value;
			}
		} // end of ID

		/// <summary>
		/// Gets or sets the tooltip for the 
		/// item.
		/// </summary>
		public virtual string Tooltip
		{
			get
			{
				return InternalItem.Tooltip;
			}
			set
			{
				InternalItem.Tooltip=value;
			}
		} // end of Tooltip

		/// <summary>
		/// Gets or sets the shortcut for the 
		/// item.
		/// </summary>
		public virtual Shortcut Shortcut
		{
			
			get
			{
				return InternalItem.Shortcut;
			}
			set
			{
				InternalItem.Shortcut=value;		
			}
		} // end of Shortcut
		
		public event System.EventHandler Click
		{
			add
			{
				InternalItem.Click+=value;
			}
			remove
			{
				InternalItem.Click-=value;
			}
		} // end of Click
		
		/// <summary>
		/// Gets or sets the internal bar item reference.
		/// </summary>
		internal virtual BarItem InternalItem
		{
			get
			{
				return _barItem;
			}
			set
			{
				_barItem=value;
			}
		}

		internal MenuItem HiddenSeparator {get {return _hiddenSeparator;} set {_hiddenSeparator=value;} }
	} // end of class

	/// <summary>
	/// Provides a container to hold DropDownMenu items.
	/// </summary>
#if DEBUG
	[System.Runtime.InteropServices.ComVisible(false)]
#else
	[Obfuscation(Feature="renaming",ApplyToMembers=true)]
#endif
	public class DropDownItem:MenuItem
	{
		public DropDownItem():
			this(null)
		{
		}

		private DropDownBarItem _item=new DropDownBarItem();
		private IPopupControl _popupControl=null;
		private MIPopupControlContainer _popup=null;

		public DropDownItem(IPopupControl popupControl)
		{
			SetupControl(popupControl);
		}

		/// <summary>
		/// Gets or sets the control used in the Drop Down.
		/// </summary>
		public IPopupControl PopupControl
		{
			get
			{
				return _popupControl;
			}
			set
			{
				if (_popupControl==null)
				{
					SetupControl(value);
				}
			}
		}

		/// <summary>
		/// Occurs before the drop down item before popup
		/// </summary>
		public virtual void OnBeforePopup()
		{
		}

		private void SetupControl(IPopupControl popupControl)
		{
			if (popupControl!=null)
			{
				_popupControl=popupControl;
				if (popupControl is ContainerControl)
				{
					_popup=new MIPopupControlContainer();
					_popup.Controls.Add((Control) popupControl);
					_popup.Size = ((Control) popupControl).Size;
					_item.PopupControlContainer=_popup;
					popupControl.Dismiss+=new DismissHandler(popupControl_Dismiss);
					_popup.BeforePopup+=new System.ComponentModel.CancelEventHandler(ItemBeforePopup);
					_popup.CloseUp+=new PopupClosedEventHandler(PopupCloseUp);
					_popup.EnterPressed+=new EventHandler(ItemEnterPressed);
					_popup.EscPressed+=new EventHandler(ItemEscPressed);
				}
			}
		}

		private void PopupCloseUp(object sender,PopupClosedEventArgs args)
		{
			OnPopupClosed(EventArgs.Empty);
		} // end PopupCloseUp

		private void ItemEnterPressed(object sender,EventArgs e)
		{
			_item.PopupControlContainer.HidePopup(PopupCloseType.Done);
			_item.PerformClick();
		} // end ItemEnterPressed

		private void ItemEscPressed(object sender,EventArgs e)
		{
			OnEscPressed(EventArgs.Empty);
		} // end ItemEscPressed

		/// <summary>
		/// Occurs before the drop down menu pops up
		/// </summary>
		public event System.ComponentModel.CancelEventHandler BeforePopup
		{
			add
			{
				if (_item.PopupControlContainer!=null)
				{
					_item.PopupControlContainer.BeforePopup+=value;
				}
			}
			remove
			{
				if (_item.PopupControlContainer!=null)
				{
					_item.PopupControlContainer.BeforePopup-=value;
				}
			}
		}

		/// <summary>
		/// Occurs after the dropdown menu is closed.
		/// </summary>
		public event EventHandler PopupClosed;

		/// <summary>
		/// A protected method used to raise an OnPopupClosed event.
		/// </summary>
		public virtual void OnPopupClosed(EventArgs e)
		{
			if (PopupClosed!=null)
			{
				PopupClosed(this,e);
			}
		} // end of OnPopupClosed

		/// <summary>
		/// Occurs if esc key is pressed while container has focus.
		/// </summary>
		public event EventHandler EscPressed;
	
		/// <summary>
		/// Method to raise EscPressed event.
		/// </summary>
		public virtual void OnEscPressed(EventArgs e)
		{
			if (EscPressed!=null)
			{
				EscPressed(this,e);
			}
		} // end OnEscPressed


		internal override BarItem InternalItem
		{
			get
			{
				return _item;
			}
			set
			{
				_item=value as DropDownBarItem;
			}
		}

		// event sink method
		private void ItemBeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
		{
			OnBeforePopup();
		}// end of ItemBeforePopup

		private void popupControl_Dismiss(bool accept)
		{
			if (accept)
			{
				_item.PopupControlContainer.HidePopup(PopupCloseType.Done);
				_item.PerformClick();
			}
			else
			{
				_item.PopupControlContainer.HidePopup(PopupCloseType.Canceled);
			}
		} // end popupControl_Dismiss
	} // end of DropDownItem
	
#if DEBUG
	[System.Runtime.InteropServices.ComVisible(false)]
#else
	[Obfuscation(Feature="renaming",ApplyToMembers=true)]
#endif
	internal class MIPopupControlContainer : Syncfusion.Windows.Forms.PopupControlContainer
	{
	
		/// <summary>
		/// Raises EnterPressed for the Enter key and EscPressed for the Escape key.
		/// </summary>
		protected override bool ProcessDialogKey(Keys key)
		{
			if (key==Keys.Enter)
			{
				OnEnterPressed(EventArgs.Empty);
				return true;
			}
			else if (key==Keys.Escape)
			{
				OnEscPressed(EventArgs.Empty);
			}
			return base.ProcessDialogKey (key);
		} // end ProcessDialogKey

		/// <summary>
		/// Occurs if enter key is pressed while container has focus.
		/// </summary>
		public event EventHandler EnterPressed;
	
		/// <summary>
		/// Method to raise EnterPressed event.
		/// </summary>
		protected void OnEnterPressed(EventArgs e)
		{
			if (EnterPressed!=null)
			{
				EnterPressed(this,e);
			}
		} // end OnEnterPressed

		/// <summary>
		/// Occurs if esc key is pressed while container has focus.
		/// </summary>
		public event EventHandler EscPressed;
	
		/// <summary>
		/// Method to raise EscPressed event.
		/// </summary>
		public virtual void OnEscPressed(EventArgs e)
		{
			if (EscPressed!=null)
			{
				EscPressed(this,e);
			}
		} // end OnEscPressed
		
	} // end of class MIPopupControlContainer

} // end of namespace
