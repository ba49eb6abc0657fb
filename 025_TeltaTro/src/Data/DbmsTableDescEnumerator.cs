using System;
using System.Collections;
using System.Collections.Generic;
using TeltaTro.Data.Provider;
using TeltaTro.DBMSWrapper;

namespace TeltaTro.Data
{
	
	/// <summary>
	/// Enumerates DbmsTableDesc objects, returned from DbmsConnection's EnumTables method.
	/// </summary>
	public sealed class DbmsTableDescEnumerator 
		: 
		IEnumerator, 
		IEnumerable, 
		IEnumerable<IDataSourceNamedTable>,
		IEnumerator<IDataSourceNamedTable>,
		  IDisposable
	{
		/// <summary>
		/// The native enumerator is created lazily on the first MoveNext or Count. GetEnumerator
		/// returns this object, so there is a single shared cursor.
		/// </summary>
		private string _connectionName;
		private mDBMSConnection _mConnection;
		private mDBMSTableDesc _mTable;
		private mDBMSTableType _mType;

		private mDBMSTableEnumerator _mEnumerator;
		private DbmsTableDesc _currentTable;

		internal DbmsTableDescEnumerator(string connectionName , mDBMSConnection connection, mDBMSTableDesc table, mDBMSTableType type)
		{
			_connectionName = connectionName; 
			_mConnection = connection;
			_mTable = table;
			_mType = type;
		}

		// Enumerator
		object System.Collections.IEnumerator.Current
		{
			get	{ return this.Current; }
		}

		/// <summary>
		/// Returns a DBMS table object for the current table in the collection.
		/// </summary>
		public	  DbmsTableDesc Current
		{
			get	
			{ 
				// Null before the first MoveNext and after the last table.
				if (_mEnumerator == null || _currentTable == null)
					return null;
				else 
					return  _currentTable;
			}
		}

		/// <summary>
		/// Moves to the next item in the native enumerator, returns true if so, false if we're finished
		/// </summary>
		/// <returns>true or false</returns>
		public bool MoveNext()
		{ 
			bool ret = false;
			if (_mEnumerator == null)
				_mEnumerator = _mConnection.EnumTables(_mTable, _mType);
			if (_mEnumerator == null)
				return false;
			mDBMSTableDesc mDbmsTable = _mEnumerator.Next();
			
			
			if (mDbmsTable != null)
			{
				_currentTable = new DbmsTableDesc(_connectionName, mDbmsTable);
				ret = true;
			}
			else
			{
				// At the end the native enumerator is released and nulled, so the next MoveNext
				// starts again from the first table.
				_currentTable = null;
				_mEnumerator.Dispose();
				_mEnumerator = null;
			}
				
			return ret;
		}

		/// <summary>
		/// Reset current postion to before first table in collection
		/// </summary>
		public void Reset()
		{ 
			// If the enumeration already ended there is nothing to rewind, and the next MoveNext
			// creates a fresh native enumerator.
			if (_mEnumerator != null)
				_mEnumerator.Reset();
			_currentTable = null;
		}

		/// <summary>
		/// Returns the count of items that are to be enumerated.
		/// NOTE: Calling this function will call the native enumerator
		/// so the next time MoveNext is called the native layer must
		/// recreate its enumerator. In other words, don't call this
		/// on large collections if possible due to increased network traffic.
		/// If you call this method after the end of an enumeration, the
		/// native enumerator will be null and this method will list the
		/// whole collection when it is called.
		/// </summary>
		public int Count
		{
			get
			{
				if (_mEnumerator == null)
					_mEnumerator = _mConnection.EnumTables(_mTable, _mType);
				if (_mEnumerator != null)
					return _mEnumerator.GetCount();

				return 0;
			}
		}

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this;
		}

		public DbmsTableDescEnumerator GetEnumerator()
		{
			return this;
		}

		#endregion

		#region IEnumerable<IDataSourceNamedTable> Members

		IEnumerator<IDataSourceNamedTable> IEnumerable<IDataSourceNamedTable>.GetEnumerator()
		{
			return this;
		}

		#endregion

		#region IEnumerator<IDataSourceNamedTable> Members

		IDataSourceNamedTable IEnumerator<IDataSourceNamedTable>.Current
		{
			get { return this.Current; }
		}

		#endregion
		#region IDisposable Members
		/// <summary>
		/// Releases the native enumerator, so the next MoveNext starts again from the first
		/// table.
		/// </summary>
		void IDisposable.Dispose()
		{
			if (_mEnumerator != null)
				_mEnumerator.Dispose();
			_mEnumerator = null;
			_currentTable = null;
		}
		#endregion

		#region IEnumerator Members

		bool IEnumerator.MoveNext()
		{
			return MoveNext();
		}

		void IEnumerator.Reset()
		{
			Reset();
		}

		#endregion

	}
}
