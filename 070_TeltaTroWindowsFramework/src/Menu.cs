using System;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;

using System.Collections.Specialized;
using System.Collections;

using TeltaTro.Windows ; 
namespace TeltaTro.Windows.Framework
{
	/// <summary>
	/// Represents a drop down menu.
	/// </summary>
#if DEBUG
	[System.Runtime.InteropServices.ComVisible(false)]
#else
	[Obfuscation(Feature="renaming",ApplyToMembers=true)]
#endif
	public class Menu:MenuItem
	{
		private ParentBarItem _menu=null;

		public Menu()
		{
			_menu=new ParentBarItem();
		}

        public MenuItem this[int index]
		{
			get
			{
				return _items[index] as MenuItem;
			}
		}

        public bool Contains( MenuItem item)
		{
			if (item!=null && _items.Contains(item) )
			{
				return true;
			}
			return false;
		}

        public int Count
		{
			get
			{
				return _items.Count;
			}
		}

		private IList _items=new ArrayList();

        public void AddRange( params MenuItem[] items)     
		{
			foreach (MenuItem item in items)
			{
				AddItem(item);
			}
		}

        public void AddItem( MenuItem item)
		{
			_items.Add(item);
			_menu.Items.Add(item.InternalItem);
		} // end AddItem

        public void AddSeparator(IMenuManager mgr)
		{
			MenuItem item=new MenuItem();
			item.Text="-";
			mgr.AddItem(item);
			AddItem(item);
		} // end of AddSeparator

        public void InsertItem(int index,MenuItem item)
		{
			_items.Insert(index,item);
			_menu.Items.Insert(index,item.InternalItem);
		} // end InsertItem

		/// <summary>
		/// Removes the given item from the menu.
		/// </summary>
		/// <param name="item">The item to remove</param>
		public void Remove(MenuItem item)
		{
			if (item!=null && _items.Contains(item) )
			{
				_items.Remove(item);
				_menu.RemoveItem(item.InternalItem);
			}
		} // end Remove

		/// <summary>
		/// Removes the item at the given index from the menu.
		/// </summary>
		/// <param name="index">The index of the item to remove from the menu.</param>
		public void RemoveAt(int index)
		{
			MenuItem item=_items[index] as MenuItem;
			Remove(item); 
		} // end RemoveAt

		internal override BarItem InternalItem
		{
			get
			{
				return _menu;
			}
			set
			{
				_menu=value as ParentBarItem;
			}
		} // end of internal item
	} // end of Menu

#if DEBUG
	[System.Runtime.InteropServices.ComVisible(false)]
#else
	[Obfuscation(Feature="renaming",ApplyToMembers=true)]
#endif
	public class WindowListMenuItem:MenuItem
	{
		public WindowListMenuItem()
		{
			InternalItem=new MdiListBarItem();
		}

	} // end of WindowListMenuItem

	/// <summary>
	/// A visual indicator which separates MenuItems.
	/// </summary>
#if DEBUG
	[System.Runtime.InteropServices.ComVisible(false)]
#else
	[Obfuscation(Feature="renaming",ApplyToMembers=true)]
#endif
	public class MenuSeparator :MenuItem
	{
		private string _text="-";
		public MenuSeparator()
		{
			InternalItem.Text=_text;
		}

		public override string Text
		{
			get
			{
				return _text;
			}
		}

	} // end of MenuSeparator

	/// <summary>
	/// A label item that can be added to a toolbar
	/// </summary>
#if DEBUG
	[System.Runtime.InteropServices.ComVisible(false)]
#else
	[Obfuscation(Feature="renaming",ApplyToMembers=true)]
#endif
	public class LabelItem : MenuItem
	{
		public LabelItem()
		{
			InternalItem=new StaticBarItem();
		}

		public LabelItem(string text)
		{
			InternalItem=new StaticBarItem(text);
		}
	} // end of LabelItem

#if DEBUG
	[System.Runtime.InteropServices.ComVisible(false)]
#else
	[Obfuscation(Feature="renaming",ApplyToMembers=true)]
#endif
	public class ComboBoxMenuItem : MenuItem
	{
		public ComboBoxMenuItem()
		{
			InternalItem=new ComboBoxBarItem();
			((ComboBoxBarItem)InternalItem).Click+=new EventHandler(ComboBoxClick);
		}

		/// <summary>
		/// Gets the text values in the ComboBox as a StringList
		/// </summary>
		public StringCollection StringList
		{
			get
			{
				return ((ComboBoxBarItem)InternalItem).ChoiceList;
			} // end of get
		} // end of StringList

		/// <summary>
		/// The list of values associated with the list of strings.
		/// </summary>
        private IList _list = null;
		public IList ObjectList
		{
            get
            {
                return _list;
            }
            set
            {
                _list = value;
                PopulateStringList();
            }
		} // end of ObjectList

		/// <summary>
		/// Gets or sets whether the text values on the ComboBox can be edited by the user. Default is False.
		/// </summary>
		public bool Editable
		{
			get 
			{
				return ( (ComboBoxBarItem) InternalItem ).Editable;
			} // end of get
			set
			{
                bool oldValue = _suppressChangeEvents;
                _suppressChangeEvents = true;
				( (ComboBoxBarItem) InternalItem ).Editable = value;
                _suppressChangeEvents = oldValue;
			} // end of set
		} // end of Editable		

		/// <summary>
		/// Gets the object whose text matches the current text in the Combobox
		/// </summary>
        public object CurrentObject
        {
            get
            {
                object match=null;
                if (_list != null)
                {
                    foreach (object o in _list)
                    {
                        if (o.ToString().Equals(CurrentText))
                        {
                            match = o;
                            break;
                        }
                    }
                }
                return match;
            } // end of get CurrentObject
		} // end of CurrentObject

        /// <summary>
        /// The zero based selected index
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                int index = -1;
                bool found=false;
                if (_list != null)
                {
                    foreach (object o in _list)
                    {
                        index++;
                        if (o.ToString().Equals(CurrentText))
                        {
                            found=true;
                            break;
                        }
                    }
                }
                if( !found )
                {
                    index=-1;
                }
                return index;
            }
        } // end SelectedIndex

		/// <summary>
		/// Gets or sets the current text selected in the combobox
		/// </summary>
		public string CurrentText
		{
			get
			{
				return ( (ComboBoxBarItem) InternalItem ).TextBoxValue;
			} // end of get
			set
			{
				( (ComboBoxBarItem) InternalItem ).TextBoxValue = value;
			} // end of set
		} // end of CurrentText

		/// <summary>
		/// Gets or sets the minimum width of the combobox
		/// </summary>
		public int MinWidth
		{
			get
			{
				return ( (ComboBoxBarItem) InternalItem ).MinWidth;
			} // end of get
			set
			{
                bool oldValue = _suppressChangeEvents;
                _suppressChangeEvents = true;
				( (ComboBoxBarItem) InternalItem ).MinWidth = value;
                _suppressChangeEvents = oldValue;
			} // end of set
		} // end of MinWidth

		/// <summary>
		/// Occurs when the current text changes.
		/// </summary>
		public event EventHandler CurrentTextChanged;
		
		/// <summary>
		/// Raises the CurrentTextChanged event. 
		/// </summary>
		protected void OnCurrentTextChanged(EventArgs e)
		{
			if (CurrentTextChanged!=null)
			{
				CurrentTextChanged(this,e);
			}
		} // end of OnCurrentTextChanged

		private void ComboBoxClick(object sender,EventArgs e)
		{
			OnCurrentTextChanged(EventArgs.Empty);
		} // end of ComboBoxClick

		#region Populating the ComboBox

        /// <summary>
        /// Updates the items in the ComboBox
        /// </summary>
        private void PopulateStringList()
        {
            // Populate the combotext items with the ItemNames
            StringCollection sc = ((ComboBoxBarItem)InternalItem).ChoiceList;
            sc.Clear();
            if (_list != null)
            {
                foreach (object o in _list)
                {
                    sc.Add(o.ToString());
                }
            }
        }
        #endregion

        private bool _suppressChangeEvents = false;
	} // end of class ComboBoxMenuItem

} // end of namespace
