/*
 * Describes the spatial column of a query result: its table, either one geometry column or a
 * longitude/latitude pair, optional input and output coordinate-system names and a result column
 * name. It converts to and from the SpatialColumnType stub. GeometryColumnName and SetXYColumns
 * each clear the other form, and when the stub is read, a geometry column takes precedence over a
 * latitude/longitude pair. TableName must be set before ToSaptialColumnType is called.
 */
using System;

using com.teltatro.miaware.clientsdk.services.cm;
using com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws
{
 /**
 * This is a concrete class implementing the ISpatialColumn interface.
 * @see ISpatialColumn
 */
	public class SpatialColumnWS:ISpatialColumn 
	{
    	private string m_resultColumnName;
    	/// <summary>
    	/// Defaults to SRSNAME; the stub constructor overrides it only when nameTypeSpecified is
    	/// set.
    	/// </summary>
    	private CoordSysType m_csysType = CoordSysType.SRSNAME;
    	private string m_csysNameIn;
    	private string m_csysNameOut;
    	private string m_geometryColumnName;
    	private string m_table;
    	private string m_xColumn;
    	private string m_yColumn;

        /// <summary>
        /// Only the input coordinate system and the table are required here; the output system,
        /// result name and column form are set afterwards.
        /// </summary>
        internal SpatialColumnWS( string coordSys, string tableName ) {
            Validator.AssertIsNotNull( coordSys, "coord sys" );
            Validator.AssertIsNotNull( tableName, "table name" );
            CoordSysNameIn = coordSys;
            TableName = tableName;
		}
		
        internal SpatialColumnWS(SpatialColumnType spType) {
            m_resultColumnName = spType.ResultColumnName;
            if ( null != spType.CoordSys ) {
                m_csysNameIn = spType.CoordSys.nameIn;
                m_csysNameOut = spType.CoordSys.nameOut;
                if ( spType.CoordSys.nameTypeSpecified ) {
                    // Converts by numeric value, so the stub's CoordSysNameType and the client's
                    // CoordSysType members must keep matching values.
                    m_csysType = ( CoordSysType )Enum.ToObject( typeof( CoordSysType ), spType.CoordSys.nameType );
                }
            }
			// The latitude/longitude pair is read only when there is no geometry column, and only
			// when both of its halves exist.
			if ( null != spType.GeometryColumn ) {
				m_geometryColumnName = spType.GeometryColumn.columnName;
				m_table = spType.GeometryColumn.tableName;
			} else { //only LatLongColumn
				if ( null != spType.LatLongColumn ) {
					if ( null != spType.LatLongColumn.LatitudeColumn && null != spType.LatLongColumn.LongitudeColumn ) {
						// X is the longitude column and Y is the latitude column; the table name
						// is taken from the longitude column alone.
						m_xColumn = spType.LatLongColumn.LongitudeColumn.columnName;
						m_yColumn = spType.LatLongColumn.LatitudeColumn.columnName;
						m_table =  spType.LatLongColumn.LongitudeColumn.tableName;
					}
				}
			}		
		}
		
		/// <summary>
		/// The table name and the X and Y columns are not included.
		/// </summary>
		public override string ToString() {
			return "ResultCoumnName: " + m_resultColumnName + ", CsysType: " + m_csysType + ", CsysNameIn: " + m_csysNameIn + ", CsysNameOut: " + m_csysNameOut
				+ ", GeometryColumnName: " + m_geometryColumnName;
		}
		
		internal string TableName {
		    get {
		 		return m_table;
		    }
			set {
				m_table = value;
			}
		}
		
		public string ResultSpatialColumnName {
		    get {
		        return m_resultColumnName;
		    }
		    
		    set {
		        m_resultColumnName = value;
		    }
		}
		
		public CoordSysType CoordSysType {
		    get {
				return m_csysType;
		    }
		    
		    set {
		        m_csysType = value;
		    }
		}
		
		public string CoordSysNameIn {
		    get {
		        return m_csysNameIn;
		    }

		    set {
		        m_csysNameIn = value;
		    }
		}
		
		public string CoordSysNameOut {
		    get {
		        return m_csysNameOut;
		    }
		    
		    set {
		        m_csysNameOut = value;
		    }
		}
		
		public string GeometryColumnName {
		    get {
				return m_geometryColumnName;
		    }
		    set {
                // Setting a geometry column discards any X/Y pair, so these setters never leave
                // both forms set together.
                Validator.AssertIsNotNull( value, "geometry column name" );
		    	m_geometryColumnName = value;
		    	m_xColumn = null;
		    	m_yColumn = null;
	    	}
		}
		
		public string XColumn {
		    get {
		        return m_xColumn;
		    }
		}
		
		public string YColumn {
		    get {
		        return m_yColumn;
		    }
		}
		
		public void SetXYColumns(string xColumn, string yColumn)  {
            Validator.AssertIsNotNull( xColumn, "xColumn" );
            Validator.AssertIsNotNull( yColumn, "yColumn" );
	      	m_xColumn = xColumn;
    		m_yColumn = yColumn;
    		m_geometryColumnName = null;
		}

		/**
		 * Creates a XLS stub class representation of this object.
		 * @return a SpatialColumnType instance.
		 * @see com.teltatro.miaware.clientsdk.stub.SpatialColumnType
		 */
		internal SpatialColumnType ToSaptialColumnType()  {
			SpatialColumnType vec = new SpatialColumnType();
			// The coordinate-system block is sent only when both names are non-empty; with only
			// the input name, as the internal constructor leaves it, no CoordSys is sent.
			if ( null != CoordSysNameIn && CoordSysNameIn.Length > 0 && null != CoordSysNameOut && CoordSysNameOut.Length > 0 ) {
				global::com.teltatro.miaware.clientsdk.stub.CoordSysType XLSCoordSys  = new global::com.teltatro.miaware.clientsdk.stub.CoordSysType();
				XLSCoordSys.nameIn = CoordSysNameIn;
				XLSCoordSys.nameOut = CoordSysNameOut;
                XLSCoordSys.nameType = ( CoordSysNameType ) Enum.ToObject( typeof( CoordSysNameType ), m_csysType );
                XLSCoordSys.nameTypeSpecified = true;
				vec.CoordSys = XLSCoordSys;
			}
			// An empty result name is sent as null.
			vec.ResultColumnName = ( ResultSpatialColumnName != null && ResultSpatialColumnName.Length > 0 )? ResultSpatialColumnName : null;
            // Throws through the validator when TableName is null, before any column is written.
            Validator.AssertIsNotNull( TableName, "table name is not specified" );
			// With neither a geometry column nor both X and Y set, the stub carries no column
			// element at all.
			if ( null != GeometryColumnName ) {
				TableColumnType XLSTableColumn = new TableColumnType();
				XLSTableColumn.columnName = GeometryColumnName;
				XLSTableColumn.tableName = TableName;
				vec.GeometryColumn = XLSTableColumn;
			} else { //latLongColumn
				if ( null != XColumn && null != YColumn ) {
					TableColumnType XLSXColumn = new TableColumnType();
					XLSXColumn.columnName = XColumn;
					XLSXColumn.tableName = TableName;
					TableColumnType XLSYColumn = new TableColumnType();
					XLSYColumn.columnName = YColumn;
					XLSYColumn.tableName = TableName;
					vec.LatLongColumn = new LatLongColumnType();
					// XColumn maps to longitude and YColumn to latitude, mirroring the stub
					// constructor.
					vec.LatLongColumn.LongitudeColumn = XLSXColumn;
					vec.LatLongColumn.LatitudeColumn  = XLSYColumn;
				}
			}
			return vec;
		}
	}
}
