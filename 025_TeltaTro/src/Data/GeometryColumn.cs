using System;

using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Styles;

namespace TeltaTro.Data
{
    /// <summary>
    /// Stores TeltaTro table data for the GeometryColumn
    /// </summary>
    public class GeometryColumn : Column, IGeometryColumn
    {
        /// <summary>
        /// Tracks whether m_DefaultView holds a value to return directly; it is set by the setter
        /// or once the table reports an initial display bounds, and stays false after a fallback.
        /// </summary>
        private bool m_DefaultViewIsSet;
        private DRect m_DefaultView;

        /// <summary>
        /// Tracks whether PredominantGeometryType was assigned. The getter uses the stored value
        /// only while no table is attached.
        /// </summary>
        private bool m_PredominantFeatureTypeIsSet;
        private GeometryType m_PredominantFeatureType;

        /// <summary>
        /// Builds the column from existing native column info. The alias and type come from that
        /// info, not from this class.
        /// </summary>
        internal GeometryColumn(DataAccessWrapper.mMIColumnInfo ci)
            : base(ci)
        {
        }


        /// <summary>
        /// Uses the same alias "Obj" and FeatureGeometry type as the CoordSys constructor, but
        /// leaves the coordinate system unset.
        /// </summary>
        public GeometryColumn()
            : base("Obj", MIDbType.FeatureGeometry)
        {
        }

        public GeometryColumn(string columnAlias)
            : base(columnAlias, MIDbType.FeatureGeometry)
        {
        }

        /// <summary>
        /// Initializes a new instance of the GeometryColumn class using
        /// the specified coordinate system.
        /// </summary>
        /// <param name="coordSys">A coordinate system. A value of null
        /// implies that the application will assign a coordinate system later.</param>
        /// <remarks>
        /// The column is internally given the alias "Obj" and type
        /// MIDbType.FeatureGeometry.
        /// </remarks>
        public GeometryColumn(CoordSys coordSys)
            : base("Obj", MIDbType.FeatureGeometry)
        {
            // This goes through the CoordSys setter, so the native column info gets the coordinate
            // system too. A null value clears it there.
            CoordSys = coordSys;
            DataType = MIDbType.FeatureGeometry;
        }

        /// <summary>
        /// Initializes a new instance of the GeometryColumn class using the
        /// specified coordinate system and the specified alias.
        /// </summary>
        /// <param name="columnAlias">The alias of this column. This may not be null or an
        /// empty string.</param>
        /// <param name="coordSys">A coordinate system. A value of null
        /// implies that the application will assign a coordinate system later.</param>
        public GeometryColumn(string columnAlias, CoordSys coordSys)
            : base(columnAlias, MIDbType.FeatureGeometry)
        {
            CoordSys = coordSys;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeometryColumn"/> class using
        /// the specified column alias and expression.
        /// </summary>
        /// <param name="columnAlias">The alias of the column.</param>
        /// <param name="columnExpression">The column expression.</param>
        public GeometryColumn(string columnAlias, string columnExpression)
            : base(columnAlias, MIDbType.FeatureGeometry, columnExpression)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeometryColumn"/> class using
        /// the specified <see cref="GeometryColumn"/> instance.
        /// </summary>
        /// <param name="sourceColumn">The source <see cref="GeometryColumn"/>.</param>
        public GeometryColumn(GeometryColumn sourceColumn)
        {
            // The source must exist. Its column info, default style and cached view and type are
            // copied below.
            if (sourceColumn == null)
            {
                throw new ArgumentNullException("sourceColumn");
            }
            // Initialize must run before Init so the native column info exists before the source's
            // info is copied into it.
            Initialize();
            Init(sourceColumn.ColInfo);

            // This reads the source's DefaultStyle property, not its field. If the source has a
            // table attached, its style may be loaded from table metadata first.
            m_DefaultStyle = sourceColumn.DefaultStyle;
            // The source may have no coordinate system or table to give a default view. Any
            // failure is caught so the copy still succeeds and the view stays unset.
            try
            {
                // This goes through the setter, so if this column already had TableInfo, the view
                // would also be written to that native table.
                DefaultView = sourceColumn.DefaultView;
            }
            catch (TableInfoException)
            {
                m_DefaultViewIsSet = false;
            }

            // The getter throws when the source has no table and no stored type. In that case the
            // copy keeps the type unset instead of failing.
            try
            {
                PredominantGeometryType = sourceColumn.PredominantGeometryType;
            }
            catch (TableInfoException)
            {
                m_PredominantFeatureTypeIsSet = false;
            }
        }

        /// <summary>
        /// Gets or sets the coordinate system used by this column in the Geometry object.
        /// </summary>
        /// <value>The coordinate system.</value>
        /// <returns>Coordinate system used by the column</returns>
        /// <exception cref="TableInfoException">Thrown if the table has been created.</exception>
        public CoordSys CoordSys
        {
            get
            {
                return m_CSys;
            }
            set
            {
                // Setting is refused once the table has been created. The coordinate system cannot
                // change under existing data.
                CheckAllowSetOperation();

                m_CSys = value;
                // The managed coordinate system and the native column info must stay in step. Both
                // are set, or both are cleared to null.
                if (m_CSys != null)
                {
                    m_ci.pmCSYS = m_CSys.GetInternal();
                }
                else
                {
                    m_ci.pmCSYS = null;
                }
            }
        }

        /// <summary>
        /// Gets the bounds of all features in this column.
        /// </summary>
        /// <value>The bounds.</value>
        /// <exception cref="TableInfoException">Tableinfo is null</exception>
        /// <exception cref="TableInfoException">No coordinate system provided</exception>
        public DRect Bounds
        {
            get
            {
                // Bounds can only be read from a table that is open. A column that is not attached
                // to one throws rather than returning an empty rectangle.
                if ((null == m_TableInfo) ||
                    (null == m_TableInfo.Table) ||
                    (null == m_TableInfo.Table.InternalTable))
                {
                    throw new TableInfoException(
                        Session.Current.Resources.GetString(
                        "TeltaTro.Data.SpatialProperty")
                        , m_TableInfo);
                }

                if ((null == m_CSys) || (null == m_CSys.GetInternal()))
                {
                    throw new TableInfoException(
                        Session.Current.Resources.GetString(
                        "TeltaTro.Data.InvalidCoordSys")
                        , m_TableInfo);
                }

                CoordSysWrapper.mCoordSys csys = m_CSys.GetInternal();
                DataAccessWrapper.mMITable table = m_TableInfo.Table.InternalTable;
                LRect mbr = new LRect();

                // The COMBINED MBR is the extent of all features. If the table reports none, a
                // zero rectangle is converted instead, so an empty table gives the user-space
                // image of the point (0,0).
                if (!table.GetMBR(ref mbr, DataAccessWrapper.eMBRType.COMBINED))
                {
                    mbr.x1 = mbr.x2 = mbr.y1 = mbr.y2 = 0;
                }

                DRect score = new DRect();
                // The MBR is in the table's internal integer coordinates. It is converted to user
                // units of this column's coordinate system before it is returned.
                csys.SysToUserRect(ref mbr, ref score);
                return new DRect(score.x1, score.y1, score.x2, score.y2);
            }
        }

        /// <summary>
        /// Gets or sets the default style used by this column for Features displayed within a Map that do not
        /// have any stylistic overrides.
        /// </summary>
        /// <value>The default style of the column.</value>
        public Style DefaultStyle
        {
            get
            {
                // A column not attached to a table returns whatever was assigned. That may be
                // null.
                if ((null == m_TableInfo) ||
                    (null == m_TableInfo.Table) ||
                    (null == m_TableInfo.Table.InternalTable))
                {
                    return m_DefaultStyle;
                }

                // The style is loaded lazily from table metadata, once, and then cached. A style
                // set earlier through the setter is never replaced.
                if (null == m_DefaultStyle)
                {
                    MetadataWrapper.mMetadata mmd = m_TableInfo.Table.InternalTable.GetMetadata();
                    if (null != mmd)
                    {
                        DataAccessWrapper.mMITableMetadata miMD = new DataAccessWrapper.mMITableMetadata(mmd);
                        if (null != miMD)
                        {
                            StylesWrapper.mToolSettings styles = miMD.GetDefaultToolSettings();
                            m_DefaultStyle = new CompositeStyle(styles);
                            styles = null;
                        }
                        // The native metadata handle is released as soon as the default tool
                        // settings have been read.
                        mmd.Dispose();
                    }
                }
                return m_DefaultStyle;
            }
            set
            {
                // Like CoordSys, this can only be set before the table is created.
                CheckAllowSetOperation();
                m_DefaultStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets the boundary of the view of the data when a Map is first created for the table.
        /// </summary>
        ///<remarks>This value differs from the <see cref="Bounds"/>.</remarks>
        ///<value>Default view of the column</value>
        ///  <exception cref="TableInfoException">Tableinfo is null</exception>
        ///  <exception cref="TableInfoException">No coordinate system provided</exception>
        public DRect DefaultView
        {
            get
            {
                // A cached view is returned as a new DRect, so a caller cannot change the stored
                // value.
                if (m_DefaultViewIsSet)
                {
                    return new DRect(m_DefaultView.x1, m_DefaultView.y1, m_DefaultView.x2, m_DefaultView.y2);
                }

                CoordSysWrapper.mCoordSys csys = null;
                if (m_CSys != null)
                {
                    csys = m_CSys.GetInternal();
                }
                // Converting from internal to user coordinates needs a coordinate system. This
                // throws even when no table is attached.
                if (null == csys)
                {
                    throw new TableInfoException(
                        Session.Current.Resources.GetString(
                        "TeltaTro.Data.InvalidCoordSys")
                        , m_TableInfo);
                }

                if (null != m_TableInfo)
                {
                    Table currentTable = m_TableInfo.Table;
                    if (null != currentTable)
                    {
                        DataAccessWrapper.mMITable itable = currentTable.InternalTable;
                        if (null != itable)
                        {
                            LRect mbr = new LRect();

                            // The preferred bounds, in order, are INITIAL_DISPLAY, then
                            // TRACK_MODE, then COMBINED. Only an INITIAL_DISPLAY result is treated
                            // as a real default view and cached.
                            if (!itable.GetMBR(ref mbr, DataAccessWrapper.eMBRType.INITIAL_DISPLAY))
                            {
                                // if the initial display is not set try the track mode mbr, then the combined mbr
                                if (!itable.GetMBR(ref mbr, DataAccessWrapper.eMBRType.TRACK_MODE)
                                    && !itable.GetMBR(ref mbr, DataAccessWrapper.eMBRType.COMBINED))
                                {
                                    // With no bounds of any kind, the view becomes the user-space
                                    // image of the origin.
                                    mbr.x1 = mbr.x2 = mbr.y1 = mbr.y2 = 0;
                                }
                            }
                            else
                            {
                                m_DefaultViewIsSet = true;
                            }

                            // This writes straight into m_DefaultView. On a fallback the result is
                            // stored but not marked as set, so the next read asks the table again.
                            csys.SysToUserRect(ref mbr, ref m_DefaultView);
                        }
                    }
                }
                else
                {
                    // With no TableInfo, the view is the converted zero rectangle. If TableInfo
                    // exists but has no table or native table, m_DefaultView is returned
                    // unchanged.
                    LRect mbr = new LRect();
                    mbr.x1 = mbr.x2 = mbr.y1 = mbr.y2 = 0;
                    csys.SysToUserRect(ref mbr, ref m_DefaultView);
                }



                return new DRect(m_DefaultView.x1, m_DefaultView.y1, m_DefaultView.x2, m_DefaultView.y2);
            }
            set
            {
                // While the column is attached, the value is also stored on the native table as
                // its INITIAL_DISPLAY MBR. That needs a coordinate system to convert user units to
                // internal ones.
                if (null != m_TableInfo)
                {
                    CoordSysWrapper.mCoordSys csys = null;
                    if (m_CSys != null)
                    {
                        csys = m_CSys.GetInternal();
                    }
                    if (null == csys)
                    {
                        throw new TableInfoException(
                            Session.Current.Resources.GetString(
                            "TeltaTro.Data.InvalidCoordSys")
                            , m_TableInfo);
                    }
                    // The managed copy is stored before the native write, so it is kept even when
                    // the table or native table is missing.
                    m_DefaultView = value;
                    Table currentTable = m_TableInfo.Table;
                    if (null != currentTable)
                    {
                        DataAccessWrapper.mMITable itable = currentTable.InternalTable;
                        if (null != itable)
                        {
                            LRect mbr = new LRect();
                            csys.UserToSysRect(ref value, ref mbr);
                            itable.SetMBR(ref mbr, DataAccessWrapper.eMBRType.INITIAL_DISPLAY);
                        }
                    }
                }
                else
                {
                    m_DefaultView = value;
                }
                // After any set, later reads return the stored value and do not ask the table
                // again.
                m_DefaultViewIsSet = true;
            }
        }

        /// <summary>
        /// Gets the bounds of the all features in track mode
        /// </summary>
        /// <value>The alternate view.</value>
        /// <exception cref="TableInfoException">Tableinfo is null</exception>
        /// <exception cref="TableInfoException">No coordinate system provided</exception>
        public DRect AlternateView
        {
            get
            {
                if ((null == m_TableInfo) ||
                    (null == m_TableInfo.Table) ||
                    (null == m_TableInfo.Table.InternalTable))
                {
                    throw new TableInfoException(
                        Session.Current.Resources.GetString(
                        "TeltaTro.Data.SpatialProperty")
                        , m_TableInfo);
                }

                if ((null == m_CSys) || (null == m_CSys.GetInternal()))
                {
                    throw new TableInfoException(
                        Session.Current.Resources.GetString(
                        "TeltaTro.Data.InvalidCoordSys")
                        , m_TableInfo);
                }

                CoordSysWrapper.mCoordSys csys = m_CSys.GetInternal();
                DataAccessWrapper.mMITable table = m_TableInfo.Table.InternalTable;
                LRect mbr = new LRect();

                // The alternate view is the TRACK_MODE MBR. With none, the zero rectangle is
                // converted, the same way as Bounds.
                if (!table.GetMBR(ref mbr, DataAccessWrapper.eMBRType.TRACK_MODE))
                {
                    mbr.x1 = mbr.x2 = mbr.y1 = mbr.y2 = 0;
                }

                DRect score = new DRect();
                csys.SysToUserRect(ref mbr, ref score);
                return new DRect(score.x1, score.y1, score.x2, score.y2);
            }
        }

        /// <summary>
        /// Gets or sets the predominant geometry type in the column.
        /// </summary>
        /// <value>The type of the predominant geometry.</value>
        /// <exception cref="TableInfoException">TableInfo is null</exception>
        public GeometryType PredominantGeometryType
        {
            get
            {
                if ((null == m_TableInfo) ||
                    (null == m_TableInfo.Table) ||
                    (null == m_TableInfo.Table.InternalTable))
                {
                    // A value that was assigned is used only when no table is attached. Once
                    // attached, the table's own predominant object kind always wins.
                    if (m_PredominantFeatureTypeIsSet) return m_PredominantFeatureType;
                    throw new TableInfoException(
                        Session.Current.Resources.GetString(
                        "TeltaTro.Data.SpatialProperty")
                        , m_TableInfo);
                }

                // Native object kinds are mapped to geometry types. Lines become MultiCurve,
                // regions become MultiPolygon, and rect, roundrect and ellipse all report as
                // Rectangle.
                switch (m_TableInfo.Table.InternalTable.QueryPredominantObject())
                {
                    case DataAccessWrapper.EMIObjectType.POINT:
                        return GeometryType.Point;

                    case DataAccessWrapper.EMIObjectType.LINE:
                        return GeometryType.MultiCurve;

                    case DataAccessWrapper.EMIObjectType.REGION:
                        return GeometryType.MultiPolygon;

                    case DataAccessWrapper.EMIObjectType.RECT:
                    case DataAccessWrapper.EMIObjectType.ROUNDRECT:
                    case DataAccessWrapper.EMIObjectType.ELLIPSE:
                        return GeometryType.Rectangle;

                    case DataAccessWrapper.EMIObjectType.TEXT:
                        return GeometryType.LegacyText;

                    default:
                        // Any native kind that is not listed falls back to Point.
                        return GeometryType.Point;
                }
            }
            set
            {
                CheckAllowSetOperation();
                m_PredominantFeatureType = value;
                m_PredominantFeatureTypeIsSet = true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether Features in this column include any geometries
        /// of type Point, MultiPoint, or Collection of Points.
        /// </summary>
        /// <value><c>true</c> if this instance has point geometries; otherwise, <c>false</c>.</value>
        /// <exception cref="TableInfoException">Thrown when the TableInfo object is null.</exception>
        public bool HasPointGeometries
        {
            get
            {
                if ((null == m_TableInfo) ||
                    (null == m_TableInfo.Table) ||
                    (null == m_TableInfo.Table.InternalTable))
                {
                    throw new TableInfoException(
                        Session.Current.Resources.GetString(
                        "TeltaTro.Data.SpatialProperty")
                        , m_TableInfo);
                }
                // Each Has*Geometries property is true when the matching native object count is
                // positive. An empty table gives false for all of them.
                return m_TableInfo.Table.InternalTable.GetPointObjectCount() > 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether Features in this column include any geometries
        /// of type LineString or any MultiCurve geometries.
        /// </summary>
        /// <value><c>true</c> if this instance has line geometries; otherwise, <c>false</c>.</value>
        /// <exception cref="TableInfoException">Thrown when the TableInfo object is null.</exception>
        public bool HasLineGeometries
        {
            get
            {
                if ((null == m_TableInfo) ||
                    (null == m_TableInfo.Table) ||
                    (null == m_TableInfo.Table.InternalTable))
                {
                    throw new TableInfoException(
                        Session.Current.Resources.GetString(
                        "TeltaTro.Data.SpatialProperty")
                        , m_TableInfo);
                }
                return m_TableInfo.Table.InternalTable.GetLineObjectCount() > 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether Features in this column include any geometries
        /// that are regions (Feature geometry types Rectangle, RoudedRectangle, Ellipse,
        /// MultiPolygon, or any collection of these types).
        /// </summary>
        /// <value><c>true</c> if this instance has region geometries; otherwise, <c>false</c>.</value>
        /// <exception cref="TableInfoException">Thrown when the TableInfo object is null.</exception>
        public bool HasRegionGeometries
        {
            get
            {
                if ((null == m_TableInfo) ||
                    (null == m_TableInfo.Table) ||
                    (null == m_TableInfo.Table.InternalTable))
                {
                    throw new TableInfoException(
                        Session.Current.Resources.GetString(
                        "TeltaTro.Data.SpatialProperty")
                        , m_TableInfo);
                }
                return m_TableInfo.Table.InternalTable.GetAreaObjectCount() > 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether Features in this column include any geometries
        /// of type LegacyText.
        /// </summary>
        /// <value><c>true</c> if this instance has text geometries; otherwise, <c>false</c>.</value>
        /// <exception cref="TableInfoException">Thrown when the TableInfo object is null.</exception>
        public bool HasTextGeometries
        {
            get
            {
                if ((null == m_TableInfo) ||
                    (null == m_TableInfo.Table) ||
                    (null == m_TableInfo.Table.InternalTable))
                {
                    throw new TableInfoException(
                        Session.Current.Resources.GetString(
                        "TeltaTro.Data.SpatialProperty")
                        , m_TableInfo);
                }
                return m_TableInfo.Table.InternalTable.GetMiscObjectCount() > 0;
            }
        }

        /// <summary>
        /// Determines if two columns are the same or not
        /// </summary>
        /// <param name="column"></param>
        /// <returns>true if they are the same, false otherwise</returns>
        internal override bool Equals(Column column)
        {
            // No geometry-specific state such as coordinate system or style is compared. Equality
            // is only the base column comparison.
            if (!base.Equals(column))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gets a nullable value indicating whether Features in this column include
        /// information that represents an elevation attribute orthogonal to the X/Y plane.
        /// </summary>
        /// <value><c>true</c> if this instance has 3D geometries; otherwise, <c>false</c>.</value>
        public bool? Is3D
        {
            get
            {
                if (null == m_TableInfo ||
                    null == m_TableInfo.Table ||
                    null == m_TableInfo.Table.InternalTable)
                {
                    throw new TableInfoException(
                        Session.Current.Resources.GetString(
                        "TeltaTro.Data.SpatialProperty")
                        , m_TableInfo);
                }
                // Is3D, IsMeasured and the Z/M range properties all ask the native table for this
                // column by its ordinal. Each one needs an attached table.
                return m_TableInfo.Table.InternalTable.GetHasZ((uint)m_ci.tOrdinal);
            }
        }

        /// <summary>
        /// Gets a nullable value indicating whether vertices in this column include
        /// the optional Measurement value.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has M attributes; otherwise, <c>false</c>.</value>
        public bool? IsMeasured
        {
            get
            {
                if (null == m_TableInfo ||
                    null == m_TableInfo.Table ||
                    null == m_TableInfo.Table.InternalTable)
                {
                    throw new TableInfoException(
                        Session.Current.Resources.GetString(
                        "TeltaTro.Data.SpatialProperty")
                        , m_TableInfo);
                }
                return m_TableInfo.Table.InternalTable.GetHasM((uint)m_ci.tOrdinal);
            }
        }

        /// <summary>
        /// Gets a nullable value indicating whether the column contains a valid Z-Range.
        /// </summary>
        /// <value><c>true</c> if z range is known; otherwise, <c>false</c>.</value>
        public bool? IsZRangeKnown
        {
            get
            {
                if (null == m_TableInfo ||
                    null == m_TableInfo.Table ||
                    null == m_TableInfo.Table.InternalTable)
                {
                    throw new TableInfoException(
                        Session.Current.Resources.GetString(
                        "TeltaTro.Data.SpatialProperty")
                        , m_TableInfo);
                }
                return m_TableInfo.Table.InternalTable.IsZRangeKnown((uint)m_ci.tOrdinal);
            }
        }

        /// <summary>
        /// Gets a nullable value indicating whether the column contains a valid M-Range.
        /// </summary>
        /// <value><c>true</c> if m range is known; otherwise, <c>false</c>.</value>
        public bool? IsMRangeKnown
        {
            get
            {
                if (null == m_TableInfo ||
                    null == m_TableInfo.Table ||
                    null == m_TableInfo.Table.InternalTable)
                {
                    throw new TableInfoException(
                        Session.Current.Resources.GetString(
                        "TeltaTro.Data.SpatialProperty")
                        , m_TableInfo);
                }
                return m_TableInfo.Table.InternalTable.IsMRangeKnown((uint)m_ci.tOrdinal);
            }
        }

        /// <summary>
        /// Gets the Z Range of the column.
        /// </summary>
        /// <value>Returns the height range for the table view</value>
        public DRange ZRange
        {
            get
            {
                if (null == m_TableInfo ||
                    null == m_TableInfo.Table ||
                    null == m_TableInfo.Table.InternalTable)
                {
                    throw new TableInfoException(
                        Session.Current.Resources.GetString(
                        "TeltaTro.Data.SpatialProperty")
                        , m_TableInfo);
                }
                return m_TableInfo.Table.InternalTable.GetZRange((uint)m_ci.tOrdinal);
            }
        }

        /// <summary>
        /// Gets the M Range of the column.
        /// </summary>
        /// <value>The m range.</value>
        public DRange MRange
        {
            get
            {
                if (null == m_TableInfo ||
                    null == m_TableInfo.Table ||
                    null == m_TableInfo.Table.InternalTable)
                {
                    throw new TableInfoException(
                        Session.Current.Resources.GetString(
                        "TeltaTro.Data.SpatialProperty")
                        , m_TableInfo);
                }
                return m_TableInfo.Table.InternalTable.GetMRange((uint)m_ci.tOrdinal);
            }
        }

    }
}
