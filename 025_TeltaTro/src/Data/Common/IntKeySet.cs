using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using TeltaTro.Engine;

namespace TeltaTro.Data.Common
{
	/// <summary>
	/// An implementation of the <see cref="IKeySet"/> interface
	/// that is a set of integers.
	/// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class IntKeySet: IKeySet, ICollection, IEnumerable<IKey>
	{
        /// <summary>
        /// Reuses one IntKey as scratch space but hands out clones, so callers may keep each
        /// Current.
        /// </summary>
        private class IntKeyEnumerator: IEnumerator<IKey>
        {
            public IntKeyEnumerator(IEnumerator<int> intEnumerator)
            {
                this._intEnumerator = intEnumerator;
            }

            public IKey Current
            {
                get
                {
                    this._key.IntValue = this._intEnumerator.Current;
                    return this._key.Clone();
                }
            }

            public void Dispose()
            {
                this._intEnumerator = null;
                GC.SuppressFinalize(this);
            }

            object IEnumerator.Current => this.Current;
            public bool MoveNext() => this._intEnumerator.MoveNext();
            public void Reset() => this._intEnumerator.Reset();

            private IEnumerator<int> _intEnumerator;
            private IntKey _key = new IntKey();
        }

        /// <summary>
        /// Creates an <see cref="IntKeySet"/> initialized to an empty set.
        /// </summary>
        public IntKeySet()
        {
        }

        /// <summary>
        /// Returns an enumerator for the elements in the set.
        /// </summary>
        /// <returns>An enumerator for the set.</returns>
        /// <remarks>The members of the set are returned in order of index.</remarks>
        public IEnumerator<IKey> GetEnumerator() => new IntKeyEnumerator(this._intSet.GetEnumerator());

	    #region IKeySet members

        /// <summary>
		/// Tests whether the set is empty (has no keys).
		/// </summary>
		/// <returns><see langword="true"/> if the set is empty; otherwise, <see langword="false"/>.</returns>
		public bool IsEmpty { get { return( _intSet.Count == 0 ); } }

		/// <summary>
		/// Tests whether the specified key is a member of the set.
		/// </summary>
		/// <param name="key">Key for which to test membership.</param>
		/// <returns><see langword="true"/> if the key is a member; otherwise, <see langword="false"/>.</returns>
		public bool Contains( IKey key ) 
        { 
            // Only IntKey arguments are supported; another key type fails the cast, and an unset
            // key throws.
            int intVal = ( (IntKey)key ).IntValue.Value;
            return _intSet.Contains( intVal );
        }
		
		/// <summary>
		/// Determines whether or not the set identified as <i>this</i> is
		/// a superset of the given set.
		/// </summary>
		/// <param name="keys">Set to be tested for inclusion in <i>this</i> set.</param>
		/// <returns><see langword="true"/> if <i>this</i> set is a superset of the given key set; otherwise, <see langword="false"/>.</returns>
		public bool ContainsAll( IKeySet keys ) 
        { 
            // Every member of the other set is cast to IntKey, so mixed key types throw.
            foreach( IntKey key in keys )
                if( !Contains( key ) ) 
                    return false;
            return true;
        }

        /// <summary>
        /// Determines whether or not the set identified as <i>this</i> contains any
        /// of the members of the given key set.
        /// </summary>
        /// <param name="keys">Set to be tested for membership in <i>this</i> set.</param>
        /// <returns><see langword="true"/> if <i>this</i> set includes at least one of the given key set; otherwise, <see langword="false"/>.</returns>
        public bool ContainsAny( IKeySet keys ) 
        { 
            foreach( IntKey key in keys )
                if( Contains( key ) ) 
                    return true;
            return false;
        }

		/// <summary>
		/// Adds the given key to the set.
		/// </summary>
		/// <param name="key">Key to be added to the set.</param>
		public void Add( IKey key ) 
        {
            // Adding a member already present is handled by Int32Set.
            int intVal = ( (IntKey)key ).IntValue.Value;
            _intSet.Add( intVal );
        }

		/// <summary>
		/// Adds the contents of one set to the current set.
		/// </summary>
		/// <param name="keys">Keys to be appended to the current set.</param>
		/// <remarks>This method has the effect of
		/// appending the contents of one set to another.</remarks>
		public void AddAll( IKeySet keys ) { foreach( IntKey key in keys ) Add( key ); }

		/// <summary>
		/// Removes all keys from the current set.
		/// </summary>
		public void Clear() { _intSet.Clear(); }

		/// <summary>
		/// Removes the given key from the key set.
		/// </summary>
		/// <param name="key">Key to be removed from the current set.</param>
		public void Remove( IKey key ) 
        {
            int intVal = ( (IntKey)key ).IntValue.Value;
            _intSet.Remove( intVal );
        }

        /// <summary>
        /// Removes the keys from the current set that are members of the given key set.
        /// </summary>
        /// <param name="keys">Keys to be removed from the current set.</param>
        public void RemoveAll( IKeySet keys ) { foreach( IntKey key in keys ) Remove( key ); }
        
        /// <summary>
        /// Copies the collection to an array at a specified index.
        /// </summary>
        /// <param name="array">Destination array</param>
        /// <param name="index">Index within the given array to copy values to</param>
        public void CopyTo( Array array, int index ) { foreach( IKey key in this ) array.SetValue( key, index++ ); }
        /// <summary>
        /// Copies the set elements into an array, starting at a given index.
        /// </summary>
        /// <param name="array">Array identifying the destination for the copied set elements.</param>
        /// <param name="index">Index within <i>array</i> at which copying should begin.</param>
        public void CopyTo( IKey[] array, int index ) { CopyTo( (Array)array, index ); }

        /// <summary>
        /// Gets the count of key set entries.
        /// </summary>
        public int Count { get { return _intSet.Count; } }

        /// <summary>
        /// Indicates if access to the set is thread safe.
        /// </summary>
        public bool IsSynchronized { get { return true; } }

        /// <summary>
        /// Gets a Boxed version of the key set. Useful for serialization.
        /// </summary>
        public object SyncRoot { get { return _intSet; } }
    
		#endregion

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        IEnumerator<IKey> IEnumerable<IKey>.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Every member of the set is stored as an int here; no IntKey objects are kept.
        /// </summary>
        private Int32Set _intSet = new Int32Set();
	}
}
