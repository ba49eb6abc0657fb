#pragma warning disable 1591		// Inhibit no xmldoc warnings

// NOTE: legacy EMP 4.2 code does not conform to all .NET guidelines
#pragma warning disable 1591			// avoid "No XML" warnings
#pragma warning disable 108, 114		// avoid protected member should be new inheritence warnings

using System;
using System.Collections;

namespace TeltaTro.DataAccessWrapper
{
	public partial class mMITable : System.IDisposable
	{
		//-----------------------------------------------------------------
		// delegates
		//-----------------------------------------------------------------
		/// <summary>
		/// performs managed message handling on table close request
		/// </summary>
		public delegate System.Boolean TableCloseRequestEventHandler();
		/// <summary>
		/// performs managed message handling on table is closing
		/// </summary>
		public delegate void TableIsClosingEventHandler();
		/// <summary>
		/// performs managed message handling on table closed
		/// </summary>
		public delegate void TableClosedEventHandler();
		/// <summary>
		/// performs managed message handling on table packed
		/// </summary>
		public delegate void TablePackedEventHandler(System.Boolean bKeysChanged);
		/// <summary>
		/// performs managed message handling on row updated
		/// </summary>
		public delegate void RowUpdatedEventHandler(TeltaTro.AllTypeWrapper.mMIDataKey rKey, ArrayList rColumnIndexArray, TeltaTro.GeoObjectWrapper.mGeoObject pNewObj, TeltaTro.CoordSysWrapper.mCoordSys pNewObjCSys, TeltaTro.GeoObjectWrapper.mGeoObject pOldObj);
		/// <summary>
		/// performs managed message handling on row inserted
		/// </summary>
		public delegate void RowInsertedEventHandler(TeltaTro.AllTypeWrapper.mMIDataKey rKey, TeltaTro.GeoObjectWrapper.mGeoObject pNewObj, TeltaTro.CoordSysWrapper.mCoordSys pNewObjCSys);
		/// <summary>
		/// performs managed message handling on row deleted
		/// </summary>
		public delegate void RowDeletedEventHandler(TeltaTro.AllTypeWrapper.mMIDataKey rKey, TeltaTro.GeoObjectWrapper.mGeoObject pOldObj);
		/// <summary>
		/// performs managed message handling on request for interest in geographic updates
		/// </summary>
		public delegate System.Boolean RequestForInterestInGeographicUpdatesEventHandler();

		//-----------------------------------------------------------------
		// constructors and destructors
		//-----------------------------------------------------------------

		public unsafe mMITable (MITable* pTab, mMIDataAccessEngine pmDAEngine)
		{
			// setup interal variables
			m_pTable = pTab;
			// Every native pointer starts null so that later null checks, such as the one in
			// IsListening, give correct answers before anything is attached.
			m_pColumnInfo = null;
			m_pSink = null;
			m_pmCSYS = null;
			m_pmDAEngine = pmDAEngine;
			// The table is usable from construction until the table-is-closing notification clears
			// this flag.
			m_bIsValid = true;
			m_pKey = null;
				
			// for faster event handling, clear out event lists
			OnTableCloseRequest = null;
			// Subscribers attach after construction, so every event starts with an empty
			// invocation list.
			OnTableIsClosing = null;
			OnTableClosed = null;
			OnTablePacked = null;
			OnRowUpdated = null;
			OnRowInserted = null;
			OnRowDeleted = null;
			OnRequestForInterestInGeographicUpdates = null;

			// get TableInfo
			GetCoordSysFromTable();

			// Create a ColumnInfo class for the column info
			MIColumnInfo * pColumnInfo = (MIColumnInfo *)Module.@new(188u);
			// pConstructed stays null when the allocation returned null, so m_pColumnInfo ends up
			// null rather than pointing at unconstructed memory.
			MIColumnInfo * pConstructed = null;
			System.Boolean bConstructed = false;
			try
			{
				if (null != pColumnInfo)
					pConstructed = Module.ConstructMIColumnInfo(pColumnInfo);
				bConstructed = true;
			}
			finally
			{
				// Frees the raw block only when construction threw; after a normal return the
				// constructed object owns that memory.
				if (!bConstructed)
					Module.delete(pColumnInfo);
			}
			m_pColumnInfo = pConstructed;
		}

		//-----------------------------------------------------------------
		// mMIDABaseTable interface
		//-----------------------------------------------------------------
		public virtual unsafe System.Boolean IsListening()
		{
			// Listening is defined purely by whether a native event sink has been created.
			return null != m_pSink ? true : false;
		}

		public virtual unsafe void StartListening()
		{
			// Calling StartListening again reuses the existing sink, so a second sink never raises
			// duplicate notifications.
			if (null == m_pSink)
			{
				MITableTableEventSink * pSink = (MITableTableEventSink *)Module.@new(28u);
				MITableTableEventSink * pConstructed = null;
				System.Boolean bConstructed = false;
				try
				{
					if (null != pSink)
						pConstructed = Module.ConstructMITableTableEventSink(pSink, this, 1);
					bConstructed = true;
				}
				finally
				{
					if (!bConstructed)
						Module.delete(pSink);
				}
				// If construction threw, the exception propagates before this assignment, so
				// m_pSink stays null and IsListening keeps returning false.
				m_pSink = pConstructed;
			}
		}
		//-----------------------------------------------------------------
		// mMITable interface
		//-----------------------------------------------------------------
		public System.Boolean BeginModify (ref mMITableModify ppTableModify, Int32 ModifyMask, mAllTypeVector pArrAllType, System.UInt32 [] pOrdinalList)
		{
			// validate input
			Validate();

			// create the return object
			ppTableModify = new mMITableModify(this, ModifyMask, pArrAllType, pOrdinalList);

			// A constructor never yields null, so this returns true whenever no exception was
			// thrown; failures come through Validate or the constructor.
			return null == ppTableModify ? false : true;
		}

		/// <summary>
		/// Same as the full overload but without an ordinal list.
		/// </summary>
		public System.Boolean BeginModify (ref mMITableModify ppTableModify, Int32 ModifyMask, mAllTypeVector pArrAllType)
		{
			// validate input
			Validate();

			// create the return object
			ppTableModify = new mMITableModify(this, ModifyMask, pArrAllType);

			return null == ppTableModify ? false : true;
		}

		/// <summary>
		/// Modify session with a mask only, with no value vector.
		/// </summary>
		public System.Boolean BeginModify (ref mMITableModify ppTableModify, Int32 ModifyMask)
		{
			// validate input
			Validate();
					
			// create the return object
			ppTableModify = new mMITableModify(this, ModifyMask);

			return null == ppTableModify ? false : true;
		}

		/// <summary>
		/// Modify session with default settings.
		/// </summary>
		public System.Boolean BeginModify (ref mMITableModify ppTableModify)
		{
			// validate input
			Validate();

			// create the return object
			ppTableModify = new mMITableModify(this);

			return null == ppTableModify ? false : true;
		}

		public unsafe System.IntPtr Internal
		{
			get
			{
				// The result is the raw native table pointer, so it is zero whenever m_pTable is
				// null.
				// To get the native C++ interface, convert the native pointer to an IntPtr
				return new System.IntPtr(m_pTable);
			}
		}
		//-----------------------------------------------------------------
		// other API specific to this type
		//-----------------------------------------------------------------
		public mMIDataAccessEngine GetDAEngine()
		{
			return m_pmDAEngine;
		}

		//-----------------------------------------------------------------
		// internal helper functions
		//-----------------------------------------------------------------
		protected internal unsafe MITable * GetMITable()
		{
			return m_pTable;
		}

		protected internal System.Boolean IsValid()
		{
			return m_bIsValid;
		}
	    
		private unsafe void Validate()
		{
			// Throws once the table has started closing or when no native table was supplied, so
			// no call reaches a native table that is gone.
			if (!m_bIsValid || null == m_pTable)
				throw new TeltaTro.Engine.CoreEngineException("IxbemexDAEngineResources", 9988);
		}

		//-----------------------------------------------------------------
		// derived from MITableTableEventSink
		//-----------------------------------------------------------------

		// This fires the delegate
		internal System.Boolean _OnTableCloseRequest ()
		{
			// pass thru to derived as needed
			if (null == OnTableCloseRequest)
				return true;
			
			// With no subscribers the close request is granted by returning true, unlike
			// raise_OnTableCloseRequest, which returns false.
			return raise_OnTableCloseRequest();
		}

		// This fires the delegate
		internal void _OnTableIsClosing ()
		{
			// pass thru to derived as needed
			raise_OnTableIsClosing();

			// table state is changing, can no longer use table interface
			m_bIsValid = false;
		}

		// This fires the delegate
		internal void _OnTablePacked (System.Boolean bKeysChanged)
		{
			// pass thru to derived as needed
			raise_OnTablePacked( bKeysChanged );
		}

		// This fires the delegate
		internal unsafe void _OnRowInserted (MIDataKey * pMIDataKey, GeoObject * pNewObj, CSYS * pNewObjCSys)
		{
			// Wrappers are built only when someone is subscribed, which avoids cloning geometry
			// for nothing.
			if (null != OnRowInserted)
			{
				TeltaTro.AllTypeWrapper.mMIDataKey rKey	= new TeltaTro.AllTypeWrapper.mMIDataKey( pMIDataKey, null );
				TeltaTro.GeoObjectWrapper.mGeoObject pmNewObj = null;
				TeltaTro.CoordSysWrapper.mCoordSys	pmNewObjCSys = null;

				if (null != pNewObj)
				{
					pmNewObj = new TeltaTro.GeoObjectWrapper.mGeoObject();
					if (null != pmNewObj)
						pmNewObj.SetUnManagedInternal(Module.gfw_clone(pNewObj), true);
				}

				if (null != pNewObjCSys)
				{
					pmNewObjCSys = TeltaTro.CoordSysWrapper.mCoordSys.InitNoOpCSYS();
					// This wrapper points at the native coordinate system without owning or
					// cloning it, so it is valid only for the duration of the handler call.
					pmNewObjCSys.SetUnManagedInternal(pNewObjCSys);
				}

				// pass thru to derived as needed
				raise_OnRowInserted( rKey, pmNewObj, pmNewObjCSys );

				// These calls keep the wrappers and this table alive until the handlers return, so
				// nothing is finalized while native pointers are in use.
				System.GC.KeepAlive(rKey);
				System.GC.KeepAlive(pmNewObj);
				System.GC.KeepAlive(pmNewObjCSys);
				System.GC.KeepAlive(this);
			}
		}


		// This fires the delegate
		internal unsafe void _OnRowDeleted (MIDataKey * pMIDataKey, GeoObject * pOldObj)
		{
			if (null != OnRowDeleted)
			{
				TeltaTro.AllTypeWrapper.mMIDataKey rKey	= new TeltaTro.AllTypeWrapper.mMIDataKey( pMIDataKey, null );
				TeltaTro.GeoObjectWrapper.mGeoObject pmOldObj = null;

				if (null != pOldObj)
				{
					pmOldObj = new TeltaTro.GeoObjectWrapper.mGeoObject();
					if (null != pmOldObj)
						pmOldObj.SetUnManagedInternal(Module.gfw_clone(pOldObj), true);
				}

				// pass thru to derived as needed
				raise_OnRowDeleted( rKey, pmOldObj );

				System.GC.KeepAlive(rKey);
				System.GC.KeepAlive(pmOldObj);
				System.GC.KeepAlive(this);
			}
		}

		// This fires the delegate
		internal System.Boolean _OnRequestForInterestInGeographicUpdates ()
		{
			System.Boolean bRet = false;

			// With no subscribers, no interest in geographic updates is reported.
			if (null == OnRequestForInterestInGeographicUpdates)
				return bRet;

			// pass thru to derived as needed
			bRet = raise_OnRequestForInterestInGeographicUpdates();

			System.GC.KeepAlive(this);

			return bRet;
		}

		// events and delegates
		public event TableCloseRequestEventHandler OnTableCloseRequest;
		protected System.Boolean raise_OnTableCloseRequest()
		{
			if (null != OnTableCloseRequest)
		        return OnTableCloseRequest( );
			// Returns false, a refusal, when the handler list is empty at the moment of the call.
			return false;	// default return value
		}

		public event TableIsClosingEventHandler OnTableIsClosing;
		protected void raise_OnTableIsClosing()
		{
			if (null != OnTableIsClosing)
		        OnTableIsClosing( );
		}

		public event TableClosedEventHandler OnTableClosed;
		protected void raise_OnTableClosed()
		{
			if (null != OnTableClosed)
		        OnTableClosed( );
		}

		public event TablePackedEventHandler OnTablePacked;
		protected void raise_OnTablePacked(System.Boolean bKeysChanged)
		{
			if (null != OnTablePacked)
		        OnTablePacked( bKeysChanged );
		}

		public event RowUpdatedEventHandler OnRowUpdated;
		protected void raise_OnRowUpdated(TeltaTro.AllTypeWrapper.mMIDataKey rKey, System.Collections.ArrayList rColumnIndexArray, TeltaTro.GeoObjectWrapper.mGeoObject pNewObj, TeltaTro.CoordSysWrapper.mCoordSys pNewObjCSys, TeltaTro.GeoObjectWrapper.mGeoObject pOldObj)
		{
			if (null != OnRowUpdated)
		        OnRowUpdated( rKey, rColumnIndexArray, pNewObj, pNewObjCSys, pOldObj );
		}

		public event RowInsertedEventHandler OnRowInserted;
		protected void raise_OnRowInserted(TeltaTro.AllTypeWrapper.mMIDataKey rKey, TeltaTro.GeoObjectWrapper.mGeoObject pNewObj, TeltaTro.CoordSysWrapper.mCoordSys pNewObjCSys)
		{
			if (null != OnRowInserted)
		        OnRowInserted( rKey, pNewObj, pNewObjCSys );
		}

		public event RowDeletedEventHandler OnRowDeleted;
		protected void raise_OnRowDeleted(TeltaTro.AllTypeWrapper.mMIDataKey rKey, TeltaTro.GeoObjectWrapper.mGeoObject pOldObj)
		{
			if (null != OnRowDeleted)
		        OnRowDeleted( rKey, pOldObj );
		}

		public event RequestForInterestInGeographicUpdatesEventHandler OnRequestForInterestInGeographicUpdates;
		protected System.Boolean raise_OnRequestForInterestInGeographicUpdates()
		{
			if (null != OnRequestForInterestInGeographicUpdates)
		        return OnRequestForInterestInGeographicUpdates( );
			return false;	// default return value
		}

		//-----------------------------------------------------------------
		// member variables
		//-----------------------------------------------------------------
		private unsafe MITable * m_pTable;
		private unsafe MIColumnInfo * m_pColumnInfo;
		private unsafe MITableTableEventSink * m_pSink;
		
		// state variables
		private TeltaTro.CoordSysWrapper.mCoordSys m_pmCSYS;
   		private mMIDataAccessEngine m_pmDAEngine;
		
		/// <summary>
		/// Becomes false in _OnTableIsClosing; nothing shown sets it back to true.
		/// </summary>
		private System.Boolean m_bIsValid;					// defaults to true, set to false after the table-is-closing event fires
		private unsafe MIDataKey * m_pKey;
	}
}
