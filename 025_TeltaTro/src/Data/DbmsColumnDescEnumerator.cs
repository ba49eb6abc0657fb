namespace TeltaTro.Data
{
    using System;
    using System.Collections;

    /// <summary>
    /// A strongly typed enumerator for the <see cref="IColumnDescEnumerator"/>. 
    /// Instances of this are obtained from the CurrentMDIOperations property 
    /// of the <see cref="IDbmsConnection"/> using the EnumColumns method 
    /// </summary>
    /// 
    /// <example>
    /// <para>Use the foreach construct to iterate through a collection of types supporting an enumerator.</para>
    /// <code>
    /// DbmsConnection myDbmsConnection;
    /// //
    /// // Open a connection to the database
    /// //
    /// foreach (DbmsColumnDesc myDesc in myDbmsConnection.CurrentMDIOperations.EnumColumns("TABLE1"))
    /// {
    ///     Console.WriteLine(myDesc.Name);
    /// }
    /// </code>
    /// </example>
	public sealed class DbmsColumnDescEnumerator : IEnumerator, global::System.Collections.IEnumerable, IDisposable
	{
		/// <summary>
		/// The native enumerator is opened lazily on the first MoveNext, so constructing this
		/// object costs no database call.
		/// </summary>
		private TeltaTro.DBMSWrapper.mDBMSConnection		_mConnection;
		private TeltaTro.DBMSWrapper.mDBMSTableDesc		_mTable;
		private TeltaTro.DBMSWrapper.mDBMSColumnEnumerator	_mEnumerator;
		private DbmsColumnDesc								_currentColumn;

		internal DbmsColumnDescEnumerator( 
			TeltaTro.DBMSWrapper.mDBMSConnection		connection,
			TeltaTro.DBMSWrapper.mDBMSTableDesc		table )
		{
			_mConnection	= connection;
			_mTable			= table;
		}

		#region IEnumerator

		object IEnumerator.Current
		{
			get { return Current; }
		}

		/// <summary>
		/// Get the Current <see cref="DbmsColumnDesc"/>
		/// </summary>
		/// <value></value>
		public DbmsColumnDesc Current
		{
			get 
			{
				// Current is null before the first MoveNext, after the end of the set is reached,
				// and after Reset.
				if( _mEnumerator == null || _currentColumn == null )
					return null;

				return _currentColumn; 
			}
		}
		/// <summary>
		/// Move to the next <see cref="DbmsColumnDesc"/> in the set.
		/// </summary>
		/// <returns></returns>
		public bool MoveNext()
		{
			bool bRet = false;

			// After the end of the set the native enumerator is disposed and nulled, so calling
			// MoveNext again opens a fresh one and starts over from the first column.
			if( _mEnumerator == null )
				_mEnumerator = _mConnection.EnumColumns( _mTable );

			if( _mEnumerator == null )
				return false;

			TeltaTro.DBMSWrapper.mDBMSColumnDesc wColumn =  
				_mEnumerator.Next();

			if( wColumn != null ) 
			{
				_currentColumn = new DbmsColumnDesc( wColumn );
				bRet = true;
			}
			else
			{
				_currentColumn = null;
				bRet = false;
				
				// At the end of the set the native enumerator is released at once, so a loop that
				// never calls Dispose still does not hold it open.
				_mEnumerator.Dispose();
				_mEnumerator = null;
			}

			return bRet;
		}
		/// <summary>
		/// Reset the <see cref="IEnumerator"/>
		/// </summary>
		public void Reset()
		{
			// Reset only rewinds an enumerator that is still open. With none open, the next
			// MoveNext opens a new one anyway.
			if( _mEnumerator != null )
				_mEnumerator.Reset();
			_currentColumn = null;
		}

		#endregion	// IEnumerator

		/// <summary>
		/// Releases the native column enumerator, if any.
		/// </summary>
		public void Dispose()
		{
			if( _mEnumerator != null )
			{
				_mEnumerator.Dispose();
				_mEnumerator = null;
			}
			_currentColumn = null;
		}

		#region DbmsColumnDesc Properties
		/// <summary>
		/// Gets the number of <see cref="DbmsColumnDesc"/> in the enumeration.
		/// </summary>
		/// <value>Returns the number of <see cref="DbmsColumnDesc"/> in the enumeration.</value>
		public int Count
		{
			get 
			{ 
				// Count uses the open enumerator if there is one. Otherwise it opens a temporary
				// one and disposes it in the finally block, so reading Count never moves the
				// iteration position.
				if( _mEnumerator != null )	
					return _mEnumerator.GetCount(); 

				TeltaTro.DBMSWrapper.mDBMSColumnEnumerator columnEnumerator = _mConnection.EnumColumns( _mTable );
				if( columnEnumerator == null )
					return 0;
				try
				{
					return columnEnumerator.GetCount();
				}
				finally
				{
					columnEnumerator.Dispose();
				}
			}
		}
		#endregion

		#region IEnumerable

		/// <summary>
		/// This object is its own enumerator, so two loops over the same instance share one
		/// position.
		/// </summary>
		IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
		{ return this; }

		/// <summary>
		/// Returns the <see cref="DbmsColumnDesc"/> enumerator.
		/// </summary>
		/// <returns>Returns the <see cref="IEnumerator"/>.</returns>
		public DbmsColumnDescEnumerator GetEnumerator()
		{ return this; }

		#endregion	// IEnumerable
	}
}
