using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using TeltaTro.Geometry;
using TeltaTro.Styles;
using TeltaTro.Data.Provider;

namespace TeltaTro.Data
{
	#region TableDeserializer
	/// <summary>
	/// Rebuilds a Table from its serialized XML description.
	/// </summary>
	[Serializable()]
	internal sealed class TableDeserializer : IObjectReference, System.Runtime.Serialization.ISerializable
	{ 
		/// <summary>
		/// Filled by the deserialization constructor and handed back by GetRealObject, so callers
		/// receive this Table rather than the deserializer itself.
		/// </summary>
		private Table _table;

		/// <summary>
		/// Rebuilds the table from the saved XML through a DataSourceLoader that has no dictionary,
		/// using the saved default path and connection local name to resolve sources.
		/// </summary>
		private TableDeserializer(SerializationInfo info, StreamingContext context)
		{
			TeltaTro.Persistence.DataSourceLoader lLoader;
			TeltaTro.Persistence.ObjDictionary lXDict = null;
			System.Xml.XmlDocument lXmlDoc = new System.Xml.XmlDocument();
			string lDefaultPath = info.GetValue("defaultPath", typeof(String)) as String;
			string lConnectionLocalName = info.GetValue("connectionLocalName", typeof(String)) as String;
			string lTableXML = info.GetValue("tableXML", typeof(String)) as String;
			lXDict = null;
			lLoader = new TeltaTro.Persistence.DataSourceLoader(null, lXmlDoc, lXDict, lDefaultPath, lConnectionLocalName);
			// Tells the loader it is running inside deserialization.
			lLoader.InSerialization = true;

			// A streaming context whose Context is the string "DelayAddColumns" asks the loader to
			// delay temporary column creation; any other context leaves that setting untouched.
			object myContext = context.Context;
			if (myContext != null && myContext is string && (String)myContext == "DelayAddColumns")
				lLoader.DelayTempColumnCreation = true;

			System.Xml.XmlTextReader lReader = new System.Xml.XmlTextReader(new StringReader(lTableXML));
			// With no resolver the reader never fetches external entities or DTDs named in the
			// saved table XML.
			lReader.XmlResolver = null;
			_table = lLoader.LoadDataSource(lXmlDoc.ReadNode(lReader), true);
			// Custom properties are applied after loading because the Table object only exists
			// once LoadDataSource returns.
			_table.CustomProperties = (TeltaTro.Engine.CustomProperties)info.GetValue("CustomProperties", typeof(TeltaTro.Engine.CustomProperties));
		}

		#region IObjectReference Members

		/// <summary>
		/// The formatter replaces this deserializer with the returned Table in the object graph.
		/// </summary>
		object IObjectReference.GetRealObject(StreamingContext context)
		{
			return _table;
		}

		#endregion

		#region ISerializable Members

		/// <summary>
		/// Left empty, since this type only reads data in; it writes nothing itself.
		/// </summary>
		void System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		#endregion
	}
	#endregion

	#region TableDeserializerXdp (extensible data providers)
	/// <summary>
	/// Rebuilds a Table opened through an extensible data provider.
	/// </summary>
	[Serializable()]
	internal sealed class TableDeserializerXdp : IObjectReference, System.Runtime.Serialization.ISerializable
	{ 
		private Table _table;

		/// <summary>
		/// Lets the key-column stream yield only System.String; any other type name throws a
		/// SerializationException before an object is built.
		/// </summary>
		private sealed class StringOnlyBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				if (typeName == typeof(string).FullName)
					return typeof(string);
				throw new SerializationException();
			}
		}

		/// <summary>
		/// Reuses a table already open under the same alias when its TableInfo equals the saved
		/// definition; otherwise it closes that table and reopens one through the extensible
		/// provider.
		/// </summary>
		private TableDeserializerXdp(SerializationInfo info, StreamingContext context)
		{
			Catalog lCat = TeltaTro.Engine.Session.Current.Catalog;
			DataSourceCollection lCol = lCat.DataSources;
			ITableDefinition lITableDef = info.GetValue("ITableDefinition", typeof(ITableDefinition)) as ITableDefinition;
			string lAlias = info.GetString("Alias");
			TableDefinition lTableDef = new TableDefinition(lITableDef, lAlias);

			TableSessionInfo lTSI = info.GetValue("TableSessionInfo", typeof(TableSessionInfo)) as TableSessionInfo;
			lTableDef.CacheSettings = info.GetValue("CacheSettings", typeof(CacheParameters)) as CacheParameters;
			lTableDef.CharSet = (CharSet)info.GetValue("CharSet", typeof(CharSet));

			// Description, SpatialSchema and TablePath may be absent from older streams, so each
			// is read inside its own catch and left at its default when missing.
			String lDesc = null;
			try
			{
				lDesc = info.GetString("Description");
			}
			catch (SerializationException)
			{
				// ignore this exception as this is a valid scenaerio while deserylizing 
				// table objects edited with MI 5,5
				// thye do not have Description property
			}

			if (lDesc != null)
				lTableDef.Description = lDesc;

			// When the count is zero or less, the KeyColumns entry is never read and the
			// definition keeps its default key columns.
			int lKeyColCnt = info.GetInt32("KeyColumnsCount");

			if (lKeyColCnt > 0)
			{
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter fmtter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				fmtter.Binder = new StringOnlyBinder();
				MemoryStream pStrm = (MemoryStream)info.GetValue("KeyColumns", typeof(System.IO.MemoryStream));
				// Rewinds the stream so the strings are read from the start, one per count; a
				// count larger than the stream holds makes Deserialize throw.
				pStrm.Position = 0;
				System.Collections.Specialized.StringCollection lCols = new System.Collections.Specialized.StringCollection();
				for (int lKeyColIndex = 0; lKeyColIndex < lKeyColCnt; lKeyColIndex++)
				{
					string lKeyColumn = (string) fmtter.Deserialize(pStrm);
					lCols.Add(lKeyColumn);
				}
				lTableDef.KeyColumns = lCols;
			}

			lTableDef.KeyType = (KeyType)info.GetValue("KeyType", typeof(KeyType));
			lTableDef.ReadOnly = info.GetBoolean("ReadOnly");

			SpatialSchema lSpatialSchema = null;
			try
			{
				lSpatialSchema = info.GetValue("SpatialSchema", typeof(SpatialSchema)) as SpatialSchema;
			}
			catch (SerializationException)
			{
				// ignore this exception as this is a valid scenarerio while deserylizing 
				// table objects edited with MI 5,5
				// thye do not have XySpatialSchema property
			}

			lTableDef.SpatialSchema = lSpatialSchema;

			string lTablePath = null;
			try
			{
				lTablePath = info.GetString("TablePath");
			}
			catch (SerializationException)
			{
				// ignore this exception as this is a valid scenaerio while deserylizing 
				// table objects edited with MI 5,5
				// thye do not have TablePath property
			}

			// An empty path is treated the same as a missing one.
			if (lTablePath != null && lTablePath.Length > 0)
				lTableDef.TablePath = lTablePath;

			lTableDef.Temporary = info.GetBoolean("Temporary");
			_table = lCat.GetTable(lAlias);

			// A table open under this alias but with a different definition is closed, so the
			// saved definition replaces it rather than being merged into it.
			if (_table != null && !_table.TableInfo.Equals(lTableDef))
			{
				lCat.CloseTable(lAlias);
				_table = null;
			}

			if (_table == null)
			{

				// if no TableInfo is associated, then we want to try to re-associate the _itabledef 
				// with a DataSource, and then open the TableInfo
				TeltaTro.Data.Provider.ITable _itable = info.GetValue("ITable", typeof(ITable)) as ITable;
				// A null data source definition skips reconnection, and the saved ITable is passed
				// on as it is.
				if (lITableDef.DataSourceDefinition != null)
				{
					string lDSName = null;
					try
					{
						lDSName = info.GetString("DataSourceName");
					}
					catch (SerializationException)
					{
						// version of graining or earlier.
					}

					IDataSourceDefinition _ids = info.GetValue("DataSourceDefinition", typeof(IDataSourceDefinition)) as IDataSourceDefinition;

					NamedDataSource lNDS = null;
					if (lDSName != null)
						lNDS = lCol[lDSName];

					// A named data source whose definition differs from the saved one is not
					// reused.
					if (lNDS != null && !lNDS.DataSource.Definition.Equals(_ids))
					{
						// don't bother attempting to use the associated datasource if what actually exists is different
						lNDS = null;
					}

					String lConnName = null;
					if (lNDS == null)
					{
						// Multiple NamedConnectionInfoCollections can have identical names, but different ConnectionMethods.
						// First look in the collection named by the connection local name stored in the session,
						// and only resort to using the connection name alone if that lookup didn't result in a match.

						lConnName = lTSI.ConnectionName;
						if (lConnName != null)
						{
							NamedConnectionInfo lConnInfo = null;
							if (!String.IsNullOrEmpty(lTSI.ConnectionLocalName))
							{
								NamedConnectionInfoCollection lCollection = lCat.GetNamedConnectionCollection(lTSI.ConnectionLocalName);
								if (lCollection != null)
									lConnInfo = lCollection.Get(lTSI.ConnectionName);
							}
							
							if (lConnInfo == null)
								lConnInfo = lCat.NamedConnections.Get(lConnName);

							// Only extensible connections are used here; a named connection of any
							// other method falls through to the saved definition.
							if (lConnInfo != null && lConnInfo.ConnectionMethod == ConnectionMethod.Extensible)
							{
								IDataSourceDefinition lDSDef = lConnInfo.DataSourceDefinition;
								lTableDef.ITableDefinition.DataSourceDefinition = lDSDef;
								lNDS = lCol.OpenDataSource(lDSDef, // will throw exception if url/connection info not valid (and not an ignorable exception).
									lDSName);
							}
						}
						
						if (lNDS == null)
						{
							// open a new datasource with the datasource from the saved definition
							lTableDef.ITableDefinition.DataSourceDefinition = _ids;
							lNDS = lCol.OpenDataSource(_ids, // will throw exception if url/connection info not valid (and not an ignorable exception).
								lDSName);

							// Once the saved definition has been used, the session records that
							// the connection string is stored in place and no longer names a
							// connection.
							lTSI.ConnectionLocalName = null;
							lTSI.ConnectionName = null;
							lTSI.IsConnectionStringInPlace = true;
						}
					}
					// re-associate the _table with it's DS.
					lITableDef.DataProvider.ReAssociate(_itable, lNDS.DataSource);
				}
				
				// DataSource of this Table has been deserialized.
				// Now deserialize the Table.

				_table = lCat.OpenEDPTableFromDeserialization(lTableDef, lTSI, 
					_itable);
			}

            // Custom properties are set on both paths, reused and reopened alike, and overwrite
            // any the reused table already had.
            _table.CustomProperties = (TeltaTro.Engine.CustomProperties)info.GetValue("CustomProperties", typeof(TeltaTro.Engine.CustomProperties));
        }

		#region IObjectReference Members

		object IObjectReference.GetRealObject(StreamingContext context)
		{
			return _table;
		}

		#endregion

		#region ISerializable Members

		void System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		#endregion
	}
	#endregion
}
