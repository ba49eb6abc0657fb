/*
 * Keeps a most-recently-used list of non-empty strings with the newest item at index 0. Adding an
 * item that is already present moves it to the front instead of duplicating it, and the matching
 * ignores case by default. After each change the list is trimmed from the end to MaxItems, and the
 * Changed event is raised. Items passed to a constructor are copied in the given order, without
 * de-duplication or trimming.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

namespace TeltaTro.Windows.Application
{
	/// <summary>
	/// Summary description for MruList.
	/// </summary>
	public class MruList
	{
		// fields
		public const int MIN_ITEMS = 25;
		
		/// <summary>
		/// Cannot be set below MIN_ITEMS; the setter throws on smaller values. Setting it does not
		/// trim the list until the next add.
		/// </summary>
		private int _maxItems = MIN_ITEMS;
		
		private bool _ignoreCase = true;

		private StringCollection _list;

		// constructors
		public MruList() : this(null, true)
		{
		}

		public MruList(ICollection c) : this(c, true)
		{
		}

		public MruList(bool ignoreCase) : this(null, ignoreCase)
		{
		}

		public MruList(ICollection c, bool ignoreCase)
		{
			_list = new StringCollection();

			// Each element is stored as its ToString() result.
			if (c != null)
				foreach (object o in c)
				{
					_list.Add(o.ToString());
				}
			
			_ignoreCase = ignoreCase;
		}

		// properties
		public string this[int index] { get { return _list[index]; } }

		public int Count { get { return _list.Count; } }

		public int MaxItems
		{
			get
			{
				return _maxItems;
			}
			set
			{
				if (value < MIN_ITEMS)
					throw new ArgumentOutOfRangeException("MaxItems");
				else
					_maxItems = value;
			}
		}

		// methods
		public void Add(string newItem)
		{
			if (newItem == null)
				throw new ArgumentNullException();

			if (newItem.Length == 0)
				throw new ArgumentOutOfRangeException();

			// Trim and Changed run only when the list actually changed; re-adding the item already
			// at the front does neither.
			if (AddInternal(newItem))
			{
				TrimList();

				// raise events
				RaiseChangedEvent();
			}
		}

		public void AddRange(ICollection c)
		{
			if (c == null)
				throw new ArgumentNullException();
			
			bool changed = false;
			foreach (object o in c)
			{
				string s = o as string;
				// A non-string element throws partway through the loop. Items added before it stay
				// in the list, but no trim or Changed event follows.
				if (s == null)
					throw new ArgumentException();

				if (AddInternal(s) && changed == false)
					changed = true;
			}
			
			if (changed)
			{
				TrimList();

				//notify clients that the list has been updated
				RaiseChangedEvent();
			}
		}

		public void Remove(int index)
		{
			_list.RemoveAt(index);
			RaiseChangedEvent();
		}
		public void Remove(string item)
		{
			_list.Remove(item);
			RaiseChangedEvent();
		}
		
		public StringEnumerator GetEnumerator()
		{
			return _list.GetEnumerator();
		}
		
		// helper methods
		public bool Contains(string item)
		{
			return IndexOf(item) != -1;
		}

		public int IndexOf(string item)
		{
			int index = 0;

			foreach (string listItem in _list)
			{
				// The comparison uses the ignoreCase setting given to the constructor, so "A" and
				// "a" match by default.
				if (0 == String.Compare(listItem, item, _ignoreCase))
					return index;
				index ++;
			}
			
			return -1;
		}

		public string[] ToArray()
		{
			string[] items = new string[ _list.Count ];
			_list.CopyTo(items, 0);
			return items;
		}

		//events
		private EventHandler h;
		public event EventHandler Changed {
			// The add and remove accessors are synchronized, so they lock on this instance.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { h += value; }
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { h -= value; }
		}
		
		//internal methods
		private void RaiseChangedEvent()
		{
			if (h != null)
				h(this, new EventArgs());
		}

		private void TrimList()
		{
			while (_list.Count > _maxItems)
			{
				// always remove the last one, as the first one would have been touched most recently
				_list.RemoveAt(_list.Count-1);
			}
		}

		/// <summary>
		/// Returns true for a new item, which is inserted at 0, and for an existing item not at 0,
		/// which is moved to 0. Returns false when the item is already first.
		/// </summary>
		private bool AddInternal(string newItem)
		{
			int index = IndexOf(newItem);
			
			// if not in the list already
			if (index == -1)
			{
				_list.Insert(0,newItem);
				return true;
			}
			else if (index != 0)
			{
				_list.RemoveAt(index);
				_list.Insert(0,newItem);
				return true;
			}
			else
				return false;

		}
	}
}
