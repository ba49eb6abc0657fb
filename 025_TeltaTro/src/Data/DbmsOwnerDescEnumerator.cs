namespace TeltaTro.Data
{
    using System;
    using System.Collections;

    /// <summary>
    /// A strongly typed enumerator for the <see cref="IOwnerDescEnumerator"/>. 
    /// Instances of this are obtained from the CurrentMDIOperations property 
    /// of the <see cref="IDbmsConnection"/> using the EnumOwners method 
    /// </summary>
    /// 
    /// <example>
    /// <para>Use the foreach construct to iterate through a collection of types supporting an enumerator.</para>
    /// <code>
    /// DbmsConnection myDbmsConnection;
    /// //
    /// // Open a connection to the database
    /// //
    /// foreach (string myOwner in myDbmsConnection.CurrentMDIOperations.EnumOwners())
    /// {
    ///		Console.WriteLine(myOwner);
    /// }
    /// </code>
    /// </example>
    public sealed class DbmsOwnerDescEnumerator : IEnumerator, global::System.Collections.IEnumerable, IDisposable
    {
		private TeltaTro.DBMSWrapper.mDBMSConnection	_mConnection;
		/// <summary>
		/// Opened lazily by MoveNext. It is disposed and nulled at the end of the set or on
		/// Dispose.
		/// </summary>
		private TeltaTro.DBMSWrapper.mDBMSOwnerEnumerator	_mEnumerator;
        private string _currentOwner;

        internal DbmsOwnerDescEnumerator(TeltaTro.DBMSWrapper.mDBMSConnection  connection)
        { _mConnection = connection; }

        #region IEnumerator

        object IEnumerator.Current
        {
            get { return Current; }
        }

        /// <summary>
        /// The owner to get.
        /// </summary>
        /// <value></value>
        public string Current
        {
            get 
			{
				// Current is null before the first MoveNext, after the end of the set, and after
				// Reset.
				if( _mEnumerator == null || _currentOwner == null )
					return null;

				return _currentOwner; 
			}
        }
		/// <summary>
		/// Move to the next <see cref="IOwnerDescEnumerator"/> in the set.
		/// </summary>
		/// <returns></returns>
        public bool MoveNext()
        {
            bool bRet = false;

			// Once the set is exhausted, the next MoveNext opens a new owner enumerator and starts
			// again from the first owner.
			if( _mEnumerator == null )
				_mEnumerator = _mConnection.EnumOwners();

			if( _mEnumerator == null )
				return false;

			// A null from Next marks the end of the set.
			_currentOwner =  _mEnumerator.Next();

            if (_currentOwner != null)
                bRet = true;
			else
			{
                _currentOwner = null;
                // The native enumerator is released as soon as the set is exhausted, so a loop
                // that never calls Dispose leaves nothing open.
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
            // Reset only rewinds an open enumerator. If none is open, MoveNext will open a fresh
            // one.
            if (_mEnumerator != null)
                _mEnumerator.Reset();
			_currentOwner = null;
        }

        #endregion      // IEnumerator

		/// <summary>
		/// Releases the native owner enumerator, if any.
		/// </summary>
		public void Dispose()
		{
			if( _mEnumerator != null )
			{
				_mEnumerator.Dispose();
				_mEnumerator = null;
			}
			_currentOwner = null;
		}

        #region Properties

		/// <summary>
		/// Gets the number of <see cref="IOwnerDescEnumerator"/> in the enumeration.
		/// </summary>
		/// <value>Returns the number of <see cref="IOwnerDescEnumerator"/> in the enumeration.</value>
		public int Count
		{
			get
			{
				// Count reuses the open enumerator if there is one. Otherwise a temporary one is
				// opened and always disposed, so the current position is untouched.
				if( _mEnumerator != null )	
					return _mEnumerator.GetCount(); 

				TeltaTro.DBMSWrapper.mDBMSOwnerEnumerator ownerEnumerator = _mConnection.EnumOwners();
				if( ownerEnumerator == null )
					return 0;
				try
				{
					return ownerEnumerator.GetCount();
				}
				finally
				{
					ownerEnumerator.Dispose();
				}
			}
		}

        #endregion      // Properties

        #region IEnumerable

        /// <summary>
        /// GetEnumerator returns this, so nested loops over the same instance share state.
        /// </summary>
        IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
        { return this; }

        /// <summary>
        /// Returns the owner desc enumerator
        /// </summary>
        /// <returns></returns>
        public DbmsOwnerDescEnumerator GetEnumerator()
        { return this; }

        #endregion      // IEnumerable

    }
}
