using System;
using System.Collections;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace TeltaTro.Windows.Framework
{
	/// <summary>
	/// Menu item that shows a numbered list of items in its sub menu.
	/// </summary>
	public class SubMenuListItem : MenuItem
	{
		#region Data members
		/// <summary>
		/// These are the items the menu is built from; the bar items shown in the sub menu are
		/// rebuilt from this list on each change.
		/// </summary>
		private ObjectCollection _items;
		/// <summary>
		/// True only while the bar item belongs to a manager; until then, changes to the list are
		/// kept but no bar items are built.
		/// </summary>
		private bool _registered=false;
		#endregion Data members
		
		#region Constructors
		/// <summary>
		/// Constructor for the <see cref="SubMenuListItem"/> class.
		/// </summary>
		public SubMenuListItem() : base()
		{
			InternalItem = new ParentBarItem();
			// The sub menu can only be built once a manager is known, so a change of containment
			// is where the list first turns into bar items.
			InternalItem.ContainmentChanged +=new ContainmentChangedEventHandler(InternalItem_ContainmentChanged);
			// Switched off so that user customisation cannot move or remove the generated entries.
			InternalItem.Customizable = false;
			_items = new ObjectCollection();
			_items.Changed += new EventHandler(_items_Changed);
		}
		#endregion Constructors
		
		#region Nested Classes
		/// <summary>
		/// Empty list implementation.
		/// </summary>
		public class temp :System.Collections.IList
		{
			#region IList Members

			/// <summary>
			/// Always false.
			/// </summary>
			public bool IsReadOnly
			{
				get
				{
					return false;
				}
			}

			/// <summary>
			/// Always returns null; setting has no effect.
			/// </summary>
			public object this[int index]
			{
				get	
				{
					return null;
				}
				set
				{}
			}

			/// <summary>
			/// Does nothing.
			/// </summary>
			public void RemoveAt(int index)
			{
			}

			/// <summary>
			/// Does nothing.
			/// </summary>
			public void Insert(int index, object value)
			{
			}

			/// <summary>
			/// Does nothing.
			/// </summary>
			public void Remove(object value)
			{
			}

			/// <summary>
			/// Always false.
			/// </summary>
			public bool Contains(object value)
			{
				return false;
			}

			/// <summary>
			/// Does nothing.
			/// </summary>
			public void Clear()
			{
			}

			/// <summary>
			/// Always 0.
			/// </summary>
			public int IndexOf(object value)
			{
				return 0;
			}

			/// <summary>
			/// Always 0.
			/// </summary>
			public int Add(object value)
			{
				return 0;
			}

			/// <summary>
			/// Always false.
			/// </summary>
			public bool IsFixedSize
			{
				get
				{
					return false;
				}
			}

			#endregion

			#region ICollection Members

			/// <summary>
			/// Always false.
			/// </summary>
			public bool IsSynchronized
			{
				get
				{
					return false;
				}
			}

			/// <summary>
			/// Always 0.
			/// </summary>
			public int Count
			{
				get
				{
					return 0;
				}
			}

			/// <summary>
			/// Does nothing.
			/// </summary>
			public void CopyTo(Array array, int index)
			{
			}

			/// <summary>
			/// Always null.
			/// </summary>
			public object SyncRoot
			{
				get
				{
					return null;
				}
			}

			#endregion

			#region IEnumerable Members

			/// <summary>
			/// Always null.
			/// </summary>
			public System.Collections.IEnumerator GetEnumerator()
			{
				return null;
			}

			#endregion
		}

		/// <summary>
		/// Container class for defining buttons within a <see cref="SubMenuListItem"/>.
		/// Accessible form the <see cref="SubMenuListItem"/> class via
		/// the <see cref="SubMenuListItem.ListItems"/> property.
		/// </summary>
		public class ObjectCollection : IList
		{
			#region Data members
			/// <summary>
			/// Every method that changes this list raises Changed afterwards; the reading methods
			/// raise nothing.
			/// </summary>
			private ArrayList InnerList;
			#endregion Data members
			
			#region Constructors
			/// <summary>
			/// Constructor for the ObjectCollection class.
			/// </summary>
			public ObjectCollection()
			{
				InnerList = new ArrayList();
			}
			#endregion Constructors
			
			#region IList Members
			/// <summary>
			/// Gets a value indicating whether this ObjectCollection is read-only.
			/// </summary>
			/// <value>value indicating whether this ObjectCollection is read-only.</value>
			public bool IsReadOnly
			{
				get { return false; }
			}

			/// <summary>
			/// Gets or sets the object at the specified index.
			/// </summary>
			/// <value>The object at the specified index.</value>
			public object this[int index]
			{
				get { return InnerList[index]; }
				// Setting an item by index raises Changed even when the same object is put back,
				// so the whole sub menu is rebuilt.
				set { InnerList[index]=value; RaiseChangedEvent(); }
			}
			/// <summary>
			/// Removes the object at the specified index.
			/// </summary>
			/// <param name="index">The index of the object.</param>
			public void RemoveAt(int index)
			{
				InnerList.RemoveAt(index);
				RaiseChangedEvent();
			}
			/// <summary>
			/// Inserts an object at the specified index.
			/// </summary>
			/// <param name="index">The specified index.</param>
			/// <param name="value">The object to add.</param>
			public void Insert(int index, object value)
			{
				InnerList.Insert(index,value);
				RaiseChangedEvent();
			}
			/// <summary>
			/// Removes the specified object from the collection.
			/// </summary>
			/// <param name="value">The object to remove.</param>
			public void Remove(object value)
			{
				InnerList.Remove(value);
				RaiseChangedEvent();
			}

			/// <summary>
			/// Determines whether the specified object is in the collection.
			/// </summary>
			/// <param name="value">The object to locate.</param>
			/// <returns>True if the item is in the collection; otherwise false.</returns>
			public bool Contains(object value)
			{
				return InnerList.Contains(value);
			}

			/// <summary>
			/// Removes all the objects from the collection.
			/// </summary>
			public void Clear()
			{
				InnerList.Clear();
				RaiseChangedEvent();
			}
			/// <summary>
			/// Returns the zero-based index of the specified object in the collection.
			/// </summary>
			/// <param name="value">The object to look for.</param>
			/// <returns>The zero-based index of the specified object in the collection.</returns>
			public int IndexOf(object value)
			{
				return InnerList.IndexOf(value);
			}
			/// <summary>
			/// Adds a specified object to the collection.
			/// </summary>
			/// <param name="value">The object to add.</param>
			/// <returns>The index of the newly added item.</returns>
			public int Add(object value)
			{
				int returnValue=InnerList.Add(value);
				RaiseChangedEvent();
				return returnValue;
			}

			/// <summary>
			/// Gets a value indicating whether the collection has a fixed size.
			/// </summary>
			/// <value>A value indicating whether the collection has a fixed size.</value>
			public bool IsFixedSize
			{
				get { return InnerList.IsFixedSize; }
			}
			#endregion IList Members

			#region ICollection Members
			/// <summary>
			/// Gets a value indicating whether access to the collection is synchronized (thread-safe).
			/// </summary>
			/// <value>A value indicating whether access to the collection is synchronized (thread-safe).</value>
			public bool IsSynchronized
			{
				get { return InnerList.IsSynchronized; }
			}

			/// <summary>
			/// Gets the number of items in the collection.
			/// </summary>
			/// <value>The number of items in the collection.</value>
			public int Count
			{
				get { return InnerList.Count; }
			}

			/// <summary>
			/// Copies the entire collection to a compatible one-dimensional Array, starting at the specified index of the target array.
			/// </summary>
			/// <param name="array">The one-dimensional Array that is the destination of the elements copied from collection.</param>
			/// <param name="index">The zero-based index in array at which copying begins.</param>			
			public void CopyTo(Array array, int index)
			{
				InnerList.CopyTo(array, index);
			}

			/// <summary>
			/// Gets an object that can be used to synchronize access to the collection.
			/// </summary>
			/// <value>An object that can be used to synchronize access to the collection.</value>
			public object SyncRoot
			{
				get { return InnerList.SyncRoot; }
			}
			#endregion ICollection Members

			#region IEnumerable Members
			/// <summary>
			/// Returns an enumerator that can iterate through the collection.
			/// </summary>
			/// <returns>An IEnumerator for the entire ObjectCollection.</returns>
			public System.Collections.IEnumerator GetEnumerator()
			{
				return InnerList.GetEnumerator();
			}
			#endregion IEnumerable Members

			#region Internal Members

			/// <summary>
			/// Occurs when the collection of objects has changed.
			/// </summary>
			internal event EventHandler Changed;

			/// <summary>
			/// Changed is internal, so only the owning SubMenuListItem can listen for changes.
			/// </summary>
			private void RaiseChangedEvent()
			{
				if (Changed != null)
				{
					Changed(this,new EventArgs());
				}
			}
			#endregion
		}
		#endregion Nested Classes
		
		#region Public Members
		/// <summary>
		/// Gets the collection of list items for this <see cref="SubMenuListItem"/>
		/// </summary>
		public ObjectCollection ListItems
		{
			get { return _items; }
		}
		#endregion Public Members
		
		#region Event Handling
		/// <summary>
		/// Occurs when a list item in the drop down menu is clicked.
		/// </summary>
		public event ListItemClickedEventHandler Click;
		
		private void RaiseListItemClickedEvent(int itemIndex)
		{
			if (Click != null)
			{
				this.Click(this,new ListItemClickedEventArgs(itemIndex));
			}
		}
		#endregion Event Handling
		
		#region Private/Internal Members
		private ParentBarItem InternalItem
		{
			get
			{
				return (ParentBarItem)base.InternalItem;
			}
			set
			{
				base.InternalItem=value;
			}
		}
		private void _listItem_Click(object sender, EventArgs e)
		{
			// The index is the clicked entry's position in the sub menu, which matches its
			// position in ListItems because the entries are built in list order and nothing else
			// is put in that sub menu.
			int index = InternalItem.Items.IndexOf(sender);

			RaiseListItemClickedEvent(index);
		}
		private void InternalItem_ContainmentChanged(object sender, ContainmentChangedEventArgs args)
		{
			if (InternalItem.Manager != null)
			{
				_registered=true;
			}
			else
			{
				_registered=false;
			}
			// The list is rebuilt straight away, so items added before registration show up, and a
			// menu that has lost its manager skips the rebuild.
			_items_Changed(this._items,new System.EventArgs());
		}

		private void _items_Changed(object sender, System.EventArgs e)
		{
			// The manager is needed both to remove and to add bar items, so nothing is touched
			// while unregistered.
			if (_registered)
			{
				// Remove the existing buttons (and their events)
				while (InternalItem.Items.Count > 0)
				{
					BarItem item = InternalItem.Items[0];
					// The click handler is taken off before the item is removed, so a discarded
					// entry cannot report an index.
					item.Click-=new System.EventHandler(this._listItem_Click);
					InternalItem.Items.Remove (item);
					// Each entry is added to both the manager and the sub menu, so it has to be
					// removed from both to avoid leaving orphans in the manager.
					InternalItem.Manager.Items.Remove(item);
				}
				// Create new buttons
				int i=1;
				foreach (object item in _items)
				{
					BarItem barItem=new BarItem();
					// The visible number starts at 1, while ListItemClickedEventArgs reports a
					// zero-based index.
					barItem.Text=string.Format("{0} {1}",GetIndexString(i),item.ToString());
					// IDs are numbered from 1 in list order, so the same ID is issued again on
					// every rebuild.
					barItem.ID=string.Format("File.Mru.{0}",i);
					barItem.Click += new EventHandler(this._listItem_Click);

					InternalItem.Manager.Items.Add(barItem);
					InternalItem.Items.Add (barItem);

					i++;
				}
			}

		}

		/// <summary>
		/// Gets the index string for use in the menu.  Numbers 1 to 10 get an access key,
		/// and single digit numbers are offset by the addition of an extra space.
		/// </summary>
		/// <param name="index">The base index</param>
		/// <returns>The calculated index string</returns>
		private string GetIndexString(int index)
		{
			// Example: 3 gives " &3", so the number is padded to line up with two-digit numbers
			// and 3 becomes the access key; 10 gives "1&0", whose key is 0; 11 and above get no
			// access key.
			if ((index >= 1)&& (index < 10))
				return string.Format(" &{0}",index);
			else if (index == 10)
				return "1&0";
			return index.ToString();
		}

		#endregion Private/Internal Members

	}
}
