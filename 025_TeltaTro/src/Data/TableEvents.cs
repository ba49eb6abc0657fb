using System;
using System.Security.Permissions;

namespace TeltaTro.Data
{
	#region RowInsertedTableEventArgs
	/// <summary>
	/// Provides data for the Table.RowInserted event.
	/// </summary>
	public sealed class RowInsertedTableEventArgs : EventArgs
	{
		private TeltaTro.Data.Key m_Key;
		private TeltaTro.Geometry.FeatureGeometry m_NewObj;

		/// <summary>
		/// mtable is not used; the new geometry is converted with the coordinate system the caller
		/// passes in.
		/// </summary>
		internal RowInsertedTableEventArgs(
			TeltaTro.DataAccessWrapper.mMITable mtable,
			TeltaTro.AllTypeWrapper.mMIDataKey mkey, 
			TeltaTro.GeoObjectWrapper.mGeoObject mgeo,
            TeltaTro.CoordSysWrapper.mCoordSys pNewObjCSys)
		{
			m_Key		= new Key(mkey);
			m_NewObj	= null;
			// A row without geometry leaves NewFeatureGeometry null.
			if ((TeltaTro.GeoObjectWrapper.mGeoObject)null != mgeo)
				m_NewObj = TeltaTro.Engine.AllTypeToObject.FeatureGeometryFromMGeoObject( mgeo, pNewObjCSys);
		}

		/// <summary>
		/// Key of the object inserted.
		/// </summary>
		public TeltaTro.Data.Key Key
		{
			get { return m_Key; }
		}

		/// <summary>
		/// FeatureGeometry of the object inserted.
		/// </summary>
		public TeltaTro.Geometry.FeatureGeometry NewFeatureGeometry
		{
			get { return m_NewObj; }
		}
	}
	#endregion

	#region RowDeletedTableEventArgs
	/// <summary>
	/// Provides data for the Table.BeforeDelete, Table.RowDeleted event.
	/// </summary>
	public sealed class RowDeletedTableEventArgs : EventArgs
	{
		TeltaTro.Data.Key m_Key;
		TeltaTro.Geometry.FeatureGeometry m_OldObj;

		internal RowDeletedTableEventArgs(
			TeltaTro.DataAccessWrapper.mMITable mtable,
			TeltaTro.AllTypeWrapper.mMIDataKey mkey, 
			TeltaTro.GeoObjectWrapper.mGeoObject mgeo)
		{
			m_Key			= new Key(mkey);
			m_OldObj		= null;
			if ((TeltaTro.GeoObjectWrapper.mGeoObject)null != mgeo)
			{
				// The old geometry is converted with the table's own coordinate system, fetched
				// only when there is geometry to convert.
				TeltaTro.CoordSysWrapper.mCoordSys lCS = null;
				mtable.GetCSys(ref lCS);
				m_OldObj = TeltaTro.Engine.AllTypeToObject.FeatureGeometryFromMGeoObject( mgeo, lCS);
			}
		}

		/// <summary>
		/// Key of the object being deleted.
		/// </summary>
		public Key Key
		{
			get { return m_Key; }
		}

		/// <summary>
		/// The FeatureGeometry of the object being deleted.
		/// </summary>
		/// <remarks>
		/// This property returns null if the row being deleted does not have any 
		/// geometry.
		/// </remarks>
		public Geometry.FeatureGeometry OldFeatureGeometry
		{
			get { return m_OldObj; }
		}
	}
	#endregion

	#region RowUpdatedTableEventArgs
	/// <summary>
	/// Provides data for the Table.BeforeUpdate,Table.RowUpdated event.
	/// </summary>
	public sealed class RowUpdatedTableEventArgs : EventArgs
	{
		TeltaTro.Data.Key				m_Key;
		System.Collections.ArrayList	m_Ords;
		TeltaTro.Geometry.FeatureGeometry m_NewObj;
		TeltaTro.Geometry.FeatureGeometry m_OldObj;

		internal RowUpdatedTableEventArgs(
			TeltaTro.DataAccessWrapper.mMITable mtable,
			TeltaTro.AllTypeWrapper.mMIDataKey	mkey,
			System.Collections.ArrayList ords,
			TeltaTro.GeoObjectWrapper.mGeoObject mnewgeo,
            TeltaTro.CoordSysWrapper.mCoordSys pNewObjCSys,
			TeltaTro.GeoObjectWrapper.mGeoObject moldgeo)
		{
			m_Key			= new Key(mkey);
			m_Ords			= ords;
			m_OldObj		= null;
			m_NewObj		= null;
			// The table's coordinate system applies to the old geometry, while the new geometry
			// uses the coordinate system the caller supplies.
			if ((TeltaTro.GeoObjectWrapper.mGeoObject)null != mnewgeo ||
				(TeltaTro.GeoObjectWrapper.mGeoObject)null != moldgeo)
			{
				TeltaTro.CoordSysWrapper.mCoordSys lCS = null;
				mtable.GetCSys(ref lCS);
				if ((TeltaTro.GeoObjectWrapper.mGeoObject)null != moldgeo)
					m_OldObj = TeltaTro.Engine.AllTypeToObject.FeatureGeometryFromMGeoObject( moldgeo, lCS);
				if ((TeltaTro.GeoObjectWrapper.mGeoObject)null != mnewgeo)
					m_NewObj = TeltaTro.Engine.AllTypeToObject.FeatureGeometryFromMGeoObject( mnewgeo, pNewObjCSys);
			}
		}

		/// <summary>
		/// Key of the object being updated.
		/// </summary>
		public Key Key
		{
			get { return m_Key; }
		}

		/// <summary>
		/// A collection of columns updated.
		/// </summary>
		public System.Collections.ArrayList ColumnsUpdated
		{
			get { return m_Ords; }
		}

		/// <summary>
		/// FeatureGeometry after the update.
		/// </summary>
		/// <remarks>
		/// This property could return null if the row does not have geometry.
		/// </remarks>
		public Geometry.FeatureGeometry NewFeatureGeometry
		{
			get { return m_NewObj; }
		}

		/// <summary>
		/// FeatureGeometry before the update.
		/// </summary>
		/// <remarks>
		/// This property could return null if the row does not have geometry.
		/// </remarks>
		public Geometry.FeatureGeometry OldFeatureGeometry
		{
			get { return m_OldObj; }
		}
	}
	#endregion

	#region TablePackedEventArgs
	/// <summary>
	/// Provides data for the Table.Packed event.
	/// </summary>
	public sealed class TablePackedEventArgs : EventArgs
	{
		bool m_KeysChanged;

		internal TablePackedEventArgs(bool KeysChanged) { m_KeysChanged = KeysChanged; }

		/// <summary>
		/// Returns whether the pack operation changed the keys of the table.
		/// </summary>
		public bool KeysChanged
		{
			get { return m_KeysChanged; }
		}
	}
	#endregion

	#region TableCloseRequestEventArgs
	/// <summary>
	/// Provides data for the Table.CloseRequest event.
	/// </summary>
	/// <remarks>
	/// The application can set the LetClose property to false to override the
	/// Catalog.CloseTable default behavior.
	/// </remarks>
	public sealed class TableCloseRequestEventArgs : EventArgs
	{
		bool m_LetClose;

		/// <summary>
		/// Closing is allowed by default until a handler vetoes it.
		/// </summary>
		internal TableCloseRequestEventArgs() { m_LetClose = true;}

		/// <summary>
		/// Set this property to false to override the Catalog.CloseTable default 
		/// behavior of closing the table.
		/// </summary>
		public bool LetClose
		{
			get { return m_LetClose; }
			// Once any handler sets false it stays false, so one veto cannot be undone by a later
			// handler setting true.
			set { if (m_LetClose) m_LetClose = value; }
		}
	}
	#endregion

	#region TableIsClosingEventArgs
	/// <summary>
	/// Provides data for the Table.IsClosing event.
	/// </summary>
	public sealed class TableIsClosingEventArgs : EventArgs
	{
		private Table m_Table;

		internal TableIsClosingEventArgs(Table table) { m_Table = table; }

		/// <summary>
		/// The table being closed.
		/// </summary>
		public Table Table
		{
			get { return m_Table; }
		}
	}
	#endregion

	#region TableClosedEventArgs
	/// <summary>
	/// Provides data for the Table.Closed event.
	/// </summary>
	public sealed class TableClosedEventArgs : EventArgs
	{
		internal TableClosedEventArgs() { }
	}
	#endregion

	#region TableFileAccessErrorEventArgs
	/// <summary>
	/// Provides data for the Table.FileAccessError event.
	/// </summary>
	public sealed class TableFileAccessErrorEventArgs : EventArgs
	{
		string m_FileName;

		internal TableFileAccessErrorEventArgs(string fileName) { m_FileName = fileName; }

		/// <summary>
		/// The name of the file the error happened in.
		/// </summary>
		public string FileName
		{
			get { return m_FileName; }
		}
	}
	#endregion

	#region TileServerErrorEventArgs
	/// <summary>
	/// Provides data for the Table.TileServerError event.
	/// </summary>
	public sealed class TileServerErrorEventArgs : EventArgs
	{
		string m_ErrorDesc;

		internal TileServerErrorEventArgs(string errorDesc) { m_ErrorDesc = errorDesc; }

		/// <summary>
		/// The description from the server.
		/// </summary>
		public string ErrorDescription
		{
			get { return m_ErrorDesc; }
		}
	}
	#endregion

	#region TableOpenedEventArgs
	/// <summary>
	/// Provides data for the table opened event.
	/// </summary>
	public sealed class TableOpenedEventArgs : EventArgs
	{
		private Table m_Table;

		internal TableOpenedEventArgs(Table table) { m_Table = table; }

		/// <summary>
		/// The table that was opened.
		/// </summary>
		public Table Table
		{
			get { return m_Table; }
		}
	}
	#endregion

	#region TableCreatedEventArgs
	/// <summary>
	/// Provides data for the table created event.
	/// </summary>
	public sealed class TableCreatedEventArgs : EventArgs
	{
		private Table m_Table;

		internal TableCreatedEventArgs(Table table) { m_Table = table; }

		/// <summary>
		/// The table that was created.
		/// </summary>
		public Table Table
		{
			get { return m_Table; }
		}
	}
	#endregion
}
