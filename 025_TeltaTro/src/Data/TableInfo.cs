/*
 * Holds a table's definition (alias, data source, columns, keys, cache settings and spatial
 * schema) as .NET objects on top of a native table metadata object, m_tmd, which most properties
 * read and write directly. Columns and key columns are kept on the .NET side: UpdateColumnInfo
 * pushes them into the metadata, and RefreshColumnInfo rebuilds Columns from the metadata or from
 * an opened table's internal table. Cache settings and the spatial schema are built from metadata
 * strings on first get and written back as strings on set. Once a Table is attached, the setters
 * refuse changes, and after Dispose the metadata is gone, so most accessors throw
 * InvalidOperationException. Static factories create a subclass for a TableType or load a
 * definition from a file.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;

using System.IO;

using TeltaTro.AllTypeWrapper;
using TeltaTro.Styles;
using TeltaTro.StylesWrapper;

using TeltaTro.DataAccessWrapper;
using TeltaTro.Engine;

using TeltaTro.MetadataWrapper;
using TeltaTro.CoordSysWrapper;
using TeltaTro.Geometry;

namespace TeltaTro.Data
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class TableInfo : MarshalByRefObject, IDisposable
	{
		#region internal/private fields

		/// <summary>
		/// Implicit until the metadata or a setter says otherwise; when Explicit, m_KeyColumns
		/// holds the key column names in key order.
		/// </summary>
		internal KeyType m_KeyType;
		/// <summary>
		/// Null whenever the key type is Implicit; the KeyColumns getter hands out copies, so this
		/// collection is changed only by this class.
		/// </summary>
		internal StringCollection m_KeyColumns;
		internal Columns m_Columns;
		/// <summary>
		/// Non-null only when this definition belongs to an opened table, memtable or result set;
		/// CheckAllowSetOperation uses it to make the setters read-only.
		/// </summary>
		internal Table m_Table;
		/// <summary>
		/// Built on first get of CacheSettings and dropped again by ReinitializeFromTable, so the
		/// next get rereads it from the metadata.
		/// </summary>
		internal CacheParameters m_CacheSettings;
		internal SpatialSchema m_SpatialSchema;
		/// <summary>
		/// Backing native metadata; set to null by Dispose, which every accessor that throws the
		/// Disposed error checks for.
		/// </summary>
		internal mMITableMetadata m_tmd;
		#endregion

		#region internal members

		internal const ushort MAPFILE_DEFAULT_BLOCKSIZE_MULTIPLIER = 512;
		internal const ushort MAPFILE_DEFAULT_BLOCKSIZE = 16384;


		// constructor to create table of file type
		internal TableInfo(string strDataSource, string tableAlias)
		{
			// A file-type definition starts empty: no attached table, no key columns, and an empty
			// Columns collection that points back to this TableInfo.
			m_KeyType = KeyType.Implicit;
			m_KeyColumns = null;
			m_CacheSettings = null;
			m_SpatialSchema = null;
			m_Columns = new Columns();
			m_Columns.TableInfo = this;
			m_Table = null;
			m_tmd = new mMITableMetadata(strDataSource, tableAlias);
		}

		// constructor to create memory tables and mapfiles
		internal TableInfo(mMITableMetadata tmd, Table table)
		{
			// The rest of this constructor reads everything from the metadata, so it cannot
			// continue without it.
			if (tmd == null)
				throw new System.InvalidOperationException(CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.InvalidMetadata")));

			// typical constructor attributes
			m_KeyType = KeyType.Implicit;
			m_KeyColumns = null;
			m_CacheSettings = null;
			m_SpatialSchema = null;
			m_Columns = new Columns();
			m_Columns.TableInfo = this;
			m_Table = table;

			// update the tablemetadata and columns
			m_tmd = tmd;
			// Called while m_Table is already set, so for an imported table the columns come from
			// the table's internal column info rather than from the metadata.
			RefreshColumnInfo();

			// convert some properties into native properties
			string s = m_tmd.GetKeyType();
			// The metadata stores the key type as text and the match ignores case; any other value
			// or null keeps Implicit.
			if (s != null && (String.Compare(s, "Explicit", true, CultureInfo.InvariantCulture) == 0))
				m_KeyType = KeyType.Explicit;
			if (m_KeyType == KeyType.Explicit)
			{
				// Key columns are numbered from 1 and read until the first null. For example, "ID"
				// at 1, "Code" at 2 and null at 3 give two key columns. If there is no column 1,
				// the key type goes back to Implicit.
				s = m_tmd.GetKeyColumn(1);
				if (s == null)
				{
					m_KeyType = KeyType.Implicit;
					return;
				}
				m_KeyColumns = new StringCollection();
				int i = 1;
				while (s != null)
				{
					m_KeyColumns.Add(s);
					s = m_tmd.GetKeyColumn(++i);
				}
			}
		}

		// updates the tablemetadata and columns from the TableInfo (native .Net structures)
		internal void UpdateColumnInfo()
		{
			// Opened tables own their metadata, so nothing is pushed back; only a detached
			// definition is written.
			if (m_Table != null)
				return;

			// null metadata typically occurs if the TableInfo has been disposed of
			if (m_tmd == null)
				throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));

			// get some locals
			int nextindex = 1;
			uint ucount;
			
			
			// Renumbers ordinals to match collection order and gives each indexed column that has
			// no index name a sequential name "1", "2", … counted only over the unnamed ones.
			for (int i = 0, count = this.Columns.Count; i < count; i++)
			{
				Column c = this.Columns[i];
				if (c.Ordinal != i)
					c.SetOrdinal(i);
				if (c.Indexed)
				{
					string s = c.IndexName;
					if (s == null || s == "")
						c.SetIndexName(Convert.ToString(nextindex++, CultureInfo.InvariantCulture));
				}
			}

			// clear the tablemetadata
			ucount = m_tmd.GetColumnCount();
			// Removes the metadata columns past the new count, going down from the highest index
			// so each lower index stays valid. For example, 5 metadata columns and 3 Columns
			// remove index 4, then index 3.
			for (int i = (int)ucount - 1; i >= this.Columns.Count; i--)
				m_tmd.RemoveColumn(((uint)i));
			// Each column's ColInfo is then written over the remaining metadata slots.
			foreach (Column column in this.Columns)
			{
				mMIColumnInfo cinfo = column.ColInfo;
				m_tmd.SetColumn(cinfo);
			}

			// set the key type
			m_tmd.DeleteKeyType();
			if (m_KeyType == KeyType.Explicit)
			{
				m_tmd.SetKeyType("Explicit");
				int j = 0;
				if (m_KeyColumns != null)
				{
					foreach (string keyColumn in m_KeyColumns)
						m_tmd.SetKeyColumn(++j, keyColumn);
				}
			}
		}

		// resets to table and metadata (must have been reset and saved to disk)
        internal void ReinitializeFromTable(Table table)
        {
            // The table is stored even when it is null, which detaches the definition and makes it
            // editable again.
            m_Table = table;
            if (table == null)
                return;

			mMITable mitable = table.InternalTable;
			if (mitable == null)
				return;

			// A fresh metadata wrapper is built from the table's current metadata and replaces the
			// old one, which is disposed; the temporary mMetadata is disposed once it has been
			// wrapped.
			mMetadata metadata = mitable.GetMetadata();
			if (metadata != null) {
				mMITableMetadata newtmd = new mMITableMetadata(metadata);
				if (newtmd != null)
				{
					if (m_tmd != null)
						m_tmd.Dispose();
					m_tmd = newtmd;
				}
				metadata.Dispose();
			}

            RefreshColumnInfo();
            // The cached CacheParameters may describe the old metadata, so it is dropped and
            // rebuilt on the next get.
            m_CacheSettings = null;
        }

        // sets the .Net structures from the table metadata or memory table
        internal void RefreshColumnInfo()
        {
			// null metadata typically occurs if the TableInfo has been disposed of
			if (m_tmd == null)
				return;

			uint ucount;
			ucount = m_tmd.GetColumnCount();
            // m_Table is cleared while the columns are rebuilt and restored at the end, so any
            // check on m_Table made during the rebuild treats the definition as not attached to an
            // open table.
            Table saveMe = m_Table;
            m_Table = null;

			// record any object only properties in a local, clear them from columns
			StringDictionary expressions = new StringDictionary();
			// ColumnExpression and TempColumnInfo exist only on the .NET Column objects, so they
			// are saved by alias before Clear and put back onto the rebuilt column with the same
			// alias. Adding two columns with the same alias to either dictionary throws;
			// StringDictionary keys ignore case.
			Hashtable tempinfo = new Hashtable(); // need guarantee of uniqueness only during update

			foreach (Column col in m_Columns)
			{
				if (col.ColumnExpression != null)
					expressions.Add(col.Alias, col.ColumnExpression);
				if (col.TempColumnInfo != null)
					tempinfo.Add(col.Alias, col.TempColumnInfo);
			}
			m_Columns.Clear();

			//is the table an imported table
			bool bTableIsImported = saveMe != null && saveMe.InternalTable != null;
			if (bTableIsImported)
				ucount = saveMe.InternalTable.GetColumnCount();
			
			// One mMIColumnInfo is filled at each position and handed to Init for that column.
			mMIColumnInfo mci = new mMIColumnInfo();

			for (uint i = 0; i < ucount; i++)
			{
				if (bTableIsImported)
				{
					if (!saveMe.InternalTable.GetColumnInfo(i, mci))
					{
						throw new TableInfoException(Session.Current.Resources.GetString("TeltaTro.Data.MissingColumnInfo", Convert.ToString(i, CultureInfo.InvariantCulture)), this);
					}
				}
				else
				{

					if (!m_tmd.GetColumnInformation(i, mci))
					{
						throw new TableInfoException(Session.Current.Resources.GetString("TeltaTro.Data.MissingColumnInfo", Convert.ToString(i, CultureInfo.InvariantCulture)), this);
					}
				}
				Column col = null;
				// Geometry columns become GeometryColumn. For an imported table, a geometry column
				// with no coordinate system takes the internal table's CSys before Init.
				if (mci.tAlltypeType == ALLTYPE_TYPE.ALLTYPE_TYPE_NCMAP_GEOCOL)
				{
					// this should be a geometry column
					GeometryColumn gcol = new GeometryColumn();
					
					//Specific to imported tables
					if (mci.pmCSYS == null && bTableIsImported)
					{
						mci.pmCSYS = saveMe.InternalTable.GetCSys();
					}
					gcol.Init(mci);
					col = gcol;
				}
				else
				{
					col = new Column();
					col.Init(mci);
				}

				if (expressions.ContainsKey(col.Alias))
					col.ColumnExpression = expressions[col.Alias];
				if (tempinfo.ContainsKey(col.Alias) && (tempinfo[col.Alias] != null))
					col.TempColumnInfo = tempinfo[col.Alias] as TemporaryColumnInfo;
				m_Columns.Add(col);
			}

            m_Table = saveMe;
		}
		#endregion

		#region security

		/// <summary>
		/// Run first by every setter. An attached table makes the definition read-only, and
		/// disposed metadata throws InvalidOperationException rather than failing on m_tmd later.
		/// </summary>
		internal void CheckAllowSetOperation()
		{
			// can't change TableInfo (when opened) for memtables and result sets
			if (m_Table != null)
        		throw new TableInfoException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfoReadOnly"), this);
			if (m_tmd == null)
				throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));
		}
		
		/// <summary>
		/// Geopackage and MemGeopackage cache storage is accepted only for Server tables; any other
		/// TableType throws.
		/// </summary>
		private void CheckValidCacheStorageType()
		{
			if (TableType != TableType.Server )
			{
				throw new TableInfoException(Session.Current.Resources.GetString("TeltaTro.Data.CacheParameters.InvalidStorageType"), this);
			}
		}
		
		#endregion
		#region public API members

		// overridable
		public override string ToString()
		{
			// Uses Description if it has one, otherwise Alias; for example, alias "roads" with no
			// description gives "roads[Native]".
			string s = TableType.ToString();
			if (Description == null || Description.Length == 0)
				s = Alias + "[" + s + "]";
			else
				s = Description + "[" + s + "]";
			return s;
		}

		public Table Table
		{
			get
			{
				return m_Table;
			}
		}

		// implement IDisposable pattern
		public void Dispose()
		{
			// Detaches the cache settings and spatial schema from this object and disposes the
			// native metadata. Columns and key state remain, but any accessor that reads m_tmd now
			// throws.
			m_Table = null;
			if (m_CacheSettings != null)
				m_CacheSettings.TableInfo = null;
			if (m_SpatialSchema != null)
				m_SpatialSchema.TableInfo = null;
			if (m_tmd != null)
			{
				m_tmd.Dispose();
				m_tmd = null;
			}

			GC.SuppressFinalize(this);
		}

		public Columns Columns
		{
			get
			{
				return m_Columns;
			}
		}

		public string Alias
		{
			get
			{
				if (m_tmd == null)
					throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));
				return m_tmd.GetTableName();
			}
			set
			{
				CheckAllowSetOperation();
				m_tmd.SetTableName(value);
			}
		}

		public string DataSourceName
		{
			get
			{
				if (m_tmd == null)
					throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));
				return m_tmd.GetDatasourceName();
			}
		}

		public bool ReadOnly
		{
			get
			{
				if (m_tmd == null)
					throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));
				return m_tmd.HasReadOnly();
			}
			set
			{
				CheckAllowSetOperation();
				m_tmd.SetReadOnly(value);
			}
		}

		public virtual bool Temporary
		{
			get
			{
				if (m_tmd == null)
					throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));
				return m_tmd.HasTemporaryProperty();
			}
			set
			{
				CheckAllowSetOperation();
				m_tmd.SetTemporaryProperty(value);
			}
		}

		/// <summary>
		/// Subclasses override this; the base value is Native. WriteTabFile,
		/// CheckValidCacheStorageType and Equals all branch on it.
		/// </summary>
		public virtual TableType TableType
		{
			get
			{
				return TableType.Native;
			}
		}

		public virtual bool IsRaster
		{
			get
			{
				return false;
			}
		}

		public virtual bool IsTileServer
		{
			get
			{
				return false;
			}
		}

		public string Description
		{
			get
			{
				if (m_tmd == null)
					throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));
				return m_tmd.GetDescription();
			}
			set
			{
				CheckAllowSetOperation();
				m_tmd.SetDescription(value);
			}
		}

		public int ReadVersion
		{
			get
			{
				if (m_tmd == null)
					throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));
				return m_tmd.GetVersionRead();
			}
		}

		public int WriteVersion
		{
			get
			{
				if (m_tmd == null)
					throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));
				return m_tmd.GetVersionEdit();
			}
		}

		public CharSet CharSet
		{
			get
			{
				if (m_tmd == null)
					throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));
				// The metadata's integer charset is cast directly to the CharSet enum, and the
				// setter casts back the same way.
				return (CharSet) m_tmd.GetCharset();
			}
			set
			{
				CheckAllowSetOperation();
				int chrset = (int) value;
				m_tmd.SetCharset(chrset);
			}
		}

		public Metadata ClientMetadata
		{
			get
			{
				if (m_tmd == null)
					throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));
				// A new Metadata wrapper is built on every get.
				return new Metadata(m_tmd.GetClientMetadata());
			}
		}

		public CacheParameters CacheSettings
		{
			get
			{
				if (m_tmd == null)
					throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));
				// Built once from the metadata. Each option string is matched ignoring case, and
				// an unrecognized or null string leaves that property at the CacheParameters
				// default.
				if (m_CacheSettings == null)
				{
					m_CacheSettings = new CacheParameters();
					string s = m_tmd.GetCacheOption();

					if (String.Compare(s, "OFF", true, CultureInfo.InvariantCulture) == 0)
						m_CacheSettings.CacheType = CacheOption.Off;
					else if (String.Compare(s, "ON", true, CultureInfo.InvariantCulture) == 0)
						m_CacheSettings.CacheType = CacheOption.On;
					else if (String.Compare(s, "ALL", true, CultureInfo.InvariantCulture) == 0)
						m_CacheSettings.CacheType = CacheOption.All;
					else if (String.Compare(s, "USER", true, CultureInfo.InvariantCulture) == 0)
						m_CacheSettings.CacheType = CacheOption.User;

					s = m_tmd.GetCacheStorageType();
					if (String.Compare(s, "MEMTABLE", true, CultureInfo.InvariantCulture) == 0)
						m_CacheSettings.StorageType = CacheStorageType.MemTable;
					else if (String.Compare(s, "NATIVE", true, CultureInfo.InvariantCulture) == 0)
						m_CacheSettings.StorageType = CacheStorageType.Native;
					else if (String.Compare(s, "GEOPACKAGE", true, CultureInfo.InvariantCulture) == 0)
                    {
						CheckValidCacheStorageType();
						m_CacheSettings.StorageType = CacheStorageType.Geopackage;
					}
					else if (String.Compare(s, "MEMGEOPACKAGE", true, CultureInfo.InvariantCulture) == 0)
                    {
						CheckValidCacheStorageType();
						m_CacheSettings.StorageType = CacheStorageType.MemGeopackage;
					}
					else if (String.Compare(s, "NATIVEX", true, CultureInfo.InvariantCulture) == 0)
						m_CacheSettings.StorageType = CacheStorageType.NativeX;
					else if (String.Compare(s, "MEMNATIVEX", true, CultureInfo.InvariantCulture) == 0)
						m_CacheSettings.StorageType = CacheStorageType.MemNativeX;

					m_CacheSettings.MaxDisk = m_tmd.GetCacheMaxDisk();
					m_CacheSettings.MaxAge = m_tmd.GetCacheMaxAge();
					m_CacheSettings.MaxMemory = m_tmd.GetCacheMaxMemory();
					m_CacheSettings.MaxRecords = m_tmd.GetCacheMaxRecords();
					m_CacheSettings.MaxViews = m_tmd.GetCacheMaxViews();
					m_CacheSettings.TableInfo = this;
				}
				return m_CacheSettings;
			}
			set
			{
				// A CacheParameters object can belong to only one TableInfo. The cast to object
				// forces a reference comparison, and settings not yet owned by any TableInfo are
				// accepted.
				CheckAllowSetOperation();

				// can only set one on a memtable or a mapfile
				if ((value != null) && (value.TableInfo != null) && (((object)value.TableInfo) != this))
					throw new TableInfoException(Session.Current.Resources.GetString("TeltaTro.Data.CacheParameters.Monogomous"), this);

				m_CacheSettings = value;
				// Assigning null switches caching off in the metadata.
				if (m_CacheSettings == null)
				{
					m_tmd.SetCacheOption("OFF");
					return;
				}
				switch (m_CacheSettings.CacheType)
				{
					case CacheOption.Off :
						m_tmd.SetCacheOption("OFF");
						break;
					case CacheOption.On :
						m_tmd.SetCacheOption("ON");
						break;
					case CacheOption.All :
						m_tmd.SetCacheOption("ALL");
						break;
					case CacheOption.User :
						m_tmd.SetCacheOption("USER");
						break;
				}
				// Storage types are written in mixed case; the getter matches them ignoring case,
				// so a value round-trips.
				switch (m_CacheSettings.StorageType)
				{
					case CacheStorageType.MemTable :
						m_tmd.SetCacheStorageType("Memtable");
						break;
					case CacheStorageType.Native :
						m_tmd.SetCacheStorageType("Native");
						break;
					case CacheStorageType.Geopackage :
						CheckValidCacheStorageType();
						m_tmd.SetCacheStorageType("Geopackage");
						break;
					case CacheStorageType.MemGeopackage :
						CheckValidCacheStorageType();
						m_tmd.SetCacheStorageType("MemGeopackage");
						break;
					case CacheStorageType.NativeX :
						m_tmd.SetCacheStorageType("NativeX");
						break;
					case CacheStorageType.MemNativeX :
						m_tmd.SetCacheStorageType("MemNativeX");
						break;
				}
				m_tmd.SetCacheMaxAge(m_CacheSettings.MaxAge);
				m_tmd.SetCacheMaxDisk(m_CacheSettings.MaxDisk);
				m_tmd.SetCacheMaxMemory(m_CacheSettings.MaxMemory);
				m_tmd.SetCacheMaxViews(m_CacheSettings.MaxViews);
				m_tmd.SetCacheMaxRecords(m_CacheSettings.MaxRecords);
				// Ownership is claimed last, after every value has been written to the metadata.
				m_CacheSettings.TableInfo = this;
			}
		}

		public SpatialSchema SpatialSchema
		{
			get
			{
				if (m_tmd == null)
					throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));
				// get here as nothing is cached client side
				if (m_SpatialSchema == null)
				{
					// Only the XY and PointRef types are recognized; for any other type
					// m_SpatialSchema stays null, so the metadata is queried again on the next
					// get.
					string type = m_tmd.GetSpatialSchemaType();
					if (String.Compare(type, "XY", true, CultureInfo.InvariantCulture) == 0)
					{
						SpatialSchemaXY schema = new SpatialSchemaXY();
						m_SpatialSchema = schema;
						schema.XColumn = m_tmd.GetSpatialSchemaXColumn();
						schema.YColumn = m_tmd.GetSpatialSchemaYColumn();
						schema.NullPoint = m_tmd.GetSpatialSchemaNULLValue();
					}
					else if (String.Compare(type, "PointRef", true, CultureInfo.InvariantCulture) == 0)
					{
						SpatialSchemaPointRef schema = new SpatialSchemaPointRef();
						m_SpatialSchema = schema;
						schema.MatchColumn = m_tmd.GetSpatialSchemaMatchColumn();
						schema.RefTable = m_tmd.GetSpatialSchemaRefTable();
						schema.RefTableLocation = m_tmd.GetSpatialSchemaRefTableLocation();
						schema.RefColumn = m_tmd.GetSpatialSchemaRefColumn();
					}
					// things sort of the same
					if (m_SpatialSchema != null)
					{
						type = m_tmd.GetSpatialSchemaStyleType();
						// Both "1" and "MapBasic" map to MapBasicString; the setter writes "1" for
						// MapBasicString and "0" for everything else.
						if (String.Compare(type, "1", true, CultureInfo.InvariantCulture) == 0)
							m_SpatialSchema.StyleType = StyleType.MapBasicString;
						else if (String.Compare(type, "MapBasic", true, CultureInfo.InvariantCulture) == 0)
							m_SpatialSchema.StyleType = StyleType.MapBasicString;
						else
							m_SpatialSchema.StyleType = StyleType.None;

						mToolSettings ts = m_tmd.GetDefaultToolSettings();
						m_SpatialSchema.DefaultStyle = new CompositeStyle(ts);
						ts = null;
						m_SpatialSchema.DefaultView = m_tmd.GetDefaultViewMBR();
						m_SpatialSchema.CoordSysString = m_tmd.GetProjection();
						m_SpatialSchema.StyleColumn = m_tmd.GetSpatialSchemaStyleColumn();
						m_SpatialSchema.TableInfo = this;
					}
				}

                return m_SpatialSchema;
            }

			set
			{
				CheckAllowSetOperation();

				// As with CacheSettings, a schema already owned by another TableInfo is rejected.
				if ((value != null) && (value.TableInfo != null) && (((object)value.TableInfo) != this))
             		throw new TableInfoException(Session.Current.Resources.GetString("TeltaTro.Data.SpatialSchema.Monogomous"), this);

				m_SpatialSchema = value;
				// Null removes the spatial schema from the metadata, making the table non-spatial.
				if (m_SpatialSchema == null)
				{
					// this table is no longer spatial
					m_tmd.DeleteSpatialSchema();
					return;
				}

				if (m_SpatialSchema.SchemaType == SpatialSchemaType.XY)
				{
					m_SpatialSchema.TableInfo = this;
					SpatialSchemaXY sstype = (SpatialSchemaXY) m_SpatialSchema;
					m_tmd.SetSpatialSchemaType("XY");

					if (sstype.StyleType == StyleType.MapBasicString)
						m_tmd.SetSpatialSchemaStyleType("1");
					else
						m_tmd.SetSpatialSchemaStyleType("0");

					// Any style that is not already a CompositeStyle is wrapped in one, and the
					// default tool settings are written only when that style can produce them.
					Style style = m_SpatialSchema.DefaultStyle;
					CompositeStyle defstyle = null;
					if (style is CompositeStyle)
						defstyle = style as CompositeStyle;
					else if (style != null)
						defstyle = new CompositeStyle(style);
					mToolSettings ts = new mToolSettings();
					if (defstyle != null && defstyle.GetmToolSettings(ts))
						m_tmd.SetDefaultToolSettings(ts);
					m_tmd.SetDefaultViewMBR(sstype.DefaultView);
					m_tmd.SetProjection(sstype.CoordSysString);
					m_tmd.SetSpatialSchemaStyleColumn(sstype.StyleColumn);
					m_tmd.SetSpatialSchemaXColumn(sstype.XColumn);
					m_tmd.SetSpatialSchemaYColumn(sstype.YColumn);
					m_tmd.SetSpatialSchemaNULLValue(sstype.NullPoint);
				}
				else if (m_SpatialSchema.SchemaType == SpatialSchemaType.PointRef)
				{
					m_SpatialSchema.TableInfo = this;
					SpatialSchemaPointRef sstype = (SpatialSchemaPointRef) m_SpatialSchema;
					m_tmd.SetSpatialSchemaType("PointRef");

					if (sstype.StyleType == StyleType.MapBasicString)
						m_tmd.SetSpatialSchemaStyleType("1");
					else
						m_tmd.SetSpatialSchemaStyleType("0");

					Style style = m_SpatialSchema.DefaultStyle;
					CompositeStyle defstyle = null;
					if (style is CompositeStyle)
						defstyle = style as CompositeStyle;
					else if (style != null)
						defstyle = new CompositeStyle(style);
					mToolSettings ts = new mToolSettings();
					if (defstyle != null && defstyle.GetmToolSettings(ts))
						m_tmd.SetDefaultToolSettings(ts);
					m_tmd.SetDefaultViewMBR(sstype.DefaultView);
					m_tmd.SetProjection(sstype.CoordSysString);
					m_tmd.SetSpatialSchemaStyleColumn(sstype.StyleColumn);
					m_tmd.SetSpatialSchemaMatchColumn(sstype.MatchColumn);
					m_tmd.SetSpatialSchemaRefTable(sstype.RefTable);
					m_tmd.SetSpatialSchemaRefTableLocation(sstype.RefTableLocation);
					m_tmd.SetSpatialSchemaRefColumn(sstype.RefColumn);
				}
				else
				{
					// unknown to me (but may be known downstream), fail
					m_tmd.DeleteSpatialSchema();
					m_SpatialSchema = null;
				}
			}
		}

		public virtual KeyType KeyType
		{
			get
			{
				return m_KeyType;
			}
			set
			{
				CheckAllowSetOperation();

				m_KeyType = value;
				// Switching to Implicit discards the key columns; switching to Explicit keeps the
				// current list, which may be null until KeyColumns is set.
				if (m_KeyType == KeyType.Implicit)
				{
					if (m_KeyColumns != null)
						m_KeyColumns.Clear();
					m_KeyColumns = null;
				}
			}
		}

		public virtual StringCollection KeyColumns
		{
			get
			{
				// Returns a copy, so changes to it have no effect until it is assigned back
				// through the setter.
				StringCollection tmp = new StringCollection();
				if (m_KeyColumns != null)
				{
					foreach (string s in m_KeyColumns)
						tmp.Add(s);
				}
				return tmp;

			}
			set
			{
				CheckAllowSetOperation();

				m_KeyType = KeyType.Implicit;
				if (m_KeyColumns != null)
				{
					m_KeyColumns.Clear();
					m_KeyColumns = null;
				}
				// A non-empty collection is copied and makes the key Explicit; null or an empty
				// collection leaves it Implicit with no key columns.
				if (value != null && value.Count > 0)
				{
					m_KeyColumns = new StringCollection();
					foreach (string s in value)
						m_KeyColumns.Add(s);
					m_KeyType = KeyType.Explicit;
				}
			}
		}

		public string TablePath
		{
			get
			{
				if (m_tmd == null)
					throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));
				return m_tmd.GetTablePath();
			}
			set
			{
				CheckAllowSetOperation();
				// change the path => remove the MIUID
				if (m_tmd.GetTablePath() != value)
					m_tmd.SetTableGUID(null);
				m_tmd.SetTablePath((value == null) ? "" : value);
			}
		}

		public string TableGUID
		{
			get
			{
				if (m_tmd == null)
					throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));
				return m_tmd.GetTableGUID();
			}
			set
			{
				CheckAllowSetOperation();
				m_tmd.SetTableGUID(value);
			}
		}

		public void WriteTabFile()
		{
			if (m_tmd == null)
				throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));

			// Only file-backed types reach the write; memtables, ADO.NET, result sets, server,
			// WMS, shapefile and tile server types throw NotSupportedException.
			if (TableType == TableType.MemTable || TableType == TableType.AdoNet)
			{
				throw new System.NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.WriteTabFileType"));
			}

			if (TableType == TableType.ResultSet || TableType == TableType.Server || TableType == TableType.Wms || TableType == TableType.Shapefile ||TableType == TableType.TileServer)
			{
				throw new System.NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.WriteTabFileType2"));
			}

			if (String.IsNullOrEmpty(TablePath))
			{
				throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.WriteTabFilePath"));
			}

			// Pushes the .NET column and key edits into the metadata first, so the written file
			// matches Columns and KeyColumns.
			UpdateColumnInfo();
			mMetadata md = m_tmd.GetDatasourceMetadata();
			// The engine is given the qualified name DataSourceName + "." + Alias; for example,
			// "src" and "roads" give "src.roads". A false return becomes a TableInfoException.
			if (!mMIDataAccessEngine.WriteTabFile(DataSourceName + "." + Alias, md, null))
				throw new TableInfoException(CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.WriteTabFile")), this);
		}

        public static TableInfo CreateFromFile(string filename)
        {
            return CreateFromFile(filename, null);
		}

		/// <summary>
		/// Create a TableInfo object from a file (currently does not support gpkg files)
		/// </summary>
		/// <param name="filename">filename</param>
		/// <param name="tableAlias">Table name</param>
		/// <returns>TableInfo object representing the file (no Columns though...)</returns>
		/// <remarks>gpkg file handling in GeoPackageTranslatorHelper</remarks>
		public static TableInfo CreateFromFile(string filename, string tableAlias)
		{

			// Stop unsupported types sneaking through; see method comments
			string fileExt = Path.GetExtension(filename);
			// The extension test ignores case, so ".GPKG" is rejected too.
			if (fileExt != null && fileExt.ToLower().Equals(".gpkg"))
            {
				throw new System.NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Data.NotSupportedTableType") + " : TableType.GeoPackage");
			}

			// A null result from the engine means the file could not be read as a table and is
			// reported with the file name.
			mMetadata metadata = Session.Current.Catalog.Engine.MetadataFromFileSpec(filename, tableAlias);
            if (metadata == null)
                throw new TableInfoException(CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.CreateFromFile", filename)));

            // from file spec
            mMITableMetadata tmd = new mMITableMetadata(metadata);
            metadata.Dispose();
            if (tmd == null)
				throw new OutOfMemoryException();

			// create a table using the metadata
            return Table.CreateFromMITableMetadata(tmd, null);
		}

		static public TableInfo Create(TableType tableType, string tableAlias)
		{
			TableInfo tableInfo = null;
			// Types that throw NotImplementedException cannot be built from scratch here, and a
			// TableType with no case returns null.
			switch(tableType)
			{
				case TableType.Native:
					tableInfo = new TableInfoNative(tableAlias);
					break;
				case TableType.NativeX:
					tableInfo = new TableInfoNativeX(tableAlias);
					break;
				case TableType.dBase:
					tableInfo = new TableInfodBase(tableAlias);
					break;
				case TableType.Ascii:
					tableInfo = new TableInfoAscii(tableAlias);
					break;
				case TableType.Shapefile:
					throw new System.NotImplementedException(Session.Current.Resources.GetString("TeltaTro.Data.ShapefileCTOR"));
				case TableType.Access:
					tableInfo = new TableInfoMSAccess(tableAlias);
					break;
				case TableType.Server:
					tableInfo = new TableInfoServer(tableAlias);
					break;
				case TableType.MemTable:
					tableInfo = new TableInfoMemTable(tableAlias);
					break;
				case TableType.View:
					tableInfo = new TableInfoView(tableAlias);
					break;
				case TableType.Seamless:
					throw new System.NotImplementedException(Session.Current.Resources.GetString("TeltaTro.Data.SeamlessCTOR"));
				case TableType.Raster:
					throw new System.NotImplementedException(Session.Current.Resources.GetString("TeltaTro.Data.RasterCTOR"));
				case TableType.Grid:
					throw new System.NotImplementedException(Session.Current.Resources.GetString("TeltaTro.Data.GridCTOR"));
				case TableType.Wms:
					throw new System.NotImplementedException(Session.Current.Resources.GetString("TeltaTro.Data.WmsCTOR"));
				case TableType.Drilldown:
					throw new System.NotImplementedException(Session.Current.Resources.GetString("TeltaTro.Data.DrilldownCTOR"));
				case TableType.ResultSet:
					throw new System.NotImplementedException(Session.Current.Resources.GetString("TeltaTro.Data.ResultSetCTOR"));
				case TableType.AdoNet:
					tableInfo = new TableInfoAdoNet(tableAlias);
					break;
				case TableType.TileServer:
					tableInfo = new TableInfoTileServer(tableAlias);
					break;
			}
			return tableInfo;
		}
		/// <summary>
		/// Compares type, alias and data source ignoring case via ToUpper, then spatial schema,
		/// CharSet and Temporary. Because it reads Alias and other metadata-backed properties, it
		/// throws if either object has been disposed.
		/// </summary>
		public virtual bool Equals(TableInfo info)
		{
			if (info == null)
				return false;

			if (info.TableType != TableType)
			{
				return false;
			}
			if (!string.Equals(this.Alias.ToUpper(), info.Alias.ToUpper()))
				return false;
			if (!string.Equals(this.DataSourceName.ToUpper(), info.DataSourceName.ToUpper()))
				return false;

			// If both schemas are null they are equal; otherwise the comparison is delegated to
			// SpatialSchema.Equals.
			if (this.SpatialSchema != null)
			{
				if (!this.SpatialSchema.Equals(info.SpatialSchema))
				{
					return false;
				}
			}
			else if (info.SpatialSchema != null)
				return false;

			//Set the remaining values
			if (CharSet != info.CharSet)
				return false;
			if (Temporary != info.Temporary)
				return false;
			return true;
		}

        public static bool Equals(TableInfo infoA, TableInfo infoB)
		{
			// Two nulls are equal. A null and a non-null are unequal because the instance Equals
			// returns false for null.
			if ( infoA != null )
				return infoA.Equals(infoB);
			if ( infoB != null )
				return infoB.Equals(infoA);

			return true;
		}
        #endregion
    }
}
