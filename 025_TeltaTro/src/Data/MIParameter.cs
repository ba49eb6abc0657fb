/*
 * Implements an ADO.NET data parameter whose type is kept in three forms that must agree: DbType,
 * MIDbType, and the native type code held by its MIInternalObjectHandler. Setting DbType or
 * MIDbType derives the other two forms and turns type inference off. Setting Value checks the
 * runtime type, loads matching internal objects into the handler and, while inference is still on,
 * derives MIDbType from the value. The order of calls therefore matters: a type set before Value
 * is kept, while a type set after Value replaces the inferred one. The data access layer reads the
 * prepared objects through ObjectHandler.
 */
namespace TeltaTro.Data
{
    using System;
    using System.Data;
    using TeltaTro.Engine;
    using TeltaTro.Geometry;
    using TeltaTro.Styles;
    using TeltaTro.Raster;
    using TeltaTro.Wms;
    using TeltaTro.DataAccessWrapper;

    public sealed class MIParameter : MarshalByRefObject, IDbDataParameter, IDataParameter, ICloneable
    {
        /// <summary>
        /// Created once in Initialize and reused; the Value setter calls Init on it before loading
        /// objects for most value kinds.
        /// </summary>
        private MIInternalObjectHandler m_ioh;                      // The internal object handler
        private object m_Value;                                     // value
        /// <summary>
        /// Stays true until DbType or MIDbType is assigned; after that, assigning Value no longer
        /// changes any type.
        /// </summary>
        private bool m_InferType;                                   // Infer the type of this parameter?
        private byte m_Precision;                                   // precision
        private byte m_Scale;                                       // scale
        private int m_Size;										    // size
        private DbType m_DbType;                                    // db type
        private MIDbType m_MIDbType;								// mi specific db type
        private ParameterDirection m_Direction;                     // in or out
        private string m_ParameterName;                             // parameter name
        private string m_SourceColumn;                              // source column
        private DataRowVersion m_SourceVersion;                     // source version;
		/// <summary>
		/// Initialize does not set this field, so it stays false unless IsNullable is assigned.
		/// </summary>
		private bool  m_isNullable;									// is the column nullable?

        /// <summary>
        /// performs the initializations
        /// </summary>
        private void Initialize()
        {
            m_ioh = new MIInternalObjectHandler();
            m_InferType = true;
            m_DbType = DbType.String;
            // Only the managed fields are set here. The handler's native code keeps its own
            // default until a type setter or a typed Value runs one of the Infer methods.
            m_MIDbType = MIDbType.String;
            m_Precision = 0;
            m_Scale = 0;
            m_Size = 0;
            m_Direction = ParameterDirection.Input;
            m_ParameterName = "";
            m_SourceColumn = "";
            m_SourceVersion = DataRowVersion.Current;
        }

        /// <summary>
        /// Initializes a new instance of the TeltaTro.Data.MIParameter class.
        /// </summary>
        public MIParameter()
        {
            Initialize();
        }

        /// <summary>
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="value"></param>
        public MIParameter(string parameterName, object value)
        {
            Initialize();
            ParameterName = parameterName;
            // Inference is still on at this point, so the value decides the type. For example, a
            // value of 5 gives MIDbType.Int and DbType.Int32.
            Value = value;
        }

        /// <summary>
        /// Initialize a new instance of the TeltaTro.Data.MIParameter class .
        /// </summary>
        /// <param name="parameterName">the name of the parameter</param>
        /// <param name="miDbType">One of the TeltaTro.Data.MIDbType values. like TeltaTro.Data.MIDbType.String for strings</param>
        public MIParameter(string parameterName, MIDbType miDbType)
        {
            Initialize();
            ParameterName = parameterName;
            // Going through the MIDbType setter turns inference off, so a Value assigned later
            // keeps this type.
            MIDbType = miDbType;
        }

        /// <summary>
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="miDbType"></param>
        /// <param name="size"></param>
        public MIParameter(string parameterName, MIDbType miDbType, int size)
        {
            Initialize();
            ParameterName = parameterName;
            MIDbType = miDbType;
            Size = size;
        }

		/// <summary>
		/// </summary>
		/// <param name="parameterName"></param>
		/// <param name="miDbType"></param>
		/// <param name="size"></param>
		/// <param name="sourceColumn"></param>
        public MIParameter(string parameterName, MIDbType miDbType, int size, string sourceColumn)
        {
			Initialize();
			ParameterName = parameterName;
			MIDbType = miDbType;
			Size = size;
			SourceColumn = sourceColumn;
        }

		/// <summary>
		/// </summary>
		/// <param name="parameterName"></param>
		/// <param name="miDbType"></param>
		/// <param name="size"></param>
		/// <param name="direction"></param>
		/// <param name="isNullable"></param>
		/// <param name="precision"></param>
		/// <param name="scale"></param>
		/// <param name="sourceColumn"></param>
		/// <param name="sourceVersion"></param>
		/// <param name="value"></param>
		public MIParameter(string parameterName, MIDbType miDbType, int size, ParameterDirection direction, bool isNullable, byte precision, byte scale, string sourceColumn, DataRowVersion sourceVersion, object value)
		{
			Initialize();
			ParameterName = parameterName;
			// MIDbType is assigned before Value here, so the final Value assignment loads the
			// handler but does not re-infer the type. Precision reaches the handler through the
			// Precision setter.
			MIDbType = miDbType;
			Size = size;
			Direction = direction;
			IsNullable = isNullable;
			Precision = precision;
			Scale = scale;
			SourceColumn = sourceColumn;
			SourceVersion = sourceVersion;
			Value = value;
		}

		/// <summary>
		/// Returns the internal Object handler.
		/// </summary>
		internal TeltaTro.DataAccessWrapper.IInternalObjectHandler ObjectHandler
		{
			get { return this.m_ioh; }
		}

		/// <summary>
		/// Copy this instance.
		/// </summary>
		/// <returns></returns>
		public MIParameter Clone()
		{
			// The copy is rebuilt through the full constructor, so it gets its own handler, which
			// its Value setter fills again. Its DbType is derived from MIDbType, so a directly set
			// DbType comes back in mapped form. For example, DbType.Single gives MIDbType.Double,
			// and the clone then reports DbType.Double.
			return new MIParameter(this.ParameterName, this.MIDbType, this.Size, this.Direction, this.IsNullable, this.Precision, this.Scale, this.SourceColumn, this.SourceVersion, this.Value);
		}

		object ICloneable.Clone()
		{
			return this.Clone();
		}

        /// <summary>
        /// Derives DbType and the native code from MIDbType. Spatial, style, key, date and time
        /// kinds all map to DbType.Object. A value not listed leaves both unchanged. Note that
        /// dBaseDecimal maps to the float native code, while Double maps to the decimal native
        /// code.
        /// </summary>
        private void InferDbTypeFromMIDbType()
        {
            switch (m_MIDbType)
            {
                case MIDbType.CoordSys :
                    m_DbType = DbType.Object;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeCoordSys);
                    break;
                case MIDbType.FeatureGeometry :
                    m_DbType = DbType.Object;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeGeoObject);
                    break;
                case MIDbType.Style :
                    m_DbType = DbType.Object;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeStyle);
                    break;
                case MIDbType.Raster :
                    m_DbType = DbType.Object;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeRaster);
                    break;
                case MIDbType.Grid :
                    m_DbType = DbType.Object;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeGrid);
                    break;
                case MIDbType.Wms :
                    m_DbType = DbType.Object;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeVideo);	//	Video type represents Web Map service tables
                    break;
                case MIDbType.Key :
                    m_DbType = DbType.Object;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeKey);
                    break;
                case MIDbType.Binary :
                    m_DbType = DbType.Binary;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeSoundBlock);
                    break;
                case MIDbType.Boolean :
                    m_DbType = DbType.Boolean;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeLogical);
                    break;
                case MIDbType.dBaseDecimal :
                    m_DbType = DbType.Double;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeFloatNum);
                    break;
                case MIDbType.Double :
                    m_DbType = DbType.Double;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeDecimal);
                    break;
                case MIDbType.Int64 :
                    m_DbType = DbType.Int64;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeLargeInt);
                    break;
                case MIDbType.Int :
                    m_DbType = DbType.Int32;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeInt);
                    break;
                case MIDbType.Date :
                    m_DbType = DbType.Object;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeDate);
                    break;
                case MIDbType.DateTime :
                    m_DbType = DbType.Object;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeDateTime);
                    break;
                case MIDbType.Time :
                    m_DbType = DbType.Object;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeTime);
                    break;
                case MIDbType.SmallInt :
                    m_DbType = DbType.Int16;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeSmallInt);
                    break;
                case MIDbType.String :
                    m_DbType = DbType.String;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeString);
                    break;
            }
        }

        /// <summary>
        /// Derives MIDbType and the native code from DbType, and several DbTypes share one target.
        /// Single, Currency and Decimal become Double. SByte becomes SmallInt. Byte and UInt16
        /// become Int, so a UInt16 maximum of 65535 still fits in 32 bits. UInt32 and UInt64 become
        /// Int64. Any DbType not listed, such as Object or Guid, throws NotSupportedException with
        /// a localized message.
        /// </summary>
        private void InferMIDbTypeFromDbType()
        {
            switch (m_DbType)
            {
                case DbType.Binary :
                    m_MIDbType = MIDbType.Binary;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeSoundBlock);
                    break;
                case DbType.Boolean :
                    m_MIDbType = MIDbType.Boolean;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeLogical);
                    break;
                case DbType.Single :
                    m_MIDbType = MIDbType.Double;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeDecimal);
                    break;
                case DbType.Double :
                    m_MIDbType = MIDbType.Double;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeDecimal);
                    break;
                case DbType.Currency :
                case DbType.Decimal :
                    m_MIDbType = MIDbType.Double;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeDecimal);
                    break;
                case DbType.Int16 :
                case DbType.SByte :
                    m_MIDbType = MIDbType.SmallInt;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeSmallInt);
                    break;
                case DbType.Int32 :
                    m_MIDbType = MIDbType.Int;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeInt);
                    break;
                case DbType.Int64 :
                    m_MIDbType = MIDbType.Int64;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeLargeInt);
                    break;
                case DbType.Byte :
                case DbType.UInt16 :
                    m_MIDbType = MIDbType.Int;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeInt);
                    break;
                case DbType.UInt32 :
                case DbType.UInt64 :
                    m_MIDbType = MIDbType.Int64;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeLargeInt);
                    break;
                case DbType.String :
                case DbType.StringFixedLength :
                    m_MIDbType = MIDbType.String;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeString);
                    break;
                case DbType.Date :
                    m_MIDbType = MIDbType.Date;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeDate);
                    break;
                case DbType.DateTime :
                    m_MIDbType = MIDbType.DateTime;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeDateTime);
                    break;
                case DbType.Time :
                    m_MIDbType = MIDbType.Time;
                    m_ioh.Set_MIDbType(EmMIDbType.miTypeTime);
                    break;
                default :
                    throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Data.NotSupportedDataType", new object[] {m_DbType.ToString()}));
            }
        }


        private void InferTypeFromValue()
        {
			// Null and DBNull carry no type, so the current types are kept.
			if(m_Value is System.DBNull || m_Value == null)
				return;

            // A value that passed CheckValueType only as IConvertible, such as a char, matches no
            // branch and keeps the previous MIDbType. For example, a UInt32 value becomes Int64,
            // which then gives DbType.Int64 and the large-integer native code.
            if (m_Value is FeatureGeometry)
                m_MIDbType = MIDbType.FeatureGeometry;
            else if (m_Value is CoordSys)
                m_MIDbType = MIDbType.CoordSys;
            else if (m_Value is Style)
                m_MIDbType = MIDbType.Style;
            else if (m_Value is RasterInfo)
                m_MIDbType = MIDbType.Raster;
            else if (m_Value is GridInfo)
                m_MIDbType = MIDbType.Grid;
            else if (m_Value is WmsClient)
                m_MIDbType = MIDbType.Wms;
            else if (m_Value is Key)
                m_MIDbType = MIDbType.Key;
            else if(m_Value is Int16)
                m_MIDbType = MIDbType.SmallInt;
            else if (m_Value is int)
                m_MIDbType = MIDbType.Int;
            else if (m_Value is long)
                m_MIDbType = MIDbType.Int64;
            else if (m_Value is UInt16)
                m_MIDbType = MIDbType.Int;
            else if (m_Value is UInt32)
                m_MIDbType = MIDbType.Int64;
            else if (m_Value is byte)
                m_MIDbType = MIDbType.Int;
            else if (m_Value is sbyte)
                m_MIDbType = MIDbType.SmallInt;
            else if (m_Value is string)
                m_MIDbType = MIDbType.String;
            else if (m_Value is bool)
                m_MIDbType = MIDbType.Boolean;
            else if (m_Value is decimal)
                m_MIDbType = MIDbType.Double;
            else if (m_Value is float)
                m_MIDbType = MIDbType.Double;
            else if (m_Value is double)
                m_MIDbType = MIDbType.Double;
            else if (m_Value is Date)
                m_MIDbType = MIDbType.Date;
            else if (m_Value is DateTime)
                m_MIDbType = MIDbType.DateTime;
            else if (m_Value is Time)
                m_MIDbType = MIDbType.Time;
            // Runs even when no branch matched, so DbType and the native code are rebuilt from
            // whatever MIDbType now holds.
            InferDbTypeFromMIDbType();
        }
		
		/// <summary>
		/// Checks to see of the incoming type is of a valid mateiral type
		/// </summary>
		/// <param name="Value"></param>
		private void CheckValueType(object Value)
		{				
			// Accepts null, DBNull, each listed type and, through the last test, any IConvertible,
			// so more types pass here than InferTypeFromValue recognises. Value cannot be null at
			// the throw, because null returns earlier.
			if(
				(Value == null)						||
				(Value is System.DBNull)			||
				(Value is FeatureGeometry)			||
				(Value is CoordSys)					||
				(Value is Style)					||
				(Value is RasterInfo)				||
				(Value is GridInfo)					||
				(Value is WmsClient)				||
				(Value is Key)						||
				(Value is Int16)					||
				(Value is int)						||
				(Value is long)						||
				(Value is UInt16)					||
				(Value is UInt32)					||
				(Value is byte)						||
				(Value is sbyte)					||
				(Value is string)					||
				(Value is bool)						||
				(Value is decimal)					||
				(Value is float)					||
				(Value is double)					||
				(Value is DateTime)					||
				(Value is Date)						||
				(Value is Time)						||
				(Value is IConvertible)				)
			{
				return;
			}

			throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Data.NotSupportedDataType", new object[] {Value.GetType().ToString()}));
		}

        #region IDbDataParameter Members

        /// <summary>
        /// only supports standard ADO.NET data types. does not support AnsiString DbType or VarNumeric DbType
        /// </summary>
        public DbType DbType
        {
            get { return m_DbType; }
            set
            {
                m_DbType = value;
                // The derived MIDbType and native code are set before inference is switched off.
                // An unsupported DbType throws from the Infer call.
                InferMIDbTypeFromDbType();
                m_InferType = false;
            }
        }

        /// <summary>
        /// see TeltaTro.Data.MIDbType
        /// </summary>
        public MIDbType MIDbType
        {
            get { return m_MIDbType; }
            set
            {
                m_MIDbType = value;
                // Same sequence as the DbType setter, in the other direction.
                InferDbTypeFromMIDbType();
                m_InferType = false;
            }
        }

        /// <summary>
        /// the direction of this parameter. Input or Output
        /// </summary>
        public ParameterDirection Direction
        {
            get { return m_Direction; }
            set { m_Direction = value; }
        }

        /// <summary>
        /// whether this parameter is nullable
        /// </summary>
        public bool IsNullable
        {
            get { return m_isNullable; }
            set { m_isNullable = value; }
        }

        /// <summary>
        /// the name of this parameter
        /// </summary>
        public string ParameterName
        {
            get { return m_ParameterName; }
            set { m_ParameterName = value; }
        }

        /// <summary>
        /// the source column the value associated with this parameter
        /// </summary>
        public string SourceColumn
        {
            get { return m_SourceColumn; }
            set { m_SourceColumn = value; }
        }

        /// <summary>
        /// the source version of the value for this parameter.
        /// </summary>
        public DataRowVersion SourceVersion
        {
            get { return m_SourceVersion; }
            set { m_SourceVersion = value; }
        }

        /// <summary>
        /// geometry, string, primitve values and style objects are the supported types
        /// </summary>
        public object Value
        {
            get { return m_Value; }
            set
            {
                // check valid runtime type for value before doing anything
                CheckValueType(value);
                // The value is stored before the handler is loaded. Primitive, string, null and
                // DBNull values match no branch below and make no handler call.
                m_Value = value;
                
                if(value is FeatureGeometry)
                { 		
                    FeatureGeometry geo = value as FeatureGeometry;
                    m_ioh.Init();
                    // Loads the geometry together with its coordinate system's native object.
                    // KeepAlive keeps the geometry reachable until both GetInternal calls have
                    // returned.
                    m_ioh.Set_FeatureGeometry(geo);
                    m_ioh.Set_mCoordSys(geo.CoordSys.GetInternal());					
                    System.GC.KeepAlive(geo);			
                }
                else if(value is Key)
                {
                    Key key = value as Key;
                    m_ioh.Init();
                    m_ioh.Set_Key( key );
                }
                else if( value is CoordSys )
                {
                    CoordSys coordSys = value as CoordSys;
                    m_ioh.Init();
                    m_ioh.Set_mCoordSys(coordSys.GetInternal());					
                    System.GC.KeepAlive(coordSys);				
                }
                else if( value is CompositeStyle )
                {
                    // This test comes before the general Style test, so a CompositeStyle is
                    // converted at once. The handler is reset and loaded only when GetmAllStyle
                    // returns true; otherwise it keeps its earlier contents.
                    CompositeStyle style = value as CompositeStyle;
                    TeltaTro.StylesWrapper.mAllStyle wStyle = new TeltaTro.StylesWrapper.mAllStyle();
                    if( style.GetmAllStyle( wStyle ) )
                    {
                        m_ioh.Init();
                        m_ioh.Set_mAllStyle( wStyle );
                    }
                }
                else if( value is Style )
                {
                    m_ioh.Init();
                    // Any other Style is kept in managed form, and Get_mAllStyle converts it when
                    // the style is read.
                    m_ioh.Set_Style( value as Style );
                }
                else if( ( value is RasterInfo ) || ( value is GridInfo ) || ( value is WmsClient ) )
                {
                    // raster, grid and WMS values need no internal object
                }
                else if( value is Date )
                {
                    m_ioh.Init();
                    // Init has zeroed the native date, so the handler's Get_mDate converts this
                    // Date on first read.
                    m_ioh.Set_Date((Date) value);				
                }
                else if( value is Time )
                {
                    m_ioh.Init();
                    // The native time is built from this Time when the handler's Get_mTime is
                    // first called.
                    m_ioh.Set_Time((Time) value);				
                }
                else if( value is DateTime )
                {	
                    // The handler receives only the Date made by the explicit cast, while
                    // inference sets MIDbType to DateTime.
                    Date date = (Date)(DateTime)value;
                    m_ioh.Init();
                    m_ioh.Set_Date(date);	        
                }

                // Runs after the handler is loaded and only while no type has been set explicitly.
                if( m_InferType)
                    InferTypeFromValue();
            }
        }

        /// <summary>
        /// precision 
        /// </summary>
        public byte Precision
        {
            get { return m_Precision; }
            set
            {
                m_Precision = value;
                // Precision is also copied into the handler as an int; Scale and Size are only
                // kept on this object.
                m_ioh.Set_Precision(value);
            }
        }

        /// <summary>
        /// scale
        /// </summary>
        public byte Scale
        {
            get { return m_Scale; }
            set { m_Scale = value; }
        }

        /// <summary>
        /// size
        /// </summary>
        public int Size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        #endregion
    }
}
