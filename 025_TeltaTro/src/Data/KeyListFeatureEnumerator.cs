using System.Collections;
using TeltaTro.SelectionWrapper;
using TeltaTro.Engine;

namespace TeltaTro.Data
{
	/// <summary>
	/// An enumerator that operates on an TeltaTro.SelectionWrapper.mKeyList.
	/// </summary>
	internal class KeyListFeatureEnumerator : IFeatureEnumerator, IEnumerator, IEnumerable
	{
		private Key _keyCurrent = null;
		private mKeyList _mKeyList = null;
        private Table _table = null;
        private Columns _columns = null;
	
		internal KeyListFeatureEnumerator(Table table)
		{
            // The enumerator walks the table's key list directly, so its cursor is shared with
            // anything else using the same list; Reset here rewinds it for this enumerator.
            _mKeyList = table.InternalTable.KeyList();
            _table = table;
            _columns = table.TableInfo.Columns;
			this.Reset();
		}

		#region IFeatureEnumerator Members

		/// <summary>
		/// Each read of Current builds a new Feature from the last key, so two reads give different
		/// objects; before the first MoveNext the key is null.
		/// </summary>
		Feature IFeatureEnumerator.Current
		{
			get 
			{
                return new Feature(_table, _keyCurrent, _columns);
            }
		}

		#endregion

		#region IEnumerator Members

		object IEnumerator.Current
		{
            get
            {
                return new Feature(_table, _keyCurrent, _columns);
            }
		}

		/// <summary>
		/// Advances the enumerator to the next element of the collection.
		/// </summary>
		/// <returns>true if the enumerator was successfully advanced to the next element; false if the enumerator has passed the end of the collection.</returns>
		public bool MoveNext()
		{
			bool retVal = false;
			// A null from GetNext marks the end of the list; the last key is then left in place.
			string keyItem = _mKeyList.GetNext();

			if(keyItem != null)
			{
				_keyCurrent = new Key(keyItem);
				retVal = true;
			}
			else
			{
				retVal = false;
			}
	        
			return retVal;
		}

		/// <summary>
		/// Sets the enumerator to its initial position, which is before the first element in the collection.
		/// </summary>
		public void Reset()
		{
			_mKeyList.ResetEnum();
		}

		#endregion

		#region IEnumerator Interface

		/// <summary>
		/// Gets the enumerator for the TeltaTro.SelectionWrapper.mKeyList
		/// </summary>
		/// <returns>An IEnumerator for the TeltaTro.SelectionWrapper.mKeyList</returns>
		public IEnumerator GetEnumerator() 
		{
			// The enumerator is its own enumerable, so enumerating it twice continues from
			// wherever the cursor is unless Reset is called.
			return this;
		}

		#endregion

		// The key list belongs to the table, so there is nothing of its own to release.
		public void Dispose()
		{
		}
	}
}
