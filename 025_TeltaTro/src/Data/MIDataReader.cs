/*
 * Exposes a sequential result cursor from the data-access engine as an ADO.NET style IDataReader
 * and as a feature enumerator. A cursor is attached through SequentialCursor; Read (or MoveNext)
 * moves it one row, and the typed getters then read that row from the shared value vector,
 * converting each engine value to a .NET or library type. Every getter first checks that the
 * reader is open and on a row, then checks the column index. When the command asks for transient
 * geometry, one set of per-column geometry helpers and a single reused Feature hold row objects
 * that Read and Current recycle. Dispose tears it all down, and it also runs when the primary
 * table raises its closing event or when MoveNext runs past the last row.
 */
using System;
using System.Data;
using System.Collections;
using System.Globalization;
using TeltaTro.Engine;
using TeltaTro.Wms;
using TeltaTro.Raster;
using TeltaTro.UtilityWrapper;
using TeltaTro.DataAccessWrapper;
using TeltaTro.Geometry;
using TeltaTro.Styles;
using TeltaTro.GeoObjectWrapper;
using TeltaTro.AllTypeWrapper;

namespace TeltaTro.Data
{
	/// <summary>
	/// Represents a IDataReader object.
	/// </summary>
	public class MIDataReader : MarshalByRefObject, IDataReader, IFeatureEnumerator
	{
		#region Internal Variables
		internal mMICommonCursor    m_DataAccessor;        // sequential cursor will alias to m_DataAccessor
		/// <summary>
		/// Holds the values of the current row, one entry per column; getters index it directly,
		/// and Read never reassigns it, so it is the same vector for the reader's whole life.
		/// </summary>
		internal mAllTypeVector     m_AllTypeValues;
		private  mMISequentialCursor m_SequentialCursor;
		/// <summary>
		/// Starts true and is cleared only by Dispose; Dispose uses it as a guard so a second call
		/// (from Close, MoveNext or the table closing event) does nothing.
		/// </summary>
		internal bool               m_bIsOpen = true;
		/// <summary>
		/// True only after a Read that found a row; value getters refuse to run while it is false,
		/// and NextResult, the rewind and Dispose clear it.
		/// </summary>
		internal bool m_bIsCurrentRecord;
		/// <summary>
		/// Built on first call to GetSchemaTable and returned unchanged after that, so the schema
		/// is read from the cursor once per reader.
		/// </summary>
		private DataTable m_SchemaTable;
		/// <summary>
		/// Cache for the Columns property, filled on first access in the same way as the schema
		/// table.
		/// </summary>
		private Columns m_columns;
		private GalveTec m_command;
		private MIConnection m_connection;
		/// <summary>
		/// When set, Dispose also unprepares the command and closes the connection, so the reader
		/// owns the connection's lifetime.
		/// </summary>
		private bool m_CloseConnection;
		/// <summary>
		/// Primary table handed to every Feature that Current builds; looked up at most once, as
		/// m_featureTableSet records.
		/// </summary>
		private  Table              m_featureTable;
        private  bool               m_featureTableSet;
        /// <summary>
        /// Copied from the command's UseTransients; chooses the recycled-geometry paths in
        /// GetValue, GetFeatureGeometry, Read and Current.
        /// </summary>
        private  bool               m_geometryTransient;

        /// <summary>
        /// One helper per column, created lazily by GetTransientFeatureGeometry; Read disposes each
        /// entry on every row but keeps the array, and Dispose disposes and drops it.
        /// </summary>
        internal GeometryUtils[] m_TransColumns;
		/// <summary>
		/// The one Feature that Current returns in transient mode; it is refilled for each row
		/// rather than replaced.
		/// </summary>
		internal Feature m_TransFeature;
		/// <summary>
		/// Engine object behind the last transient geometry; it is passed back into the next
		/// conversion and replaced by that call's result.
		/// </summary>
		private mGeoObject m_TransGeoObject;
		#endregion Internal Variables

		#region Constructors
		/// <summary>
		/// The command may be null, in which case there is no connection to close and transient
		/// mode stays off.
		/// </summary>
		internal MIDataReader(GalveTec command)
		{
			m_command = command;
			if ( command != null )
			{
				m_connection = command.Connection;
				m_geometryTransient = command.UseTransients;
			}
		}

		/// <summary>
		/// Runs the command constructor first so the connection and transient flag are known before
		/// the cursor is attached.
		/// </summary>
		internal MIDataReader( GalveTec command, mMISequentialCursor csr )
			: this( command )
		{
			SequentialCursor = csr;
		}
		#endregion Constructors

		#region Local Support Functions
		// used mainly by Catalog
		internal bool CloseConnection
		{
			get
			{
				return this.m_CloseConnection;
			}
			set
			{
				m_CloseConnection = value;
			}
		}

		/// <summary>
		/// The one cursor object fills both the generic accessor used for column metadata and the
		/// sequential cursor used for Read, so both fields always refer to the same object.
		/// </summary>
		internal mMISequentialCursor SequentialCursor
		{
			set
			{
				// have to set this from the constructor
				m_DataAccessor   = value;
				m_SequentialCursor = value;
				// Fetched once here; later rows arrive through this same vector, which is why
				// getters never fetch it again.
				m_AllTypeValues  = value.AllTypes();

				// subscribe to events on the data reader Table class
                Table t = this.PrimaryTable;
				// PrimaryTable is null for results with no primary table alias or when the lookup
				// throws; then no subscription is made and the reader can only be closed
				// explicitly.
				if( t != null )
                    t.TableIsClosingEvent += new TableIsClosingEventHandler(TableIsClosingEvent);
			}
		}

        /// <summary>
        /// Closing the primary table closes this reader too, so the reader never keeps reading from
        /// a table that is gone.
        /// </summary>
        private void TableIsClosingEvent( object sender, TableIsClosingEventArgs e )
        {
            this.Dispose();
        }

		internal void CheckIsOpen()
		{
			if(!m_bIsOpen)
				throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.ClosedReader"));
		}

		/// <summary>
		/// Implies the open check as well, so value getters need only this call before the index
		/// check.
		/// </summary>
		internal void CheckOnValidRecord()
		{
			if(!m_bIsOpen || !m_bIsCurrentRecord)
				throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.ReaderNotOnRecord"));
		}

		/// <summary>
		/// Accepts 0 through column count minus 1; for 3 columns, index 3 or -1 raises
		/// IndexOutOfRangeException. A reader with no accessor rejects every index.
		/// </summary>
		internal void CheckValidIndex(int i)
		{
			if ( m_DataAccessor == null || i < 0 || i >= m_DataAccessor.GetColumnCount() )
				throw new System.IndexOutOfRangeException(Session.Current.Resources.GetString("ArgumentOutOfRangeException", new object[] {"i", Convert.ToString(i, CultureInfo.InvariantCulture), "0", Convert.ToString(this.FieldCount, CultureInfo.InvariantCulture)} ) );
		}
		
		/// <summary>
		/// Resolves the cursor's primary table alias through the session catalog. A missing or
		/// empty alias gives null, and any exception thrown during the lookup is swallowed and also
		/// gives null, so callers must handle null.
		/// </summary>
		internal Table PrimaryTable
		{
			get
			{
				try
				{
					if ( m_DataAccessor != null )
					{
						string tableAlias = m_DataAccessor.GetPrimaryTableAlias();
						if ( String.IsNullOrEmpty( tableAlias ) )
							return null;
                        return Session.Current.Catalog.GetTable(tableAlias);
					}
				}
				catch
				{
					//ignore any exception, if it's not a transient result
				}
				return null;
			}
		}

		/// <summary>
		/// Returns null for a null value; otherwise converts through the column's own helper,
		/// passing in the engine object from the previous call and keeping the new one. Callers
		/// have already checked that the value is an object type.
		/// </summary>
		internal FeatureGeometry GetTransientFeatureGeometry( int colIdx, TeltaTro.AllTypeWrapper.AllType allt )
		{
			// Create m_TransColumns only for transient tables
			if ( m_TransColumns == null && FieldCount > 0 )
			{
				m_TransColumns = new GeometryUtils[ FieldCount ];
				for ( int i=0; i < FieldCount; i++ )
					m_TransColumns[i] = new GeometryUtils();
			}
			
			if ( !allt.IsNull() )
			{
				// The helper array is sized from FieldCount on first use, so colIdx must be below
				// that count.
				FeatureGeometry fg = m_TransColumns[colIdx].GetTransientGeometry( allt, m_TransGeoObject );
				m_TransGeoObject = fg.GetInternal();
				return fg;
			}

			return null;
		}

		#endregion

		#region IDataReader Members
		/// <summary>
		/// See <see cref="DataReader.Close"/>.
		/// </summary>
		public virtual void Dispose()
		{
			// The open flag is cleared first so that any nested call back into Dispose during the
			// teardown below returns at once.
			if(m_bIsOpen)
			{
				m_bIsOpen  = false;
				
				// The table is looked up before the cursor is disposed, because PrimaryTable reads
				// the alias through that cursor.
				Table t = this.PrimaryTable;
				if( t != null )
					t.TableIsClosingEvent -= new TableIsClosingEventHandler(TableIsClosingEvent);

				m_bIsCurrentRecord = false;

				// After this the accessor field still points at the disposed cursor, but every
				// public member that uses it checks the open flag first.
				if( m_SequentialCursor != null )
				{
					m_SequentialCursor.Dispose();
					m_SequentialCursor = null;
				}

				m_AllTypeValues = null;

				// The command is unprepared before its connection closes, and only when this
				// reader owns the connection.
				if ( CloseConnection && m_connection != null )
				{
					if ( m_command != null )
						m_command.UnPrepare();
					m_connection.Close();
				}

				// Each per-column helper is disposed before the array is dropped, which ends any
				// transient geometry still handed out.
				if ( m_TransColumns != null )
				{
					int length = m_TransColumns.Length;
					for ( int i = 0; i < length; i++ )
						m_TransColumns[i].Dispose();

					m_TransColumns = null;
				}				
                // Dropping these references means a closed reader no longer holds the command or
                // connection.
                m_command = null;
				m_connection = null;
			}
		}

		/// <summary>
		/// The reader is its own enumerator, so enumerating it consumes rows from the current
		/// position. Because Reset throws, a second enumeration cannot start over.
		/// </summary>
		IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this;
		}

		/// <summary>
		/// See <see cref="DataReader.GetBoolean"/>
		/// </summary>
		public bool GetBoolean(int i)
		{
			this.CheckOnValidRecord();
			this.CheckValidIndex(i);
			bool result = false;
			TeltaTro.AllTypeWrapper.AllType allt = m_AllTypeValues.get_At( i );
			
			if ( allt.IsNull() )
				throw new System.InvalidCastException(Session.Current.Resources.GetString("TeltaTro.Data.ValueIsNull", new object[] {"GetBoolean"}) );
			// The value must be a logical type and the conversion must succeed; numbers are not
			// read as booleans. A null value raises a separate, null-specific message.
			if ( !allt.IsLogical() || !allt.AllTypeToBool( ref result ) )
				throw new System.InvalidCastException( CoreEngineException.ConcatIxbemexMessage( "GetBoolean" ) );
			
			return result;
		}

		/// <summary>
		/// See <see cref="DataReader.GetByte"/>
		/// </summary>
		public byte GetByte(int i)
		{
			this.CheckOnValidRecord();
			this.CheckValidIndex(i);
			short result = 0;
			TeltaTro.AllTypeWrapper.AllType allt = m_AllTypeValues.get_At(i);
			
			if ( allt.IsNull() )
				throw new System.InvalidCastException(Session.Current.Resources.GetString("TeltaTro.Data.ValueIsNull", new object[] { "GetByte" }));
			// Reads through a 16-bit conversion and then checks the upper bound. For example, 200
			// returns (byte)200, while 300 converts but exceeds 255 and throws
			// InvalidCastException.
			if ( !allt.AllTypeToInt16( ref result ) || result > byte.MaxValue )
				throw new System.InvalidCastException( CoreEngineException.ConcatIxbemexMessage( "GetByte" ) );

			return (byte)result;
		}

		/// <summary>
		/// See <see cref="DataReader.GetBytes"/>
		/// </summary>
		public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferOffset, int length)
		{
			this.CheckOnValidRecord();
			this.CheckValidIndex(i);
			TeltaTro.AllTypeWrapper.AllType allt = m_AllTypeValues.get_At(i);
			
			if ( allt.IsNull() )
				throw new System.InvalidCastException(Session.Current.Resources.GetString("TeltaTro.Data.ValueIsNull", new object[] { "GetBytes" }));
			// The offset is narrowed to int before the engine copy. The engine's return value is
			// the count passed back, and -1 from the engine becomes InvalidCastException.
			long result = allt.AllTypeToBytes( (int)fieldOffset, buffer, bufferOffset, length );
			if ( result == -1 )
				throw new System.InvalidCastException( CoreEngineException.ConcatIxbemexMessage( "GetBytes" ) );

			return result;
		}

		/// <summary>
		/// See <see cref="DataReader.GetChar"/>
		/// </summary>
		public char GetChar(int i)
		{
			this.CheckOnValidRecord();
			this.CheckValidIndex(i);

			TeltaTro.AllTypeWrapper.AllType allt = m_AllTypeValues.get_At(i);
			
			if ( allt.IsNull() )
				throw new System.InvalidCastException(Session.Current.Resources.GetString("TeltaTro.Data.ValueIsNull", new object[] { "GetChar" }));
			// The first call passes no buffer and must report exactly one character, so an empty
			// or longer string is rejected. Only then is that single character copied into a
			// one-element buffer.
			if(allt.AllTypeToChars(0,null, 0, 0) != 1)
				throw new System.InvalidCastException( CoreEngineException.ConcatIxbemexMessage( "GetChar" ) );
			char[] buffer = new char[1];
			if(allt.AllTypeToChars(0, buffer, 0, 1) != 1)
				throw new System.InvalidCastException( CoreEngineException.ConcatIxbemexMessage( "GetChar" ) );

			return buffer[0];
		}

		/// <summary>
		/// See <see cref="DataReader.GetChars"/>
		/// </summary>
		public long GetChars(int i, long fieldOffset, char[] buffer, int bufferOffset, int length)
		{
			this.CheckOnValidRecord();
			this.CheckValidIndex(i);
			
			TeltaTro.AllTypeWrapper.AllType allt = m_AllTypeValues.get_At(i);
			
			if ( allt.IsNull() )
				throw new System.InvalidCastException(Session.Current.Resources.GetString("TeltaTro.Data.ValueIsNull", new object[] { "GetChars" }));
			// The offset is narrowed to int; the count from the engine is returned as is, and -1
			// means the conversion failed.
			long readen = allt.AllTypeToChars( (int)fieldOffset, buffer, bufferOffset, length );
			if ( readen == -1 )
				throw new System.InvalidCastException( CoreEngineException.ConcatIxbemexMessage( "GetChars" ) );
			return readen;
		}

		/// <summary>
		/// See <see cref="DataReader.GetData"/>
		/// </summary>
		public IDataReader GetData(int i)
		{
			this.CheckOnValidRecord();
			this.CheckValidIndex(i);
			// Index and record checks run first, so an invalid call reports the same errors as the
			// other getters before the not-supported error.
			throw new System.NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Data.NotSupportedMethod", new object[] { "GetData" }));
		}

		/// <summary>
		/// See <see cref="DataReader.GetDate"/>
		/// </summary>
		public Date GetDate(int i)
		{
			this.CheckOnValidRecord();
			this.CheckValidIndex(i);
			Date result = new Date( System.DateTime.MinValue );
			
			TeltaTro.AllTypeWrapper.AllType allt = m_AllTypeValues.get_At(i);
			
			if ( allt.IsNull() )
				throw new System.InvalidCastException(Session.Current.Resources.GetString("TeltaTro.Data.ValueIsNull", new object[] { "GetMIDate" }));

			// Parts start at zero so that any part the conversion leaves at zero keeps the default
			// result.
			mmiDATE d = new mmiDATE(); 
			d.d = 0; d.m = 0; d.y = 0; 
			if ( !allt.IsDate() || !allt.AllTypeToDate( ref d ) ) 
				throw new System.InvalidCastException( CoreEngineException.ConcatIxbemexMessage( "GetMIDate" ) );

			// Only a date with day, month and year all positive is built. Otherwise the result
			// stays at DateTime.MinValue; for example, day 0 in any month gives MinValue.
			if (d.d>0 && d.m>0 && d.y>0) 
				result = new Date( d );
			
			return result;
		}

		/// <summary>
		/// See <see cref="DataReader.GetDateTime"/>
		/// </summary>
		public DateTime GetDateTime(int i)
		{
			this.CheckOnValidRecord();
			this.CheckValidIndex(i);
			System.DateTime result = System.DateTime.MinValue;
			
			TeltaTro.AllTypeWrapper.AllType allt = m_AllTypeValues.get_At(i);
			
			if ( allt.IsNull() )
				throw new System.InvalidCastException(Session.Current.Resources.GetString("TeltaTro.Data.ValueIsNull", new object[] { "GetDateTime" }));
	
			mmiDateTime datetime = null;
			// Both date and date-time values are accepted. The engine value is turned into a
			// DateTime from its count of 100-nanosecond units, which is the unit a DateTime tick
			// uses.
			if ( !(allt.IsDateTime() || allt.IsDate()) || !allt.AllTypeToDateTime( ref datetime ) )
				throw new System.InvalidCastException( CoreEngineException.ConcatIxbemexMessage( "GetDateTime" ) );
			// If the conversion succeeds but produces no object, the result stays
			// DateTime.MinValue.
			if ( datetime != null )
				result = new System.DateTime( datetime.TotalHundredNanoseconds() );
			return result;
		}

		/// <summary>
		/// See <see cref="DataReader.GetTime"/>
		/// </summary>
		public Time GetTime(int i)
		{
			this.CheckOnValidRecord();
			this.CheckValidIndex(i);
			Time result = new Time(0L);
			mmiTime mmitime = null;

			TeltaTro.AllTypeWrapper.AllType allt = m_AllTypeValues.get_At(i);
			
			if ( allt.IsNull() )
				throw new System.InvalidCastException(Session.Current.Resources.GetString("TeltaTro.Data.ValueIsNull", new object[] { "GetTime" }));

			if ( !allt.IsTime() || !allt.AllTypeToTime( ref mmitime ) )
				throw new System.InvalidCastException( CoreEngineException.ConcatIxbemexMessage( "GetTime" ) );
			// A successful conversion that yields no object leaves the default Time of zero.
			if ( mmitime != null )
				result = new Time( mmitime );

			return result;
		}

		/// <summary>
		/// See <see cref="DataReader.GetDecimal"/>
		/// </summary>
		public decimal GetDecimal(int i)
		{
			this.CheckOnValidRecord();
			this.CheckValidIndex(i);
			// Always throws after the checks. Decimal columns are reported as System.Double by
			// GetFieldType and the schema, so they are meant to be read with GetDouble.
			throw new InvalidCastException(Session.Current.Resources.GetString("TeltaTro.Data.GetDecimal"));
		}

		/// <summary>
		/// See <see cref="DataReader.GetDouble"/>
		/// </summary>
		public double GetDouble(int i)
		{
			this.CheckOnValidRecord();
			this.CheckValidIndex(i);
			double result = 0;
			TeltaTro.AllTypeWrapper.AllType allt = m_AllTypeValues.get_At(i);
			
			if ( allt.IsNull() )
				throw new System.InvalidCastException(Session.Current.Resources.GetString("TeltaTro.Data.ValueIsNull", new object[] { "GetDouble" }));
			// Only real-number values are accepted, so integer columns must be read with the
			// integer getters.
			if ( !allt.IsRealNum() || !allt.AllTypeToDouble( ref result ) )
				throw new System.InvalidCastException( CoreEngineException.ConcatIxbemexMessage( "GetDouble" ) );
			return result;
		}

		/// <summary>
		/// See <see cref="DataReader.GetFloat(int)"/>
		/// </summary>
		public float GetFloat(int i)
		{
			this.CheckOnValidRecord();
			this.CheckValidIndex(i);
			double result = 0;
			TeltaTro.AllTypeWrapper.AllType allt = m_AllTypeValues.get_At(i);
			
			if ( allt.IsNull() )
				throw new System.InvalidCastException(Session.Current.Resources.GetString("TeltaTro.Data.ValueIsNull", new object[] { "GetFloat" }));
			if ( !allt.IsRealNum() || !allt.AllTypeToDouble( ref result ) )
				throw new System.InvalidCastException( CoreEngineException.ConcatIxbemexMessage( "GetFloat" ) );
			// Read as a double and narrowed with a plain cast, so digits beyond float precision
			// are lost.
			return (float)result;
		}

		/// <summary>
		/// See <see cref="DataReader.GetFeatureGeometry"/>
		/// </summary>
		public FeatureGeometry GetFeatureGeometry(int i)
		{
			this.CheckOnValidRecord();
			this.CheckValidIndex(i);
			TeltaTro.AllTypeWrapper.AllType allt = m_AllTypeValues.get_At(i);

			if ( allt.IsNull() )
				throw new System.InvalidCastException(Session.Current.Resources.GetString("TeltaTro.Data.ValueIsNull", new object[] { "GetFeatureGeometry" }));

            if (!allt.IsObject())
				throw new System.InvalidCastException( CoreEngineException.ConcatIxbemexMessage( "GetFeatureGeometry" ) );
            // In transient mode the geometry comes from the shared per-column helper and is
            // recycled by the next Read. Otherwise each call builds its own geometry object.
            if(m_geometryTransient)
				return GetTransientFeatureGeometry( i, allt );
            else
                return AllTypeToObject.GetFeatureGeometry(allt);
		}

		/// <summary>
		/// See <see cref="DataReader.GetStyle"/>
		/// </summary>
		public Style GetStyle(int i)
		{
			this.CheckOnValidRecord();
			this.CheckValidIndex(i);
			TeltaTro.AllTypeWrapper.AllType allt = m_AllTypeValues.get_At(i);

			if ( allt.IsNull() )
				throw new System.InvalidCastException(Session.Current.Resources.GetString("TeltaTro.Data.ValueIsNull", new object[] { "GetStyle" }));

            if (!allt.IsStyle())
				throw new System.InvalidCastException( CoreEngineException.ConcatIxbemexMessage( "GetStyle" ) );
            // Style, raster, grid and WMS getters share one shape: null check, engine type check,
            // then conversion of the whole value into the matching library object.
            return AllTypeToObject.GetStyle(allt);
		}

		/// <summary>
		/// See <see cref="DataReader.GetRasterInfo"/>
		/// </summary>
		public RasterInfo GetRasterInfo(int i)
		{
			this.CheckOnValidRecord();
			this.CheckValidIndex(i);
			TeltaTro.AllTypeWrapper.AllType allt = m_AllTypeValues.get_At(i);
			
			if ( allt.IsNull() )
				throw new System.InvalidCastException(Session.Current.Resources.GetString("TeltaTro.Data.ValueIsNull", new object[] { "GetRasterInfo" }));

            if (!allt.IsRaster()) 
				throw new System.InvalidCastException( CoreEngineException.ConcatIxbemexMessage( "GetRasterInfo" ) );
            return AllTypeToObject.GetRasterInfo(allt);
		}

		/// <summary>
		/// See <see cref="DataReader.GetGridInfo"/>
		/// </summary>
		public GridInfo GetGridInfo(int i)
		{
			this.CheckOnValidRecord();
			this.CheckValidIndex(i);
			TeltaTro.AllTypeWrapper.AllType allt = m_AllTypeValues.get_At(i);

			if ( allt.IsNull() )
				throw new System.InvalidCastException(Session.Current.Resources.GetString("TeltaTro.Data.ValueIsNull", new object[] { "GetGridInfo" }));

            if (!allt.IsGrid())
				throw new System.InvalidCastException( CoreEngineException.ConcatIxbemexMessage( "GetGridInfo" ) );
            return AllTypeToObject.GetGridInfo(allt);
		}

		/// <summary>
		/// See <see cref="DataReader.GetWmsClient"/>
		/// </summary>
		public WmsClient GetWmsClient(int i)
		{
			this.CheckOnValidRecord();
			this.CheckValidIndex(i);
			TeltaTro.AllTypeWrapper.AllType allt = m_AllTypeValues.get_At(i);

			if ( allt.IsNull() )
				throw new System.InvalidCastException(Session.Current.Resources.GetString("TeltaTro.Data.ValueIsNull", new object[] { "GetWmsClient" }));

            if (!allt.IsWMS())
				throw new System.InvalidCastException( CoreEngineException.ConcatIxbemexMessage( "GetWmsClient" ) );
            return AllTypeToObject.GetWmsClient(allt);
		}
 
		/// <summary>
		/// See <see cref="DataReader.GetGuid"/>
		/// </summary>
		public Guid GetGuid(int i)
		{
			this.CheckOnValidRecord();
			this.CheckValidIndex(i);
            // As with GetData, the record and index checks still run before the not-supported
            // error.
            throw new System.NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Data.NotSupportedMethod", new object[] { "GetGuid" }));
		}

		/// <summary>
		/// See <see cref="DataReader.GetInt16"/>
		/// </summary>
		public short GetInt16(int i)
		{
			this.CheckOnValidRecord();
			this.CheckValidIndex(i);
			short result = 0;
			TeltaTro.AllTypeWrapper.AllType allt = m_AllTypeValues.get_At(i);
			
			if ( allt.IsNull() )
				throw new System.InvalidCastException(Session.Current.Resources.GetString("TeltaTro.Data.ValueIsNull", new object[] { "GetInt16" }));

			// Only integer values pass. Whether a wider integer that does not fit 16 bits is
			// accepted depends on the engine conversion, whose failure becomes
			// InvalidCastException.
			if ( !allt.IsIntNum() || !allt.AllTypeToInt16( ref result ) )
				throw new System.InvalidCastException( CoreEngineException.ConcatIxbemexMessage( "GetInt16" ) );

			return result;
		}

		/// <summary>
		/// See <see cref="DataReader.GetInt32"/>
		/// </summary>
		public int GetInt32(int i)
		{
			this.CheckOnValidRecord();
			this.CheckValidIndex(i);
			int result = 0;
			TeltaTro.AllTypeWrapper.AllType allt = m_AllTypeValues.get_At(i);
			
			if ( allt.IsNull() )
				throw new System.InvalidCastException(Session.Current.Resources.GetString("TeltaTro.Data.ValueIsNull", new object[] { "GetInt32" }));
			if ( !allt.IsIntNum() || !allt.AllTypeToInt32( ref result ) )
				throw new System.InvalidCastException( CoreEngineException.ConcatIxbemexMessage( "GetInt32" ) );

			return result;
		}

		/// <summary>
		/// See <see cref="DataReader.GetInt64"/>
		/// </summary>
		public long GetInt64(int i)
		{
			this.CheckOnValidRecord();
			this.CheckValidIndex(i);
			// The value is read as a 64-bit integer from the current row.
			long result = 0;
			TeltaTro.AllTypeWrapper.AllType allt = m_AllTypeValues.get_At(i);
			
			if ( allt.IsNull() )
				throw new System.InvalidCastException(Session.Current.Resources.GetString("TeltaTro.Data.ValueIsNull", new object[] { "GetInt64" }));

			if ( !allt.IsIntNum() || !allt.AllTypeToInt64( ref result ) )
				throw new System.InvalidCastException( CoreEngineException.ConcatIxbemexMessage( "GetInt64" ) );

			return result;
		}

		/// <summary>
		/// See <see cref="DataReader.GetKey"/>
		/// </summary>
		public Key GetKey(int i)
		{
			this.CheckOnValidRecord();
			this.CheckValidIndex(i);

			TeltaTro.AllTypeWrapper.AllType allt = m_AllTypeValues.get_At(i);
			
			if ( allt.IsNull() )
				throw new System.InvalidCastException(Session.Current.Resources.GetString("TeltaTro.Data.ValueIsNull", new object[] { "GetKey" }));
			String serializedKey = null;
			// The key comes back from the engine as a serialized string and is wrapped in a Key;
			// only key-typed values pass.
			if ( !allt.IsKey() || !allt.AllTypeToSerializedKey( ref serializedKey ) )
				throw new System.InvalidCastException( CoreEngineException.ConcatIxbemexMessage( "GetKey" ) );
			
			return new Key(serializedKey);
		}

		/// <summary>
		/// See <see cref="DataReader.GetString"/>
		/// </summary>
		public string GetString(int i)
		{
			this.CheckOnValidRecord();
			this.CheckValidIndex(i);
			
			TeltaTro.AllTypeWrapper.AllType allt = m_AllTypeValues.get_At(i);
			
			if ( allt.IsNull() )
				throw new System.InvalidCastException(Session.Current.Resources.GetString("TeltaTro.Data.ValueIsNull", new object[] { "GetString" }));
			string result = null;
			// Non-string values leave the result null, which falls through to the cast error
			// below. An engine conversion that returns null is treated the same way.
			if ( allt.IsString() )
				result = allt.AllTypeToString( TeltaTro.AllTypeWrapper.AllType.ALLTYPE_PRECISION.MI_PRECISION_UNSPECIFIED, true );
			if ( result == null )
				throw new System.InvalidCastException( CoreEngineException.ConcatIxbemexMessage( "GetString" ) );
			
			return result;
		}

		/// <summary>
		/// See <see cref="DataReader.GetValue"/>
		/// </summary>
		public object GetValue(int i)
		{
			this.CheckOnValidRecord();
			this.CheckValidIndex(i);
			// Null values come back as DBNull.Value rather than null, matching the IDataRecord
			// convention that IsDBNull mirrors.
			object result = System.DBNull.Value;
			TeltaTro.AllTypeWrapper.AllType allt = m_AllTypeValues.get_At(i);

			if ( !allt.IsNull() )
			{
				// Object columns in transient mode go through the shared helper, so the returned
				// geometry changes once Read moves on. Every other type is converted into a new
				// object.
				if ( m_geometryTransient && allt.Type == ALLTYPE_TYPE.MI_TYPE_OBJECT )
					result = GetTransientFeatureGeometry( i, allt );
				else
					result = AllTypeToObject.GetValue(allt);
			}
			return result;
		}

		/// <summary>
		/// See <see cref="DataReader.GetValues"/>
		/// </summary>
		public int GetValues(object[] values)
		{
			this.CheckOnValidRecord();
			// Copies min(FieldCount, values.Length) columns and returns that count. For example, 5
			// columns into a 3-slot array fill slots 0 to 2 and return 3, while a 10-slot array
			// gets 5 values with slots 5 to 9 untouched.
			int result = this.FieldCount;
			if(result > values.Length) result = values.Length;
			for(int i=0; i<result; i++)
				values[i] = GetValue(i);
			return result;
		}

		/// <summary>
		/// See <see cref="DataReader.IsDBNull"/>
		/// </summary>
		public bool IsDBNull(int i)
		{
			this.CheckOnValidRecord();
			this.CheckValidIndex(i);
			// Needs a current row, unlike the metadata methods, because it reads the value itself.
			return m_AllTypeValues.get_At(i).IsNull();
		}

		/// <summary>
		/// See <see cref="DataReader.GetBoolean(string)"/>
		/// </summary>
		public bool GetBoolean(string name)
		{
			// All name-based overloads resolve the name with GetOrdinal, so a missing name raises
			// MissingFieldException before the typed getter runs.
			return this.GetBoolean(this.GetOrdinal(name));
		}

		/// <summary>
		/// See <see cref="DataReader.GetByte(string)"/>
		/// </summary>
		public byte GetByte(string name)
		{
			return this.GetByte(this.GetOrdinal(name));
		}

		/// <summary>
		/// See <see cref="DataReader.GetBytes(string, long, byte[], int, int)"/>
		/// </summary>
		public long GetBytes(string name, long fieldOffset, byte[] buffer, int bufferOffset, int length)
		{
			return this.GetBytes(this.GetOrdinal(name), fieldOffset, buffer, bufferOffset, length);
		}

		/// <summary>
		/// See <see cref="DataReader.GetChar(string)"/>
		/// </summary>
		public char GetChar(string name)
		{
			return this.GetChar(this.GetOrdinal(name));
		}

		/// <summary>
		/// See <see cref="DataReader.GetChars(string, long, char[], int, int)"/>
		/// </summary>
		public long GetChars(string name, long fieldOffset, char[] buffer, int bufferOffset, int length)
		{
			return this.GetChars(this.GetOrdinal(name), fieldOffset, buffer, bufferOffset, length);
		}

		/// <summary>
		/// See <see cref="DataReader.GetData(string)"/>
		/// </summary>
		public IDataReader GetData(string name)
		{
			return this.GetData(this.GetOrdinal(name));
		}

		/// <summary>
		/// See <see cref="DataReader.GetDate(string)"/>
		/// </summary>
		public Date GetDate(string name)
		{
			return this.GetDate(this.GetOrdinal(name));
		}

		/// <summary>
		/// See <see cref="DataReader.GetDateTime(string)"/>
		/// </summary>
		public DateTime GetDateTime(string name)
		{
			return this.GetDateTime(this.GetOrdinal(name));
		}

		/// <summary>
		/// See <see cref="DataReader.GetTime(string)"/>
		/// </summary>
		public Time GetTime(string name)
		{
			return this.GetTime(this.GetOrdinal(name));
		}

		/// <summary>
		/// See <see cref="DataReader.GetDecimal(string)"/>
		/// </summary>
		public decimal GetDecimal(string name)
		{
			return this.GetDecimal(this.GetOrdinal(name));
		}

		/// <summary>
		/// See <see cref="DataReader.GetDouble(string)"/>
		/// </summary>
		public double GetDouble(string name)
		{
			return this.GetDouble(this.GetOrdinal(name));
		}

		/// <summary>
		/// See <see cref="DataReader.GetFloat(string)"/>
		/// </summary>
		public float GetFloat(string name)
		{
			return this.GetFloat(this.GetOrdinal(name));
		}

		/// <summary>
		/// See <see cref="DataReader.GetFeatureGeometry(string)"/>
		/// </summary>
		public FeatureGeometry GetFeatureGeometry(string name)
		{
			return this.GetFeatureGeometry(this.GetOrdinal(name));
		}

		/// <summary>
		/// See <see cref="DataReader.GetStyle(string)"/>
		/// </summary>
		public Style GetStyle(string name)
		{
			return this.GetStyle(this.GetOrdinal(name));
		}

		/// <summary>
		/// See <see cref="DataReader.GetRasterInfo(string)"/>
		/// </summary>
		public RasterInfo GetRasterInfo(string name)
		{
			return this.GetRasterInfo(this.GetOrdinal(name));
		}

		/// <summary>
		/// See <see cref="DataReader.GetGridInfo(string)"/>
		/// </summary>
		public GridInfo GetGridInfo(string name)
		{
			return this.GetGridInfo(this.GetOrdinal(name));
		}

		/// <summary>
		/// See <see cref="DataReader.GetWmsClient(string)"/>
		/// </summary>
		public WmsClient GetWmsClient(string name)
		{
			return this.GetWmsClient(this.GetOrdinal(name));
		}

		/// <summary>
		/// See <see cref="DataReader.GetGuid(string)"/>
		/// </summary>
		public Guid GetGuid(string name)
		{
			return this.GetGuid(this.GetOrdinal(name));
		}

		/// <summary>
		/// See <see cref="DataReader.GetInt16(string)"/>
		/// </summary>
		public short GetInt16(string name)
		{
			return this.GetInt16(this.GetOrdinal(name));
		}

		/// <summary>
		/// See <see cref="DataReader.GetInt32(string)"/>
		/// </summary>
		public int GetInt32(string name)
		{
			return this.GetInt32(this.GetOrdinal(name));
		}

		/// <summary>
		/// See <see cref="DataReader.GetInt64(string)"/>
		/// </summary>
		public long GetInt64(string name)
		{
			return this.GetInt64(this.GetOrdinal(name));
		}

		/// <summary>
		/// See <see cref="DataReader.GetKey(string)"/>
		/// </summary>
		public Key GetKey(string name)
		{
			return this.GetKey(this.GetOrdinal(name));
		}

		/// <summary>
		/// See <see cref="DataReader.GetString(string)"/>
		/// </summary>
		public string GetString(string name)
		{
			return this.GetString(this.GetOrdinal(name));
		}

		/// <summary>
		/// See <see cref="DataReader.GetValue(string)"/>
		/// </summary>
		public object GetValue(string name)
		{
			return this.GetValue(this.GetOrdinal(name));
		}

		/// <summary>
		/// See <see cref="DataReader.IsDBNull(string)"/>
		/// </summary>
		public bool IsDBNull(string name)
		{
			return this.IsDBNull(this.GetOrdinal(name));
		}

		/// <summary>
		/// See <see cref="DataReader.GetDataTypeName"/>
		/// </summary>
		public string GetDataTypeName(int i)
		{
			// Needs only an open reader, not a current row, because it reads column metadata from
			// the accessor rather than row values.
			this.CheckIsOpen();
			this.CheckValidIndex(i);
			mMIColumnInfo info = new mMIColumnInfo();
			m_DataAccessor.GetColumnInfo((uint)i, info);
			// This mapping must stay in step with GetFieldType and with the ProviderType column of
			// GetSchemaTable; engine types not listed fall back to System.Object.
			switch (info.tAlltypeType)
			{
				case (ALLTYPE_TYPE.MI_TYPE_BINARY):
					return "System.Byte[]";
				case (ALLTYPE_TYPE.MI_TYPE_LOGICAL):
					return "System.Boolean";
				case (ALLTYPE_TYPE.MI_TYPE_DATE):
					return "TeltaTro.Data.Date";
				case (ALLTYPE_TYPE.MI_TYPE_DATETIME):
					return "System.DateTime";
				case (ALLTYPE_TYPE.MI_TYPE_TIME):
					return "TeltaTro.Data.Time";
				// Decimal columns are exposed as double, which matches the type GetDouble returns.
				case (ALLTYPE_TYPE.MI_TYPE_DECIMAL):
					return "System.Double";
				case (ALLTYPE_TYPE.MI_TYPE_FLOAT):
					return "System.Double";
				case (ALLTYPE_TYPE.MI_TYPE_SMALLINT):
					return "System.Int16";
				case (ALLTYPE_TYPE.MI_TYPE_INT):
					return "System.Int32";
				case (ALLTYPE_TYPE.MI_TYPE_BIGINT):
					return "System.Int64";
				case (ALLTYPE_TYPE.MI_TYPE_ALPHA):
				case (ALLTYPE_TYPE.MI_TYPE_LONGALPHA):
					return "System.String";
				case (ALLTYPE_TYPE.MI_TYPE_OBJECT):
					return "TeltaTro.Geometry.FeatureGeometry";
				case (ALLTYPE_TYPE.MI_TYPE_ROWID):
					return "TeltaTro.Data.Key";
				case (ALLTYPE_TYPE.MI_TYPE_STYLE):
					return "TeltaTro.Styles.Style";
				case (ALLTYPE_TYPE.MI_TYPE_RASTERSTYLE):
					return "TeltaTro.Raster.RasterInfo";
				case (ALLTYPE_TYPE.MI_TYPE_GRIDSTYLE):
					return "TeltaTro.Raster.GridInfo";
				case (ALLTYPE_TYPE.MI_TYPE_WMS):
					return "TeltaTro.Wms.WmsClient";
				default:
					return "System.Object";
			}//switch
		}

		/// <summary>
		/// Returns the data type of the specified column.
		/// </summary>
		public Type GetFieldType(int i)
		{
			// Uses the same type table as GetDataTypeName but returns Type objects; library type
			// names are resolved with Type.GetType from their names.
			this.CheckIsOpen();
			this.CheckValidIndex(i);
			mMIColumnInfo info = new mMIColumnInfo();
			m_DataAccessor.GetColumnInfo((uint)i, info);
			switch(info.tAlltypeType)
			{
				case (ALLTYPE_TYPE.MI_TYPE_BINARY):
					return Type.GetType("System.Byte[]");
				case (ALLTYPE_TYPE.MI_TYPE_LOGICAL):
					return Type.GetType("System.Boolean");
				case (ALLTYPE_TYPE.MI_TYPE_DATE):
					return Type.GetType("TeltaTro.Data.Date");
				case (ALLTYPE_TYPE.MI_TYPE_DATETIME):
					return Type.GetType("System.DateTime");
				case (ALLTYPE_TYPE.MI_TYPE_TIME):
					return Type.GetType("TeltaTro.Data.Time");
				case (ALLTYPE_TYPE.MI_TYPE_DECIMAL):
					return Type.GetType("System.Double");
				case (ALLTYPE_TYPE.MI_TYPE_FLOAT):
					return Type.GetType("System.Double");
				case (ALLTYPE_TYPE.MI_TYPE_SMALLINT):
					return Type.GetType("System.Int16");
				case (ALLTYPE_TYPE.MI_TYPE_INT):
					return Type.GetType("System.Int32");
				case (ALLTYPE_TYPE.MI_TYPE_BIGINT):
					return Type.GetType("System.Int64");
				case (ALLTYPE_TYPE.MI_TYPE_ALPHA):
				case (ALLTYPE_TYPE.MI_TYPE_LONGALPHA):
					return Type.GetType("System.String");
				case (ALLTYPE_TYPE.MI_TYPE_OBJECT):
					return Type.GetType("TeltaTro.Geometry.FeatureGeometry");
				case (ALLTYPE_TYPE.MI_TYPE_ROWID):
					return Type.GetType("TeltaTro.Data.Key");
				case (ALLTYPE_TYPE.MI_TYPE_STYLE):
					return Type.GetType("TeltaTro.Styles.Style");
				case (ALLTYPE_TYPE.MI_TYPE_RASTERSTYLE):
					return Type.GetType("TeltaTro.Raster.RasterInfo");
				case (ALLTYPE_TYPE.MI_TYPE_GRIDSTYLE):
					return Type.GetType("TeltaTro.Raster.GridInfo");
				case (ALLTYPE_TYPE.MI_TYPE_WMS):
					return Type.GetType("TeltaTro.Wms.WmsClient");
				default:
					return Type.GetType("System.Object");
			}//switch
		}

		/// <summary>
		/// See <see cref="DataReader.GetName(int)"/>
		/// </summary>
		public string GetName(int i)
		{
			// Returns the name as the engine reports it, with no case folding.
			this.CheckIsOpen();
			this.CheckValidIndex(i);
			mMIColumnInfo info = new mMIColumnInfo();
			m_DataAccessor.GetColumnInfo((uint)i, info);
			return info.chName;
		}

		/// <summary>
		/// See <see cref="DataReader.GetOrdinal(string)"/>
		/// </summary>
		public int GetOrdinal(string name)
		{
			// The search runs over the value vector's count and reuses one metadata object for
			// every column it checks.
			this.CheckIsOpen();
			// The first pass needs an exact, case-sensitive match in the current culture; the
			// second pass accepts any case. With columns "Name" at 0 and "NAME" at 1, "NAME"
			// returns 1 from the first pass, while "name" returns 0 from the second.
			mMIColumnInfo info = new mMIColumnInfo();
			for(int i=0; i < m_AllTypeValues.Count; i++)
			{
				m_DataAccessor.GetColumnInfo((uint)i, info);
				if(String.Compare(info.chName, name, false, System.Threading.Thread.CurrentThread.CurrentCulture) == 0)
					return i;
			}

			// if no exact match return column that matches case-insensitively (see bug #3234)
			for(int i=0; i < m_AllTypeValues.Count; i++)
			{
				m_DataAccessor.GetColumnInfo((uint)i, info);
				if(String.Compare(info.chName, name, true, System.Threading.Thread.CurrentThread.CurrentCulture) == 0)
					return i;
			}

            // Reached only when neither pass matched any column.
            throw new System.MissingFieldException(Session.Current.Resources.GetString("TeltaTro.Data.MissingFieldException", new object[]{name}));
		}

		/// <summary>
		/// See <see cref="DataReader.FieldCount"/>
		/// </summary>
		public int FieldCount
		{
			get
			{
				// Read from the accessor each time rather than cached.
				this.CheckIsOpen();
				return m_DataAccessor.GetColumnCount();
			}
		}

		/// <summary>
		/// Specify whether this instance DataReader uses transient results
		/// </summary>
		public bool UsesTransients
		{
			// Needs no open check, so it can be read after the reader is closed.
			get{ return m_geometryTransient; }
		}

		/// <summary>
		/// See <see cref="DataReader.this[string]"/>
		/// </summary>
		public object this[string name]
		{
			get
			{
				// Both indexers go through GetValue, so null values appear as DBNull.Value and
				// transient geometry is recycled as it is there.
				return GetValue(GetOrdinal(name));
			}
		}

		/// <summary>
		///  See <see cref="DataReader.this[int]"/>
		/// </summary>
		public object this[int i]
		{
			get
			{
				return GetValue(i);
			}
		}

		/// <summary>
		/// See <see cref="DataReader.Close"/>
		/// </summary>
		public void Close()
		{
			// Close and Dispose are the same operation, and repeated calls are harmless because of
			// the open flag.
			Dispose();
		}

		/// <summary>
		/// See <see cref="DataReader.GetSchemaTable"/>
		/// </summary>
		public DataTable GetSchemaTable()
		{
			// The cached table is returned as the same instance, so changes a caller makes to it
			// are seen by later callers.
			this.CheckIsOpen();
			if(m_SchemaTable != null) return m_SchemaTable;
			DataTable schema = new DataTable();
			schema.Columns.Add("ColumnName", typeof(string)).MaxLength = 32;		// ColunmName
			schema.Columns.Add("ColumnOrdinal", typeof(int));						// ColumnOrdinal: 1-based index
			schema.Columns.Add("ColumnSize", typeof(int));							// ColumnSize
			schema.Columns.Add("NumericPrecision", typeof(int));					// NumericPrecision
			schema.Columns.Add("NumericScale", typeof(int));						// NumericScale
			schema.Columns.Add("DataType", typeof(object));							// DataType
			schema.Columns.Add("ProviderType", typeof(string));						// ProviderType
			schema.Columns.Add("IsLong", typeof(bool));								// IsLong
			schema.Columns.Add("AllowDBNull", typeof(bool));						// Indicates whether the column is nullable or not.
			schema.Columns.Add("IsReadOnly", typeof(bool));							// IsReadOnly
			schema.Columns.Add("IsRowVersion", typeof(bool));						// IsRowVersion
			schema.Columns.Add("IsUnique", typeof(bool));							// IsUnique
			schema.Columns.Add("IsKeyColumn", typeof(bool));						// IsKeyColumn
			schema.Columns.Add("IsAutoIncrement", typeof(bool));					// IsAutoIncrement
			schema.Columns.Add("BaseSchemaName", typeof(string)).MaxLength = 32;	// BaseSchemaName
			schema.Columns.Add("BaseCatalogName", typeof(string)).MaxLength = 32;	// BaseCatalogName
			schema.Columns.Add("BaseTableName", typeof(string)).MaxLength = 32;		// BaseTableName
			schema.Columns.Add("BaseColumnName", typeof(string)).MaxLength = 32;	// BaseColumnName
			schema.Columns.Add("IsTemporary", typeof(bool));						// is teltatro temporary

			mMIColumnInfo info = new mMIColumnInfo();
			for(int i=0; i < m_AllTypeValues.Count; i++)
			{
				m_DataAccessor.GetColumnInfo((uint)i, info);
				DataRow row = schema.NewRow();
				row["ColumnName"] = info.chName;
				row["ColumnOrdinal"]   = i+1;
				row["ColumnSize"]      = DBNull.Value;
				row["NumericPrecision"]= DBNull.Value;
				row["NumericScale"]    = DBNull.Value;
				row["IsReadOnly"]      = info.bReadOnly;
				row["IsLong"]          = false;
				row["IsRowVersion"]    = false;
				row["IsUnique"]        = false;
				row["IsKeyColumn"]     = false;
				row["IsAutoIncrement"] = false;
				row["AllowDBNull"]     = info.bNullable;
				row["BaseSchemaName"]  = DBNull.Value;
				row["BaseCatalogName"] = DBNull.Value;
				row["BaseTableName"]   = DBNull.Value;
				row["BaseColumnName"]  = DBNull.Value;

				// Column kinds not named here leave IsTemporary unset, which reads as DBNull in
				// the row.
				switch(info.eColumnType)
				{
					case EmMIColumnType.eMIColumnTypeNormal:
						row["IsTemporary"] = false;
						break;
					case EmMIColumnType.eMIColumnTypeTempTableID:
					case EmMIColumnType.eMIColumnTypeTempTable:
					case EmMIColumnType.eMIColumnTypeResult:
						row["IsTemporary"] = true;
						break;
				}

				// Engine-specific types get System.Object as DataType while ProviderType carries
				// the real library type; only plain .NET types get the same type in both.
				switch(info.tAlltypeType)
				{
					case (ALLTYPE_TYPE.MI_TYPE_BINARY):
						row["ColumnSize"]    = info.tColumnWidth;
						row["DataType"]      = Type.GetType("System.Byte[]");
						row["ProviderType"]  = Type.GetType("System.Byte[]");
						break;
					case (ALLTYPE_TYPE.MI_TYPE_LOGICAL):
						row["DataType"]      = Type.GetType("System.Boolean");
						row["ProviderType"]  = Type.GetType("System.Boolean");
						break;
					// Date and time columns map to library types, so DataType stays System.Object
					// here, unlike DateTime, which maps directly.
					case (ALLTYPE_TYPE.MI_TYPE_DATE):
						row["DataType"]      = Type.GetType("System.Object");
						row["ProviderType"]  = Type.GetType("TeltaTro.Data.Date");
						break;
					case (ALLTYPE_TYPE.MI_TYPE_DATETIME):
						row["DataType"]      = Type.GetType("System.DateTime");
						row["ProviderType"]  = Type.GetType("System.DateTime");
						break;
					case (ALLTYPE_TYPE.MI_TYPE_TIME):
						row["DataType"]      = Type.GetType("System.Object");
						row["ProviderType"]  = Type.GetType("TeltaTro.Data.Time");
						break;
					case (ALLTYPE_TYPE.MI_TYPE_DECIMAL):
						row["NumericPrecision"] = info.tColumnWidth;
						row["NumericScale"]     = info.tColumnDecimal;
						row["DataType"]      = Type.GetType("System.Double");
						row["ProviderType"]  = Type.GetType("System.Double");
						break;
					case (ALLTYPE_TYPE.MI_TYPE_FLOAT):
						row["NumericPrecision"] = info.tColumnWidth;
						row["NumericScale"]     = 0;
						row["DataType"]      = Type.GetType("System.Double");
						row["ProviderType"]  = Type.GetType("System.Double");
						break;
					case (ALLTYPE_TYPE.MI_TYPE_SMALLINT):
						row["NumericPrecision"] = info.tColumnWidth;
						row["NumericScale"]     = 0;
						row["DataType"]      = Type.GetType("System.Int16");
						row["ProviderType"]  = Type.GetType("System.Int16");
						break;
					case (ALLTYPE_TYPE.MI_TYPE_INT):
						row["NumericPrecision"] = info.tColumnWidth;
						row["NumericScale"]     = 0;
						row["DataType"]      = Type.GetType("System.Int32");
						row["ProviderType"]  = Type.GetType("System.Int32");
						break;
					case (ALLTYPE_TYPE.MI_TYPE_BIGINT):
						row["NumericPrecision"] = info.tColumnWidth;
						row["NumericScale"]     = 0;
						row["DataType"]      = Type.GetType("System.Int64");
						row["ProviderType"]  = Type.GetType("System.Int64");
						break;
					case (ALLTYPE_TYPE.MI_TYPE_ALPHA):
					case (ALLTYPE_TYPE.MI_TYPE_LONGALPHA):
						row["ColumnSize"]    = info.tColumnWidth;
						row["DataType"]      = Type.GetType("System.String");
						row["ProviderType"]  = Type.GetType("System.String");
						break;
					case (ALLTYPE_TYPE.MI_TYPE_OBJECT):
						row["DataType"]      = Type.GetType("System.Object");
						row["ProviderType"]  = Type.GetType("TeltaTro.Geometry.FeatureGeometry");
						break;
					// The row key column is the only one marked unique and row-versioned.
					case (ALLTYPE_TYPE.MI_TYPE_ROWID):
						row["DataType"]      = Type.GetType("System.Object");
						row["ProviderType"]  = Type.GetType("TeltaTro.Data.Key");
						row["IsRowVersion"]   = true;
						row["IsUnique"]   = true;
						break;
					case (ALLTYPE_TYPE.MI_TYPE_STYLE):
						row["DataType"]      = Type.GetType("System.Object");
						row["ProviderType"]  = Type.GetType("TeltaTro.Styles.Style");
						break;
					case (ALLTYPE_TYPE.MI_TYPE_RASTERSTYLE):
						row["DataType"]      = Type.GetType("System.Object");
						row["ProviderType"]  = Type.GetType("TeltaTro.Raster.RasterInfo");
						break;
					case (ALLTYPE_TYPE.MI_TYPE_GRIDSTYLE):
						row["DataType"]      = Type.GetType("System.Object");
						row["ProviderType"]  = Type.GetType("TeltaTro.Raster.GridInfo");
						break;
					case (ALLTYPE_TYPE.MI_TYPE_WMS):
						row["DataType"]      = Type.GetType("System.Object");
						row["ProviderType"]  = Type.GetType("TeltaTro.Wms.WmsClient");
						break;
					// These engine types leave DataType and ProviderType unset, so their schema
					// rows carry DBNull in both.
					case (ALLTYPE_TYPE.MI_TYPE_NULL):
					case (ALLTYPE_TYPE.MI_TYPE_ANY):
					case (ALLTYPE_TYPE.MI_TYPE_CURSORTYPE):
					case (ALLTYPE_TYPE.MI_TYPE_DECIMALPERCENT):
					case (ALLTYPE_TYPE.MI_TYPE_FLOATPERCENT):
					case (ALLTYPE_TYPE.MI_TYPE_FLOATANGLE):
					case (ALLTYPE_TYPE.MI_TYPE_UNDEF):
					case (ALLTYPE_TYPE.MI_TYPE_MONTHTYPE):
						break;
				}//switch
				schema.Rows.Add(row);
			}

			// Cached only after every row has been added, so a failure partway leaves no partial
			// schema cached.
			m_SchemaTable =  schema;
			return schema;
		}
		#endregion

        /// <summary>
        /// Accessor to the collection of columns
        /// </summary>
		public Columns Columns
		{
			get
			{
				// Built on first access and reused, so the list reflects the columns as they were
				// then.
				this.CheckIsOpen();
				if(m_columns != null) return m_columns;
				Columns columns = new Columns();
				for(int i=0; i < m_AllTypeValues.Count; i++)
				{
					mMIColumnInfo info = new mMIColumnInfo();
					Column column = null;
					m_DataAccessor.GetColumnInfo((uint)i, info);
					// Geometry columns get the specialised column class; every other type uses the
					// plain one.
					switch(info.tAlltypeType)
					{
						case (ALLTYPE_TYPE.MI_TYPE_OBJECT):
							column = new GeometryColumn(info);
							break;
						default:
							column = new Column(info);
							break;
					}
					columns.Add(column);
				}//for
				m_columns = columns;
				return m_columns;
			}//get
		}

		#region IDataRecord Members

		/// <summary>
		/// See <see cref="DataReader.NextResult"/>
		/// </summary>
		public bool NextResult()
		{
			// The reader holds exactly one result set. This always returns false and leaves the
			// reader off any row, so value getters fail until the next successful Read.
			this.CheckIsOpen();
			m_bIsCurrentRecord = false;
			return false;
		}

		/// <summary>
		/// See <see cref="DataReader.Read"/>
		/// </summary>
		public virtual bool Read()
		{
			this.CheckIsOpen();
			// A row counts only when the fetch succeeds and the cursor is not past the end; at the
			// end the flag is false and getters refuse to run.
			m_bIsCurrentRecord = m_SequentialCursor.FetchNext() && !m_SequentialCursor.EndOfData();
			// Engine errors are reported through a shared error state rather than the return
			// value, so it is checked after every fetch and turned into an MIException.
			if( CoreEngineException.HaveErrors() )
                throw new MIException(CoreEngineException.ConcatIxbemexMessage( Session.Current.Resources.GetString("TeltaTro.Data.DataReader", new object[] { "Read" })));
			// Transient geometry from the previous row is disposed after the fetch, so objects
			// from GetValue or GetFeatureGeometry must not be used once Read has been called
			// again.
			if ( m_geometryTransient && m_TransColumns != null )
			{
				int length = m_TransColumns.Length;
				for ( int i = 0; i < length; i++ )
					m_TransColumns[i].Dispose();
			}
			return m_bIsCurrentRecord;
		}

		private bool InternalRewind()
		{
			this.CheckIsOpen();
			// Clears the current row before rewinding, so a Read is needed before any value can be
			// read again. Engine errors are checked the same way as in Read.
			m_bIsCurrentRecord = false;
			bool result = false;
			result = m_SequentialCursor.Rewind();
			if( CoreEngineException.HaveErrors() )
                throw new MIException(CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.DataReader", new object[] { "Rewind" })));
			return result;
		}
		/// <summary>
		/// See <see cref="DataReader.Depth"/>
		/// </summary>
		public int Depth
		{
			get
			{
				// Nesting is not supported, so depth is always zero for an open reader.
				this.CheckIsOpen();
				return 0;
			}
		}

		/// <summary>
		/// See <see cref="DataReader.IsClosed"/>
		/// </summary>
		public bool IsClosed
		{
			get{ return !m_bIsOpen; }
		}

		/// <summary>
		/// See <see cref="DataReader.RecordsAffected"/>
		/// </summary>
		public int RecordsAffected
		{
			get
			{
				// Returns -1 in every state, which is the IDataReader value for a query that
				// changes no rows.
				return -1;
			}
		}

		#endregion

		#region IFeatureEnumerator Members
		/// <summary>
		/// See <see cref="DataReader.MoveNext"/>
		/// </summary>
		public bool MoveNext()
		{
			// Running past the last row closes the reader, and with it the connection if this
			// reader owns it, so a finished foreach releases resources without an explicit Close.
			bool bMoreData = this.Read();
			if(!bMoreData) Close();
			return bMoreData;
		}

		/// <summary>
		/// Not implemented, throws NotSupportedException
		/// </summary>
		public void Reset()
		{
			// Part of IEnumerator; forward-only enumeration cannot go back to the start.
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Returns the current row's key from the accessor, or null when the accessor gives no
		/// serialized key, for example on results without row keys.
		/// </summary>
		internal Key GetKey()
		{
            Key k = null;
			String s = m_DataAccessor.GetSerializedKey();
			if(s != null)
                k = new Key(s);
			return k;		
		}
		
		/// <summary>
		/// Gets the feature enumerated by the feature enumerator
		/// </summary>
		public Feature Current
		{
			get
			{
				// The lookup is tried only once, even when it returns null or throws, so later
				// Features keep the same table reference.
				if(!m_featureTableSet)
				{
                    m_featureTable = null;
                    try
                    {
                        m_featureTable = this.PrimaryTable;
                    }
                    catch
                    {
                    }
					m_featureTableSet = true;
				}
				
				// In transient mode one Feature is refilled for each row, so a reference kept from
				// an earlier Current shows the latest row.
				if ( m_geometryTransient )
				{
					if ( m_TransFeature == null )
						m_TransFeature = new Feature( m_featureTable, this.GetKey(), this );
					else
						m_TransFeature.ReplaceTransientFeature( m_featureTable, this.GetKey(), this );
					return m_TransFeature;
				}
				// Outside transient mode every call builds a new Feature, even on the same row.
				return new Feature(m_featureTable, this.GetKey(), this);
			}
		}

		/// <summary>
		/// The non-generic enumerator returns the same Feature as the typed Current, including the
		/// reused transient one.
		/// </summary>
		object System.Collections.IEnumerator.Current
		{
			get
			{
				return this.Current;
			}
		}
		#endregion

	}
}
