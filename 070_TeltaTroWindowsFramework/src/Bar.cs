using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools.XPMenus;    // we will encapsulate
using Syncfusion.Windows.Forms.Tools;            // for command bar

namespace TeltaTro.Windows.Framework
{
	/// <summary>
	/// Summary description for Bar.
	/// </summary>
	public class Bar
	{
		public Bar() 
		{ 
			_bar = new Syncfusion.Windows.Forms.Tools.XPMenus.Bar();
		}

		/// <summary>
		/// The new bar is created inside the manager of the given MenuManager, which must not be
		/// null.
		/// </summary>
		public Bar(MenuManager mgr, string name)
		{
			_bar = new Syncfusion.Windows.Forms.Tools.XPMenus.Bar(mgr.Manager, name);
		}

		public string Name
		{
			get 
			{
				return _bar.BarName;
			}
			set
			{
				_bar.BarName = value;
			}
		}

		public bool AllowHiding
		{
			get 
			{ 
				return _bar.AllowHiding;
			}
			set
			{
				_bar.AllowHiding = value;
			}
		}

		/// <summary>
		/// Indexer for the items in this bar. Allows to access the items using "[nIndex]" notation.
		/// </summary>
		/// <param name="index"></param>
		public MenuItem this [int index]
		{
			get
			{
				// Indexes the local list, which also holds "-" separator items; it is not an index
				// into the Syncfusion item collection.
				return _items[index] as MenuItem;
			}
		}

		/// <summary>
		/// Total item count.
		/// </summary>
		public int Count 
		{ 
			get
			{
				return _items.Count;
			}
		}

		/// <summary>
		/// Gets/Sets the visibility of the bar.
		/// </summary>
		public bool Visible 
		{
			get 
			{
				// The Visible flag is one bit of BarStyle; the setter changes only that bit and
				// keeps the others.
				return (_bar.BarStyle & BarStyle.Visible) == BarStyle.Visible;
			}
			set 
			{
				if (value) 
				{
					_bar.BarStyle |= BarStyle.Visible; 
				}
				else 
				{
					_bar.BarStyle &= ~BarStyle.Visible;
				}
			}
		}

		/// <summary>
		/// Gets/Sets whether this bar is the main menu bar.
		/// </summary>
		public bool IsMainMenuBar
		{
			get 
			{
				return (_bar.BarStyle & BarStyle.IsMainMenu) > 0;
			}
			set 
			{
				if (value) 
				{
					_bar.BarStyle |= BarStyle.IsMainMenu;
				}
				else 
				{
					_bar.BarStyle &= ~BarStyle.IsMainMenu;
				}
			}
		}

		/// <summary>
		/// Adds the specified MenuItems in the list to the back of 
		/// this bar.
		/// </summary>
		/// <param name="items"></param>
		public void AddRange(params MenuItem[] items) 
		{
			foreach (MenuItem item in items) 
			{
				AddItem(item);
			}
		}

		/// <summary>
		/// Adds the specified MenuItem to the back of 
		/// this bar.
		/// </summary>
		/// <param name="item"></param>
		public void AddItem(MenuItem item) 
		{
			// Add to the local cache and to internal bar's collection.
			_items.Add(item);
			// A "-" item adds no real item; it becomes an entry in SeparatorIndices at the current
			// item count.
			if (IsSeparator(item)) 
			{
				// remove fake separator (MenuItem does not allow two consecutive
				// separator commands at all; thus, we need to faithfully recreate
				// the behavior)
				if (_bLastSeparatorIsFake)
				{
					// Two separators in a row collapse into one: the trailing fake separator is
					// replaced by the real one.
					_bar.SeparatorIndices.RemoveAt(_bar.SeparatorIndices.Count - 1);
					_bLastSeparatorIsFake = false;
				}
				// Assumes every non-separator item has an InternalItem; a null item counts as a
				// non-separator and throws on item.InternalItem.
				_bar.SeparatorIndices.Add( _bar.Items.Count);
			} 
			else 
			{
				_bar.Items.Add(item.InternalItem);
				// remove fake separator
				if (_bLastSeparatorIsFake)
				{
					_bar.SeparatorIndices.RemoveAt(_bar.SeparatorIndices.Count - 1);
				}

				// add fake separator
				_bar.SeparatorIndices.Add( _bar.Items.Count);
				// After any real item, the last separator index always points past the end and is
				// marked fake; for example with 3 items it is 3.
				_bLastSeparatorIsFake = true;
				// the item at the last separator index is always a fake
				// separator. Removing the next to last item (==the last
				// non-fake item) will remove the separator without
				// adjusting the separator indices collection.
			}
		}

		public int IndexOf(MenuItem item)
		{
			return _items.IndexOf(item);
		}

		/// <summary>
		/// Inserts the specified MenuItem in the list to this bar at the specified position.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="item"></param>
		public void InsertItem(int index, MenuItem item) 
		{
			// Adjust the index... MenuItem's index is independent of separators
			int nNewIndex = index;
			// Converts a position in _items, which counts separators, into a position among
			// real items only; for example, index 4 with one separator before it gives 3.
			for (int i = 0; i < index; ++i)
			{
				MenuItem nodeClicked = _items[i] as MenuItem;
				if (IsSeparator(nodeClicked))
					--nNewIndex;
			}

			// Add to internal bar's collection and to the local cache.
			if (IsSeparator(item)) 
			{
				// The entry goes in item order, after the index - nNewIndex separators before it,
				// so the last fake separator remains at the very end.
				_bar.SeparatorIndices.Insert(index - nNewIndex, nNewIndex);

			} 
			else 
			{
				_bar.Items.Insert(nNewIndex, item.InternalItem);
				// subsequent items have moved
				for (int i = index - nNewIndex; i < _bar.SeparatorIndices.Count; ++i)
				{
					int nSep = _bar.SeparatorIndices[i];
					_bar.SeparatorIndices.RemoveAt(i);
					_bar.SeparatorIndices.Insert(i, nSep + 1);
				}
			}
			_items.Insert(index, item);
		}

		/// <summary>
		/// Removes the specified item from the bar.
		/// </summary>
		public void Remove(MenuItem item)
		{
			if (item == null)
				return;

			if (_items.Contains(item))
			{
				if (IsSeparator(item))
				{
					// localize an index for the removal position
					int pos = -1;
					// Finds the item's position in _items, which counts separators.
					for (int i = 0; i < Count; ++i)
					{
						if (_items[i] == item)
						{
							pos = i;
							break;
						}
					}
					if (pos >= 0)
					{
						// locate this position in the SeparatorIndices collection and remove it from there. This is
						// about the only time this works; this is done here only because we need
						// to support Remove for "-" separator items.
						for (int i = 0; i < _bar.SeparatorIndices.Count; ++i)
						{
							if (_bar.SeparatorIndices[i] == pos)
							{
								_bar.SeparatorIndices.RemoveAt(i);
								break;
							}
							// Each earlier separator entry is assumed to take one slot, so pos is
							// lowered by one per step to turn it into a real-item index.
							--pos;
						}
					}
				}
				else
				{
					// this is a retail item, so we can simply remove it from the ref the bar has for us.
					_bar.RemoveItem(item.InternalItem);         
				}

				// and update the local cache
				_items.Remove(item);
			}           
		}

		/// <summary>
		/// Removes the item at the specified index. This is useless for removing separator items. Use
		/// Remove for this special case.
		/// </summary>
		public void RemoveAt(int index)
		{
			// Throws ArgumentOutOfRangeException for an index outside the local list.
			MenuItem item = _items[index] as MenuItem;
			Remove(item);
		}

		/// <summary>
		/// Property to get/set the dock state of this bar.
		/// </summary>
		public DockStyle DockState
		{
			get 
			{
				// Only the four edge dock states map to a DockStyle; floating and any other state
				// report None.
				CommandBar cb = _bar.Manager.GetBarControl(_bar);
				if (cb.DockState == CommandBarDockState.Left ) 
				{
					return DockStyle.Left;
				}
				if (cb.DockState == CommandBarDockState.Right)
				{
					return DockStyle.Right;
				}
				if (cb.DockState == CommandBarDockState.Top)
				{
					return DockStyle.Top;
				}
				if (cb.DockState == CommandBarDockState.Bottom)
				{
					return DockStyle.Bottom;
				}
				return DockStyle.None;
			}
			set 
			{
				CommandBar cb = _bar.Manager.GetBarControl(_bar);
				switch (value) 
				{
					case DockStyle.Left:
						cb.DockState = CommandBarDockState.Left;
						break;
					case DockStyle.Right:
						cb.DockState = CommandBarDockState.Right;
						break;
					case DockStyle.Top:
						cb.DockState = CommandBarDockState.Top;
						break;
					case DockStyle.Bottom:
						cb.DockState = CommandBarDockState.Bottom;
						break;
					default:
						cb.DockState = CommandBarDockState.Floating;
						break;
				}
			}
		}

		/// <summary>
		/// Internal method used to determine whether the specified "item" we are to
		/// add represents a separator.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		private bool IsSeparator(MenuItem item) 
		{
			// A separator is any item whose text is exactly "-"; an item with null Text throws
			// here.
			return (item != null) && (item.Text.Equals("-"));
		}

		/// <summary>
		/// Internal property to access the Syncfusion Bar object
		/// that we encapsulate.
		/// </summary>
		internal Syncfusion.Windows.Forms.Tools.XPMenus.Bar InternalBar 
		{
			get { return _bar; }
			set { _bar = value; }
		}

		/// <summary>
		/// Member to track whether last separator index
		/// is the invisible end separator
		/// </summary>
		private bool _bLastSeparatorIsFake = false;

		/// <summary>
		/// The bar we encapsulate.
		/// </summary>
		private Syncfusion.Windows.Forms.Tools.XPMenus.Bar _bar;

		/// <summary>
		/// List of items in this bar.
		/// </summary>
		private System.Collections.IList _items = new System.Collections.ArrayList();
	}
}
