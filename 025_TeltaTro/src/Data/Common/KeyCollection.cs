/*
 * Stores keys of one IKey type in a list, keeping a clone of each key added rather than the
 * caller's instance. The typed members work on the list directly. The IKeySet members check that
 * each key is a TKey, throw ArgumentException if it is not, and then forward to the typed members.
 * AddAll, RemoveAll, ContainsAll and ContainsAny walk the other set and pass each key through
 * those checked members one at a time.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;

namespace TeltaTro.Data.Common
{
	/// <summary>
	/// Intended to be implemented to hold IKeys in a List object
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	public class KeyCollection<TKey> : IKeySet, ICollection, IEnumerable<TKey> where TKey : IKey
	{
		List<TKey> _keys = new List<TKey>();

		/// <summary>
		/// Construct
		/// </summary>
		public KeyCollection()
		{
		}

		public void Add( TKey key )
		{
			// Because a clone is stored, Contains and Remove find it only through TKey's Equals.
			_keys.Add( (TKey)key.Clone() );
		}

		void IKeySet.Add( IKey key )
		{
			if ( ! ( key is TKey ) )
				throw new ArgumentException( "invalid type for IKey parameter" );
			Add( (TKey)key );
		}

		public void AddAll( IKeySet keys )
		{
			// Each key goes through the type check, so a key of another type throws partway
			// through and leaves the earlier keys added.
			foreach ( IKey key in keys )
				( (IKeySet)this ).Add( key );
		}

		public void Clear()
		{
			_keys.Clear();
		}

		public bool Contains( TKey key )
		{
			return _keys.Contains( key ); // does instance equal
		}

		bool IKeySet.Contains( IKey key )
		{
			if ( ! ( key is TKey ) )
				throw new ArgumentException( "invalid type for IKey parameter" );
			return Contains( (TKey)key );
		}

		protected bool ContainsAll( IKeySet keys )
		{
			// An empty keys set returns true.
			foreach ( IKey key in keys )
				if ( !( (IKeySet)this ).Contains(key) )
					return false;
			return true;
		}

		bool IKeySet.ContainsAll( IKeySet keys )
		{
			return ContainsAll( keys );
		}

		protected bool ContainsAny( IKeySet keys )
		{
			// An empty keys set returns false.
			foreach ( IKey key in keys )
				if ( ( (IKeySet)this ).Contains(key) )
					return true;
			return false;
		}

		bool IKeySet.ContainsAny( IKeySet keys )
		{
			return ContainsAny( keys );
		}

		public IEnumerator<TKey> GetEnumerator()
		{
			return _keys.GetEnumerator();
		}

		IEnumerator<IKey> IKeySet.GetEnumerator()
		{
			foreach ( IKey key in _keys )
				yield return key;
		}

		public bool IsEmpty
		{
			get { return _keys.Count == 0; }
		}

		void IKeySet.Remove( IKey key )
		{
			if ( ! ( key is TKey )  )
				throw new ArgumentException( "invalid type for IKey parameter" );
			Remove( (TKey)key );
		}

		public void Remove( TKey key )
		{
			// Add does not reject duplicates, and this removes only the first equal key.
			_keys.Remove( key );
		}

		public void RemoveAll ( IKeySet keys )
		{
			foreach ( IKey key in keys )
				( (IKeySet)this ).Remove( key );
		}

		public void CopyTo( Array array, int index )
		{
			var j = index;
			for ( var i = 0; i < _keys.Count; i++ )
			{
				// Copying stops without error once the array is full; for example, 5 keys copied
				// at index 3 into an array of length 6 fill slots 3, 4 and 5 only.
				if ( j == array.Length ) // don't let it overflow
					return;
				array.SetValue( _keys[i], j );
				j ++;
			}
		}

		public void CopyTo( IKey[] array, int index )
		{
			CopyTo( (Array)array, index );
		}

		public int Count
		{
			get { return _keys.Count; }
		}

		public bool IsSynchronized
		{
			get { return false; }
		}

		public object SyncRoot
		{
			// Throws instead of supplying a lock object.
			get { throw new NotSupportedException(); }
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		IEnumerator<TKey> IEnumerable<TKey>.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
