using System;

namespace TeltaTro.SelectionWrapper
{

	/// <summary>
	/// The mKeyList object. 
	/// </summary>
	public partial class mKeyList : IDisposable
	{
		private TeltaTro.DataAccessWrapper.mMITable m_pmTable;
		private TeltaTro.DataAccessWrapper.mMIDataAccessEngine m_pmDAE;
		unsafe private Ixbemex.MITable* m_pTable;
		unsafe private Ixbemex.MIDataKey* m_pKey;
		unsafe private Ixbemex.ym* m_pKeyList;
		unsafe private Ixbemex.yv* m_pKeyListIndexEnum;
		unsafe private Ixbemex.yw* m_pKeyListEnum;

		/// <summary>
		/// Returns the base internal table that is associated with this key list.
		/// </summary>
		public TeltaTro.DataAccessWrapper.mMITable GetTable()
		{
			return m_pmTable;
		}

		/// <summary>
		/// Creates and returns a separate entity of this mKeyList object, 
		/// with the same base table and same set of keys in its key list,
		/// which must later be disposed.
		/// </summary>
		unsafe public mKeyList Clone()
		{
			// The copy wraps the same table and key list pointers, and the caller must dispose it.
			mKeyList pmKeyList = new mKeyList(m_pmDAE, m_pTable, m_pKeyList);

			// Keeps this object alive until the copy is built, so its native data is not freed
			// during the call.
			GC.KeepAlive(this);

			return (pmKeyList);
		}

		unsafe internal Ixbemex.ym* GetUnManagedInternalKeyList()
		{
			return m_pKeyList;
		}

		protected virtual void Dispose(bool bDisposing)
		{
			ReleaseInternal();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// The mRSTableSet object. 
	/// </summary>
	internal partial class mRSTableSet : IDisposable
	{
		/// <summary>
		/// The result table argument can be null when the native event supplies no result set
		/// table.
		/// </summary>
		public delegate void SelectionChangedEventHandler(mKeyList pmKeyList, bool bSelect, TeltaTro.DataAccessWrapper.mMITable pmTable);
		protected SelectionChangedEventHandler _onSelectionChanged;
		unsafe private MIRSTableSet* m_pInternal;
		unsafe private Ixbemex.MISelectionEventSink* m_pSink;
		unsafe private MIRSTableSetSelectionEventSink* m_pLocalSink;
		private TeltaTro.DataAccessWrapper.mMIDataAccessEngine m_pmDAE;

		protected bool OnSelectionChangedValid()
		{
			return (_onSelectionChanged != null);
		}

		/// <summary>
		/// Raiseable event OnSelectionChanged
		/// </summary>
		public event SelectionChangedEventHandler OnSelectionChanged
		{
			add
			{
				_onSelectionChanged = (SelectionChangedEventHandler) Delegate.Combine(_onSelectionChanged, value);
			}
			remove
			{
				_onSelectionChanged = (SelectionChangedEventHandler) Delegate.Remove(_onSelectionChanged, value);
			}
		}

		/// <summary>
		/// Call this event to raise it
		/// </summary>
		public void raise_OnSelectionChanged(mKeyList pmKeyList, bool bSelect, TeltaTro.DataAccessWrapper.mMITable pmTable)
		{
			if (_onSelectionChanged != null)
			{
				_onSelectionChanged(pmKeyList, bSelect, pmTable);
			}
		}

		unsafe internal MIRSTableSet* GetUnManagedInternal()
		{
			return m_pInternal;
		}

		internal TeltaTro.DataAccessWrapper.mMIDataAccessEngine GetDAEngine()
		{
			return m_pmDAE;
		}

		/// <summary>
		/// Called from the native selection sink. Nothing is built when there are no subscribers.
		/// </summary>
		unsafe internal void _OnSelectionChanged(Ixbemex.MITable* table, Ixbemex.ym* selection, bool bSelect, Ixbemex.MITable* pResultSetTable)
		{
			if (_onSelectionChanged != null)
			{
			    // This key list wrapper is disposed straight after the handlers return, so
			    // handlers must Clone it to keep the keys.
			    mKeyList pmKeyList = new mKeyList(m_pmDAE, table, selection);
				TeltaTro.DataAccessWrapper.mMITable pmTable = null;
			    if ( pResultSetTable != null ) 
				{
				    // The table wrapper is not disposed here; it is left to the handlers.
				    pmTable = new TeltaTro.DataAccessWrapper.mMITable(pResultSetTable, m_pmDAE);
				}
			    raise_OnSelectionChanged(pmKeyList, bSelect, pmTable);

				if (pmKeyList != null)
				{
					pmKeyList.Dispose();
				    pmKeyList = null;
				}

				// Keeps this object alive while native code is still inside the callback.
				GC.KeepAlive(this);
			}
		}

		protected virtual void Dispose(bool bDisposing)
		{
			ReleaseInternal();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
