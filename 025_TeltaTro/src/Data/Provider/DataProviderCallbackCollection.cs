using System;
using System.Collections;
using System.Collections.Generic;

namespace TeltaTro.Data.Provider {
/// <summary>
/// Ordered list of callbacks. Duplicates are allowed, and a Remove call deletes only the first
/// match.
/// </summary>
public class DataProviderCallbackCollection : IList,IList<IDataProviderCallback>
{
	public DataProviderCallbackCollection()
	{
		_callbacks = new System.Collections.Generic.List<IDataProviderCallback>();
	}

	#region data structure

	#region Enumerators
	/// <summary>
	/// Wraps the list enumerator in a typed adapter for the generic interface.
	/// </summary>
	IEnumerator<IDataProviderCallback> System.Collections.Generic.IEnumerable<IDataProviderCallback>.GetEnumerator()
	{
		return new DataProviderCallbackEnumeratorImpl(GetEnumerator());
	}
	#endregion
	
	/// <summary>
	/// Provides an enumerator over the callbacks.
	/// </summary>
	public System.Collections.Generic.IEnumerator<IDataProviderCallback> GetEnumerator()
	{
		return _callbacks.GetEnumerator();
	}

	#endregion

	/// <summary>
	/// Returns whether or not any callbacks are registered
	/// </summary>
	public bool IsEmpty
	{
		get
		{
			return _callbacks.Count==0;
		}
	}

	/// <summary>
	/// Returns true if the specified callback is in this collection
	/// </summary>
	/// <param name="callback"></param>
	public bool Contains(IDataProviderCallback callback)
	{
		return _callbacks.Contains(callback);
	}

	/// <summary>
	/// Returns true if all the specified callbacks are in this collection
	/// </summary>
	/// <param name="callbacks"></param>
	public bool ContainsAll(DataProviderCallbackCollection callbacks)
	{
		// An empty argument yields true.
		foreach(IDataProviderCallback callback in callbacks)
		{
			if(!_callbacks.Contains(callback))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Returns true if any of the specified callbacks are in this collection
	/// </summary>
	/// <param name="callbacks"></param>
	public bool ContainsAny(DataProviderCallbackCollection callbacks)
	{
		// An empty argument yields false.
		foreach(IDataProviderCallback callback in callbacks)
		{
			if(_callbacks.Contains(callback))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Add a callback
	/// </summary>
	/// <param name="callback"></param>
	public void Add(IDataProviderCallback callback)
	{
		_callbacks.Add(callback);
	}

	/// <summary>
	/// Add a collection of callbacks
	/// </summary>
	/// <param name="callbacks"></param>
	public void AddAll(DataProviderCallbackCollection callbacks)
	{
		// No duplicate check: adding a callback that is already present adds it again.
		foreach(IDataProviderCallback callback in callbacks)
		{
			_callbacks.Add(callback);
		}
	}

	/// <summary>
	/// Clear the entire collection
	/// </summary>
	public void Clear()
	{
		_callbacks.Clear();
	}

	/// <summary>
	/// remove a callback
	/// </summary>
	/// <param name="callback"></param>
	public void Remove(IDataProviderCallback callback)
	{
		_callbacks.Remove(callback);
	}
	/// <summary>
	/// remove a collection of callbacks
	/// </summary>
	/// <param name="callbacks"></param>
	public void RemoveAll(DataProviderCallbackCollection callbacks)
	{
		foreach(IDataProviderCallback callback in callbacks)
		{
			// Removes only one occurrence per argument item, so duplicates already held may
			// remain.
			_callbacks.Remove(callback);
		}
	}

	#region ICollection Members

	void System.Collections.ICollection.CopyTo(Array array, int index)
	{
		// Items that would fall past the end of the array are skipped silently, not reported. A
		// negative index is not checked here.
		foreach (IDataProviderCallback callback in _callbacks)
		{
			if (index < array.Length)
			{
				array.SetValue(callback, index);
				index++;
			}
		}
	}

	/// <summary>
	/// Copies the callbacks in this collection to the specified array.
	/// </summary>
	/// <param name="array">The array to be copied to.</param>
	/// <param name="index">The offset in the destination array.</param>
	public void CopyTo(IDataProviderCallback[] array, int index)
	{
		((System.Collections.ICollection)this).CopyTo(array, index);
	}

	/// <summary>
	/// Gets the number of callbacks in this collection.
	/// </summary>
	public int Count
	{
		get { return _callbacks.Count; }
	}

	/// <summary>
	/// Returns false.
	/// </summary>
	public bool IsSynchronized { get { return false; } }

	/// <summary>
	/// SyncRoot of the collection.
	/// </summary>
	public object SyncRoot { get { return this; } }


	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	{
		return _callbacks.GetEnumerator();
	}
	#endregion

	#region IList Members

	/// <summary>
	/// Returns the index of the first equal item. With duplicates, that can be earlier than the
	/// slot just added.
	/// </summary>
	public int Add(object value)
	{
		// A value that is not a callback throws InvalidCastException here, before anything is
		// added.
		Add((IDataProviderCallback)value);
		return _callbacks.IndexOf((IDataProviderCallback)value);
	}

	public bool Contains(object value)
	{
		// The same cast applies. A non-callback argument throws instead of returning false.
		return Contains((IDataProviderCallback)value);
	}

	public int IndexOf(object value)
	{
		return _callbacks.IndexOf((IDataProviderCallback)value);
	}

	public void Insert(int index, object value)
	{
		_callbacks.Insert(index, (IDataProviderCallback)value);
	}

	public bool IsFixedSize
	{
		get { return false; }
	}

	public bool IsReadOnly
	{
		get { return false; }
	}

	public void Remove(object value)
	{
		Remove((IDataProviderCallback)value);
	}

	/// <summary>
	/// Removes the callback at the specified index.
	/// </summary>
	/// <param name="index">The zero-based index of the callback to remove.</param>
	public void RemoveAt(int index)
	{
		_callbacks.RemoveAt(index);
	}

	/// <summary>
	/// Gets or sets a callback from its index
	/// </summary>
	public object this[int index]
	{
		get
		{
			return _callbacks[index];
		}
		set
		{
			_callbacks[index] = (IDataProviderCallback)value;
		}
	}

	#endregion

	#region Generic Ilist members
	int IList<IDataProviderCallback>.IndexOf(IDataProviderCallback item)
	{
		return _callbacks.IndexOf(item);
	}

	void IList<IDataProviderCallback>.Insert(int index, IDataProviderCallback item)
	{
		_callbacks.Insert(index, item);
	}

	void IList<IDataProviderCallback>.RemoveAt(int index)
	{
		_callbacks.RemoveAt(index);
	}

	IDataProviderCallback IList<IDataProviderCallback>.this[int index]
	{
		get
		{
			return _callbacks[index];
		}
		set
		{
			_callbacks[index] = value;
		}
	}

	#endregion

	#region Generic Icollection members
	void ICollection<IDataProviderCallback>.Add(IDataProviderCallback item)
	{
		Add(item);
	}

	void ICollection<IDataProviderCallback>.Clear()
	{
		Clear();
	}

	bool ICollection<IDataProviderCallback>.Contains(IDataProviderCallback item)
	{
		return Contains(item);
	}

	void ICollection<IDataProviderCallback>.CopyTo(IDataProviderCallback[] array, int arrayIndex)
	{
		CopyTo(array, arrayIndex);
	}

	int ICollection<IDataProviderCallback>.Count
	{
		get { return Count; }
	}

	bool ICollection<IDataProviderCallback>.IsReadOnly
	{
		get { return IsReadOnly; }
	}

	/// <summary>
	/// Contains is checked first so the return value follows the ICollection&lt;T&gt; contract:
	/// false when nothing was removed.
	/// </summary>
	bool ICollection<IDataProviderCallback>.Remove(IDataProviderCallback item)
	{
		if(Contains(item))
		{
			Remove(item);
			return true;
		}
		return false;
	}
	#endregion




	#region Enumerator class
	private class DataProviderCallbackEnumeratorImpl: System.Collections.Generic.IEnumerator<IDataProviderCallback>
	{
		public DataProviderCallbackEnumeratorImpl(System.Collections.IEnumerator enumerator)
		{
			_enumerator = enumerator;
		}

		#region Enumerator Members

#region IEnumerator<IDataProviderCallback> Members

		public IDataProviderCallback Current
		{
			get
			{
				return (IDataProviderCallback)_enumerator.Current;
			}
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Does not dispose the wrapped enumerator, which is only a non-generic IEnumerator.
		/// </summary>
		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}

#endregion

#region IEnumerator Members

		object System.Collections.IEnumerator.Current
		{
			get { return this._enumerator.Current; }
		}

		public bool MoveNext()
		{
			return _enumerator.MoveNext();
		}

		public void Reset()
		{
			_enumerator.Reset();
		}

		#endregion

#endregion

		#region private members
		private System.Collections.IEnumerator _enumerator;
#endregion
	}
	#endregion


	#region members

	private System.Collections.Generic.List<IDataProviderCallback> _callbacks;

	#endregion
}
}
