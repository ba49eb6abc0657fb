using System;
using System.Runtime;
using TeltaTro.Engine;
using AllTypeW = TeltaTro.AllTypeWrapper;
using Ci = TeltaTro.DataAccessWrapper.mMIColumnInfo;
using CsysW = TeltaTro.CoordSysWrapper;
using Features = TeltaTro.Geometry;
using Styles = TeltaTro.Styles;

namespace TeltaTro.Data
{
	/// <summary>
	/// An object that represents a table column.
	/// </summary>
	/// <remarks>Column objects are created with the <see cref="ColumnFactory"/>.</remarks>
	/// <example>Creates a CHAR column, "CustomerName," 150 bytes wide, adds it to the <see cref="Columns"/> of some table.
	///<code>
	///Column nameColumn = ColumnFactory.CreateStringColumn("CustomerName", 150);
	///table.Columns.Add(nameColumn);
	///</code>
	/// </example>

	public class Column : MarshalByRefObject, IColumn, ICloneable
	{
		
		#region Member Variables
		/// <summary>
		/// Set by Columns when the column is added. While it is set, the column cannot join another
		/// collection or take a ColumnExpression.
		/// </summary>
		internal TableInfo m_TableInfo; 
		/// <summary>
		/// The backing record that every property reads and writes.
		/// </summary>
		internal Ci m_ci;
		internal Features.CoordSys m_CSys; 
		internal Styles.Style m_DefaultStyle; 
		internal SourceRows m_SourceRows; // when we get column from Table.Columns
		internal TemporaryColumnInfo m_tempColumnInfo;
		#endregion

		internal Ci ColInfo
		{
			get { return m_ci; }
		}
		
		internal TableInfo TableInfo
		{
			get { return m_TableInfo; }
			set { m_TableInfo = value; }
		}

		internal TemporaryColumnInfo TempColumnInfo
		{
			get { return m_tempColumnInfo; }
			set { m_tempColumnInfo = value; }
		}

		/// <summary>
		/// Copies field by field into this column's own record, so later edits leave the source
		/// unchanged. The coordinate system is wrapped in a new CoordSys.
		/// </summary>
		internal void Init(Ci ci)
		{
			if(ci == null)
				throw(new ArgumentNullException("ci"));
			m_ci.bIsIndexed = ci.bIsIndexed;
			m_ci.bNullable = ci.bNullable;
			m_ci.bReadOnly = ci.bReadOnly;
			m_ci.chIndexName = ci.chIndexName;
			m_ci.chName = ci.chName;
			m_ci.strColumnSpecification = ci.strColumnSpecification;
			m_ci.tAlltypeType = ci.tAlltypeType;
			m_ci.tColumnDecimal = ci.tColumnDecimal;
			m_ci.tColumnWidth = ci.tColumnWidth;
			m_ci.tOrdinal = ci.tOrdinal;
			m_ci.eColumnType = ci.eColumnType;
			m_ci.pmCSYS = ci.pmCSYS;
			if(ci.pmCSYS != null)
				m_CSys = new Features.CoordSys(ci.pmCSYS);
			m_ci.strExpression = ci.strExpression;
		}

		/// <summary>
		/// Resets to a fresh record with no owner. Every constructor calls this before setting
		/// properties.
		/// </summary>
		internal void Initialize()
		{
			m_TableInfo = null;
			m_CSys = null;
			m_DefaultStyle = null;
			m_ci = new Ci();
			m_SourceRows = null;
			
		}
		/// <summary>
		/// Uses the same rule as Columns: a column whose TableInfo has a Table is read-only.
		/// </summary>
		internal void CheckAllowSetOperation()
		{
			if(m_TableInfo != null && m_TableInfo.Table != null)
				throw new TableInfoException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfoReadOnly"), m_TableInfo);
		}

		/// <summary>
		/// Uses the given record itself rather than a copy.
		/// </summary>
		internal Column(Ci ci)
		{
			Initialize();
			m_ci = ci;
		}
		#region Ctors
		/// <summary>
		/// Creates a column for this collection.
		/// </summary>
		public Column() 
		{
			Initialize();
		}

		/// <summary>
		/// Creates a column for this collection.
		/// </summary>
		public Column(String columnAlias, MIDbType dataType)
		{
			// Properties are set while the column has no TableInfo, so their checks pass.
			Initialize();
			this.Alias = columnAlias;
			this.DataType = dataType;
		}

		/// <summary>
		/// Creates a column for this collection.
		/// </summary>
		public Column(String columnAlias, MIDbType dataType, Int32 width, Int32 decimals)
		{
			Initialize();
			this.Alias = columnAlias;
			this.DataType = dataType;
			this.Width = width;
			this.Decimals = decimals;
		}

		/// <summary>
		/// Creates a column of the given width (no decimals).
		/// </summary>
		public Column(String columnAlias, MIDbType dataType, Int32 columnWidth)
			: this(columnAlias, dataType, columnWidth, 0)
		{
		}


		/// <summary>
		/// Creates a column for this collection.
		/// </summary>
		public Column(String columnAlias, MIDbType dataType, String columnExpression)
		{
			Initialize();
			this.Alias = columnAlias;
			this.DataType = dataType;
			this.ColumnExpression = columnExpression;
		}

		/// <summary>
		/// Creates a column for this collection.
		/// </summary>
		public Column(String columnAlias, String columnExpression)
		{
			Initialize();
			this.Alias = columnAlias;
			this.ColumnExpression = columnExpression;
		}

		/// <summary>
		/// Creates a column for this collection.
		/// </summary>
		public Column(String columnAlias, MIDbType dataType, Int32 width, Int32 decimals, String columnExpression)
		{
			Initialize();
			this.Alias = columnAlias;
			this.DataType = dataType;
			this.Width = width;
			this.Decimals = decimals;
			this.ColumnExpression = columnExpression;
		}

		
		/// <summary>
		/// Clones the data of the source column, except the source columns is a GeometryColumn.
		/// </summary>
		public Column(Column sourceColumn)
		{
			if(sourceColumn == null)
				throw new ArgumentNullException("sourceColumn");
			// Geometry columns must be copied through GeometryColumn so their coordinate system is
			// kept.
			if(sourceColumn is GeometryColumn)
				throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.CopySpatialColumn"));
			Initialize();
			Init(sourceColumn.ColInfo);
			// The join information is shared with the source, not copied. TableInfo and SourceRows
			// are not carried over, so the copy can be added to a collection.
			m_tempColumnInfo = sourceColumn.TempColumnInfo;
		}
		#endregion
		#region Operations
		/// <summary>
		/// Creates a copy of this column.
		/// </summary>
		public Column Clone()
		{
			// Dispatches on the runtime type, so cloning a GeometryColumn yields a GeometryColumn.
			if(this is GeometryColumn)
				return new GeometryColumn(this as GeometryColumn);
			else
				return new Column(this);
		}

		object System.ICloneable.Clone()
		{
			return this.Clone();
		}

		#endregion

		#region Properties
		
		/// <summary>
		/// Gets or sets the type of this column.
		/// </summary>
		public ColumnType ColumnType
		{
			get { return (ColumnType)m_ci.eColumnType; }
			set 
			{
				         
				CheckAllowSetOperation();
				m_ci.eColumnType = (TeltaTro.DataAccessWrapper.EmMIColumnType)value; 
			}
		}
		/// <summary>
		/// Returns the alias of this column.
		/// </summary>
		public override string ToString()
		{
			return Alias;
		}

		/// <summary>
		/// Gets or sets the alias of this column.
		/// </summary>
		public string Alias
		{ 
			get { return m_ci.chName; }
			set
			{
				CheckAllowSetOperation();
				m_ci.chName = value;
			}
		}

		#region DataType
		/// <summary>
		/// CHAR and SCHAR both read as String, and setting String writes CHAR. So a SCHAR column
		/// becomes CHAR if its type is assigned back.
		/// </summary>
		internal static MIDbType AllTypeTypeToMIDbType(AllTypeW.ALLTYPE_TYPE tAlltypeType)
		{
			switch(tAlltypeType)
			{
				case AllTypeW.ALLTYPE_TYPE.ALLTYPE_BINARY:
					return MIDbType.Binary;
				case AllTypeW.ALLTYPE_TYPE.ALLTYPE_BOOLEAN:
					return MIDbType.Boolean;
				case AllTypeW.ALLTYPE_TYPE.ALLTYPE_DATE:
					return MIDbType.Date;
				case AllTypeW.ALLTYPE_TYPE.ALLTYPE_DATETIME:
					return MIDbType.DateTime;	
				case AllTypeW.ALLTYPE_TYPE.ALLTYPE_TIME:
					return MIDbType.Time;
				case AllTypeW.ALLTYPE_TYPE.ALLTYPE_DFLOAT:
					return MIDbType.dBaseDecimal;
				case AllTypeW.ALLTYPE_TYPE.ALLTYPE_FLOAT:
					return MIDbType.Double;
				case AllTypeW.ALLTYPE_TYPE.ALLTYPE_INTEGER16:
					return MIDbType.SmallInt;
				case AllTypeW.ALLTYPE_TYPE.ALLTYPE_INTEGER64:
					return MIDbType.Int64;
				case AllTypeW.ALLTYPE_TYPE.ALLTYPE_INTEGER:
					return MIDbType.Int;
				case AllTypeW.ALLTYPE_TYPE.ALLTYPE_CHAR:
				case AllTypeW.ALLTYPE_TYPE.ALLTYPE_SCHAR:
					return MIDbType.String;
				case AllTypeW.ALLTYPE_TYPE.ALLTYPE_OBJECT:
					return MIDbType.FeatureGeometry;
				case AllTypeW.ALLTYPE_TYPE.ALLTYPE_ROWID:
					return MIDbType.Key;
				
				case AllTypeW.ALLTYPE_TYPE.ALLTYPE_STYLE:
					return MIDbType.Style;
				case AllTypeW.ALLTYPE_TYPE.ALLTYPE_RASTER:
					return MIDbType.Raster;
				case AllTypeW.ALLTYPE_TYPE.ALLTYPE_GRID:
					return MIDbType.Grid;
				case AllTypeW.ALLTYPE_TYPE.ALLTYPE_WMS:
					return MIDbType.Wms;
			}
			// Any unmapped native type makes the DataType getter throw.
			throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Data.AllTypeNotSupported", tAlltypeType.ToString()));
		}
		
		/// <summary>
		/// Gets or sets the <see cref="MIDbType"/> of this column.
		/// </summary>
		/// <exception cref="ArgumentException">When the <see cref="MIDbType"/> is <see cref="MIDbType.FeatureGeometry"/> and this column is not a <see cref="GeometryColumn"/>.</exception>
		/// <exception cref="NotSupportedException">When the <see cref="MIDbType"/> is <see cref="MIDbType.Key"/>.</exception>
		/// <exception cref="NotSupportedException">When the <see cref="MIDbType"/> is not supported by the TAB API.</exception>
		public MIDbType DataType
		{
			get { return AllTypeTypeToMIDbType(m_ci.tAlltypeType); }
			set 
			{ 
				CheckAllowSetOperation();
				// FeatureGeometry is allowed only on GeometryColumn, and GeometryColumn allows no
				// other type.
				if(value == MIDbType.FeatureGeometry)
				{
					if(!(this is GeometryColumn))
						throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.ColumnNotGeometry"));
				}
				else
				{
					if(this is GeometryColumn)
						throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Data.ColumnTypeMustBeGeometry"));
				}
				switch(value)
				{
					case MIDbType.Binary:
						m_ci.tAlltypeType = AllTypeW.ALLTYPE_TYPE.ALLTYPE_BINARY;
						break;
					case MIDbType.Int64:
						m_ci.tAlltypeType = AllTypeW.ALLTYPE_TYPE.ALLTYPE_INTEGER64;
						break;
					case MIDbType.Int:
						m_ci.tAlltypeType = AllTypeW.ALLTYPE_TYPE.ALLTYPE_INTEGER;
						break;
					case MIDbType.SmallInt:
						m_ci.tAlltypeType = AllTypeW.ALLTYPE_TYPE.ALLTYPE_INTEGER16;
						break;
					case MIDbType.Double:
						m_ci.tAlltypeType = AllTypeW.ALLTYPE_TYPE.ALLTYPE_FLOAT;
						break;
					case MIDbType.dBaseDecimal:
						m_ci.tAlltypeType = AllTypeW.ALLTYPE_TYPE.ALLTYPE_DFLOAT;
						break;
					case MIDbType.Boolean:
						m_ci.tAlltypeType = AllTypeW.ALLTYPE_TYPE.ALLTYPE_BOOLEAN;
						break;
					case MIDbType.String:
						m_ci.tAlltypeType = AllTypeW.ALLTYPE_TYPE.ALLTYPE_CHAR;
						break;
					case MIDbType.Date:
						m_ci.tAlltypeType = AllTypeW.ALLTYPE_TYPE.ALLTYPE_DATE;
						break;
					case MIDbType.DateTime: 
						m_ci.tAlltypeType = AllTypeW.ALLTYPE_TYPE.ALLTYPE_DATETIME;
						break;
					case MIDbType.Time: 
						m_ci.tAlltypeType = AllTypeW.ALLTYPE_TYPE.ALLTYPE_TIME;
						break;
					case MIDbType.FeatureGeometry: 
						m_ci.tAlltypeType = AllTypeW.ALLTYPE_TYPE.ALLTYPE_OBJECT;
						break;
					case MIDbType.Style: 
						m_ci.tAlltypeType = AllTypeW.ALLTYPE_TYPE.ALLTYPE_STYLE;
						break;
					case MIDbType.Raster: 
						m_ci.tAlltypeType = AllTypeW.ALLTYPE_TYPE.ALLTYPE_RASTER;
						break;
					case MIDbType.Grid: 
						m_ci.tAlltypeType = AllTypeW.ALLTYPE_TYPE.ALLTYPE_GRID;
						break;
					case MIDbType.Wms: 
						m_ci.tAlltypeType = AllTypeW.ALLTYPE_TYPE.ALLTYPE_WMS;
						break;
					// Key can be read from a native column but never assigned.
					case MIDbType.Key: 
						throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Data.KeyColumnCTOR"));
					default:
						throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Data.ColumnTypeNotSupportedCTOR", value.ToString()));
				}
			}
		}
		internal void SetAllTypeType(Ci ci)
		{
			m_ci.tAlltypeType = ci.tAlltypeType;

		}
		#endregion

		#region Attributes
		/// <summary>
		/// Gets or sets the column width of a string type.
		/// </summary>
		public Int32 Width
		{
			get { return m_ci.tColumnWidth; }
			set 
			{
				CheckAllowSetOperation();
				m_ci.tColumnWidth = value; 
			}
		}
		
		///<summary>
		/// Gets or sets the number of digits after the decimal place for a decimal column type.
		/// </summary>
		public Int32 Decimals
		{
			get { return m_ci.tColumnDecimal; }
			set 
			{
				CheckAllowSetOperation();
				m_ci.tColumnDecimal = value; 
			}
		}

		/// <summary>
		/// Gets or sets a value indicating if this column is read-only.
		/// </summary>
		public Boolean ReadOnly
		{
			get { return m_ci.bReadOnly; }
			set 
			{
				CheckAllowSetOperation();
				m_ci.bReadOnly = value;
			}
		}
		
		/// <summary>
		/// Gets or sets a value indicating whether this column can contain null values.
		/// </summary>
		public Boolean Nullable
		{
			get { return m_ci.bNullable; }
			set 
			{
				CheckAllowSetOperation();
				m_ci.bNullable = value; 
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this column has an index.
		/// </summary>
		/// <remarks>TAB writing only accepts catalogs with columns that are properly indexed on names. 
		/// The following types may not be indexed: <b>Binary</b>, <b>Object</b> and <b>Key</b>.</remarks>
		public Boolean Indexed
		{
			get { return m_ci.bIsIndexed; }
			set 
			{
				CheckAllowSetOperation();
				m_ci.bIsIndexed = value; 
			}
		}

		/// <summary>
		/// Gets the name of the index for this column.
		/// </summary>
		/// <remarks>If Indexed is false, IndexName is returns a null reference.</remarks>
		public string IndexName
		{
			// The stored name is hidden whenever the column is not indexed.
			get { return m_ci.bIsIndexed ? m_ci.chIndexName : null; }
		}
		/// <summary>
		/// Sets the name of the index for this column.
		/// </summary>
		internal void SetIndexName(string name)
		{
			m_ci.chIndexName = name;
		}

		/// <summary>
		/// Gets the index number of this column.
		/// </summary>
		[Obsolete("Columns may not accurately know their own ordinals. Use Columns.GetOrdinal.")]
		public long Ordinal
		{
			get { return m_ci.tOrdinal; }
		}
		/// <summary>
		/// Sets the index number of this column.
		/// </summary>
		internal void SetOrdinal(int Ord)
		{
			m_ci.tOrdinal = Ord;
		}

		/// <summary>
		/// Gets a value indicating if this column is a temporary column.
		/// </summary>
		public bool Temporary
		{
			// True for every column type other than Physical.
			get { return (ColumnType)m_ci.eColumnType != ColumnType.Physical; }
		}

		/// <summary>
		/// Gets or sets the definition of this temporary column.
		/// </summary>
		/// <remarks>May only be called on temporary columns, i.e. when <see cref="Temporary"/>
		/// is true.</remarks>		
		public String ColumnExpression
		{
			get { return m_ci.strExpression; }
			set 
			{
				CheckAllowSetOperation();
				// The expression can only be set before the column is added to a collection, even
				// before the table exists.
				if(m_TableInfo != null)
					throw new TableInfoException(Session.Current.Resources.GetString("TeltaTro.Data.ColumnExpression"), m_TableInfo);
				m_ci.strExpression = value; 
			}
		}
		#endregion
		#region Join Relationships

		/// <summary>
		/// Gets the source rows, relationships of this table and another, for this <see cref="Column"/>.
		/// </summary>
		public SourceRows SourceRows
		{
			get { return m_SourceRows; }
		}
		#endregion
		#endregion

		#region Overrides
		/// <summary>
		/// Retrieves the hash code for a column object.
		/// </summary>
		/// <returns>The hash value generated for the particular object.</returns>
		public override int GetHashCode()
		{
			// Width is mixed in only for String and dBaseDecimal, matching the width rule in
			// Equals.
			int hash = this.Alias.ToUpperInvariant().GetHashCode() ^ (this.ColumnExpression == null ? 0 : this.ColumnExpression.GetHashCode()) 
				^ this.ColumnType.GetHashCode() ^ this.DataType.GetHashCode();
       
			if(DataType==MIDbType.String || DataType==MIDbType.dBaseDecimal)
				hash ^= Width;
			return hash;
        
		}
		/// <summary>
		/// Determines whether the specified <see cref="object"/> is equal to the current <see cref="Column"/>.
		/// </summary>
		public override bool Equals(object obj)
		{
			Column c = obj as Column;
			if(c==null)
				return false;
			else
				return this.Equals(c);
		}


		internal virtual bool Equals(Column column)
		{
			if(column == null)
				return false;
			if(this == column)
				return true;
			// The alias comparison ignores case by uppercasing with the invariant culture.
			if(this.Alias.ToUpperInvariant()!=column.Alias.ToUpperInvariant()) // beware of prohibited characters in allcaps German and Turkish!
				return false;
			// Ordinal comparison, where two null expressions are equal.
			if(!System.String.Equals(this.ColumnExpression, column.ColumnExpression))
				return false;
			if(this.ColumnType != column.ColumnType)
				return false;
			if(this.DataType!=column.DataType)
				return false;
			// Width only matters for string and decimal columns. For other types it is ignored.
			if(DataType==MIDbType.String || DataType==MIDbType.dBaseDecimal)
				if(this.Width != column.Width)
					return false;
			return true;
		}

		#endregion
	}
}
