using System;
using System.Collections;
using TeltaTro.Engine;

namespace TeltaTro.Geometry
{
    /// <summary>
	/// The MultiCurve class represents a collection of one or
	/// more curves stored in the form of a polyline. 
	/// </summary>
	/// <remarks>
	/// <para>The MultiCurve class can use the polyline to represent a multi-linestring,
	/// a multi-spline or a collection of various curves.</para>
	/// <para>The <c>IsLegacyLine</c> property indicates
	/// whether the MultiCurve has the format historically
	/// produced by tools to create polylines using simple
	/// linear segments.</para>
	/// </remarks>
	/// <seealso cref="TeltaTro.Engine.Catalog.SessionCatalog.Search(SearchInfo)"/>
	/// <seealso cref="TeltaTro.Geometry.MultiPoint"/>
	/// <seealso cref="TeltaTro.Data.FeatureColumn"/>
	/// <seealso cref="TeltaTro.CoordSys"/>
	/// <seealso cref="TeltaTro.Geometry.Generic"/>
	/// <seealso cref="TeltaTro.Geometry.MultiPolygon"/>
	/// <seealso cref="TeltaTro.Geometry.Collection"/>
    public sealed class MultiCurve : FeatureGeometry, System.Collections.IEnumerable
	{
        int m_Revision;
        Curve[] m_Curves;
        MultiCurveEditImpl m_MultiCurveEdit;
		bool m_bLine;

		/// <summary>
		/// Create an empty MultiCurve.
		/// </summary>
		/// <param name="coordSys">The coordinate system</param>
        public MultiCurve(CoordSys coordSys)
            : base(coordSys, false)
        {
            GeoObjectWrapper.mGeoObject geo = GeoObjectWrapper.mGeoObject.CreateEmptyObj(GeoObjectWrapper.eObjectType.POLYLINE);
            this.Initialize(geo);
        }

        /// <summary>
        /// Create a MultiCurve with a single curve.  Uses the same type for all segments.
        /// </summary>
        /// <param name="coordSys">The coordinate system</param>
        /// <param name="type">The type of all curve segments</param>
        /// <param name="points">The control points of the curve</param>
		public MultiCurve(CoordSys coordSys, CurveSegmentType type, DPoint[] points)
            :
            base(coordSys, false)
        {
            this.CreateMultiCurveInternal(coordSys, type, points, null, null, points != null ? points.Length : 0);
        }

		/// <summary>
		/// Create a MultiCurve with a single curve.
		/// </summary>
		/// <param name="coordSys">The coordinate system</param>
		/// <param name="type">The type of all curve segments</param>
		/// <param name="points">The control points of the curve</param>
		/// <param name="numNodes">The number of control points.  0 for empty multi_curve.  -1 for all.</param>
        public MultiCurve(CoordSys coordSys, CurveSegmentType type, DPoint[] points, int numNodes)
            :
            base(coordSys, false)
        {
            this.CreateMultiCurveInternal(coordSys, type, points, null, null, numNodes);
        }

        /// <summary>
        /// Create a MultiCurve with a single curve.  Uses the same type for all segments.
        /// </summary>
        /// <param name="coordSys">The coordinate system</param>
        /// <param name="type">The type of all curve segments</param>
        /// <param name="points">The control points of the curve</param>
        /// <param name="zValues">The 3D values of the control points.  Pass null if the CoordSys is two dimensional.</param>
        /// <param name="mValues">The linear measures of the control points.  Pass null if the MultiCurve is not measured</param>
        public MultiCurve(CoordSys coordSys, CurveSegmentType type, DPoint[] points, double[] zValues, double[] mValues)
            :
            base(coordSys, false)
        {
            this.CreateMultiCurveInternal(coordSys, type, points, zValues, mValues, points != null ? points.Length : 0);
        }

		/// <summary>
		/// Create a MultiCurve with a single curve.
		/// </summary>
		/// <param name="coordSys">The coordinate system</param>
		/// <param name="type">The type of all curve segments</param>
		/// <param name="points">The control points of the curve</param>
		/// <param name="zValues">The 3D values of the control points.  Pass null if the CoordSys is two dimensional.</param>
		/// <param name="mValues">The linear measures of the control points.  Pass null if the MultiCurve is not measured</param>
		/// <param name="numNodes">The number of control points.  0 for empty multi_curve.  -1 for all.</param>
        public MultiCurve(CoordSys coordSys, CurveSegmentType type, DPoint[] points, double[] zValues, double[] mValues, int numNodes)
            :
            base(coordSys, false)
        {
            this.CreateMultiCurveInternal(coordSys, type, points, zValues, mValues, numNodes);
        }

        /// <summary>
        /// numNodes must not be 0, since an empty MultiCurve comes from the CoordSys-only
        /// constructor. Only linear segments can be built, and any other defined type is rejected
        /// as well.
        /// </summary>
        private void CreateMultiCurveInternal(CoordSys coordSys, CurveSegmentType type, DPoint[] points, double[] zValues, double[] mValues, int numNodes)
        {
            // The point, Z and M arrays are checked against numNodes before anything else.
            ThrowIfLengthMismatch(points, zValues, mValues, numNodes);

            if (numNodes == 0)
                throw new System.ArgumentException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidNumNodes"));

            if (!Enum.IsDefined(typeof(CurveSegmentType), type))
                throw new System.ArgumentOutOfRangeException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) +
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidCurveSegmentType"));

            GeoObjectWrapper.mGeoObject geo = null;
            if (type == CurveSegmentType.Linear)
                geo = GeoObjectWrapper.mGeoObject.CreateObjWithData(GeoObjectWrapper.eObjectType.POLYLINE, points,
                    coordSys.GetInternal(), zValues, mValues, numNodes);
            else
                throw new System.ArgumentOutOfRangeException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) +
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidCurveSegmentType"));

            this.Initialize(geo);
        }

		/// <summary>
		/// Create the MultiCurve from a CurveSegmentList.
		/// </summary>
		/// <remarks>
		/// If the CurveSegmentList is empty, the MultiCurve will be empty with one empty curve.
		/// </remarks>
		/// <param name="coordSys">The coordinate system of the MultiCurve</param>
		/// <param name="curveSegmentList">The CurveSegmentList</param>
		/// <seealso cref="TeltaTro.Geometry.CurveSegmentList"/>
        public MultiCurve(CoordSys coordSys, CurveSegmentList curveSegmentList)
            :
            base(coordSys, false)
        {
            if (!curveSegmentList.IsValid)
                throw new System.ArgumentException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) +
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry",
                        curveSegmentList.TypeName));
            else if (curveSegmentList.IsEmpty)
                throw new System.ArgumentException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) +
                    Session.Current.Resources.GetString("TeltaTro.Geometry.EmptyGeometry"));
        
            GeoObjectWrapper.mGeoObject geo = GeoObjectWrapper.mGeoObject.CreateEmptyObj(GeoObjectWrapper.eObjectType.POLYLINE);
            // The polyline is filled and finished before any reprojection, so the conversion runs
            // on complete data.
            geo.InsertPoly(curveSegmentList.GetInternal(), curveSegmentList.GeoObjectSection);
            geo.Finish(true, true);
            // When the segment list uses another CoordSys, the finished object is reprojected from
            // that system into this MultiCurve's CoordSys.
            if (coordSys != curveSegmentList.CoordSys)
            {
                CoordSysWrapper.mCoordSys legacyCoordSys = this.CoordSys.GetInternal();
                CoordSysWrapper.mCoordSys segmentListCoordSys = curveSegmentList.CoordSys.GetInternal();
                geo.Sys1ToSys2(segmentListCoordSys, legacyCoordSys);
            }
            this.Initialize(geo);
        }

		/// <summary>
		/// Create the MultiCurve from an array of CurveSegmentLists.
		/// </summary>
		/// <remarks>
		/// If each of the CurveSegmentLists are empty, the MultiCurve will be empty with one empty curve.<br/>
		/// If the array of CurveSegmentLists has a length of 0, an exception will be thrown <br/>
		/// If the array of CurveSegmentLists contains less than 0 or more than 255 segments, an exception will be thrown.<br/>
		/// </remarks>
		/// <param name="coordSys">The coordinate system of the MultiCurve</param>
		/// <param name="curveSegmentLists">The array of CurveSegmentLists</param>
		/// <seealso cref="TeltaTro.Geometry.CurveSegmentList"/>
        public MultiCurve(CoordSys coordSys, CurveSegmentList[] curveSegmentLists)
            :
            base(coordSys, false)
        {
            if (curveSegmentLists.Length == 0)
                throw new System.ArgumentException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) +
                    Session.Current.Resources.GetString("TeltaTro.Geometry.EmptyGeometry"));

            // The loop stops at the first non-empty list. Lists after it are not checked for
            // validity here.
            bool bAllEmpty = true;
            for (int i = 0; i < curveSegmentLists.Length; i++)
            {
                if (!curveSegmentLists[i].IsValid)
                    throw new System.ArgumentException(
                        Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) + 
                        Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry",
                            curveSegmentLists[i].TypeName));
                else if (!curveSegmentLists[i].IsEmpty)
                {
                    bAllEmpty = false;
                    break;
                }
            }

            // The MultiCurve is rejected when every list is empty, or when every list up to the
            // first invalid one is empty.
            if (bAllEmpty)
                throw new System.ArgumentException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) +
                    Session.Current.Resources.GetString("TeltaTro.Geometry.EmptyGeometry"));

            // Insert each into a pline object
            GeoObjectWrapper.mGeoObject geo = GeoObjectWrapper.mGeoObject.CreateEmptyObj(GeoObjectWrapper.eObjectType.POLYLINE);
            CoordSysWrapper.mCoordSysXForm cxform = null;
            CoordSys lastCoordSys = null;
            for (int i = 0; i < curveSegmentLists.Length; i++)
            {
                // Empty lists are skipped entirely, so their CoordSys is never read to build a
                // transform.
                if (!curveSegmentLists[i].IsEmpty)
                {
                    // can't always just initialize the legacyCoordSysToSegmentListCoordSys 
                    // xform at the beginning of this method, because it might 
                    // throw an exception if one of the segments is empty with a bad
                    // coordsys.  But always initialize when needed.
                    if (coordSys != curveSegmentLists[i].CoordSys)
                    {
                        // A new transform is built when no transform exists yet, or when the
                        // source CoordSys differs from the last one used. Otherwise
                        // the existing transform is reused.
                        if (cxform == null || curveSegmentLists[i].CoordSys != lastCoordSys)
                        {
                            cxform = CoordSysWrapper.mCoordSysXForm.InitCXFORM(curveSegmentLists[i].CoordSys.GetInternal(), this.CoordSys.GetInternal());
                            lastCoordSys = curveSegmentLists[i].CoordSys;
                        }
                        geo.InsertPoly(curveSegmentLists[i].GetInternal(), curveSegmentLists[i].GeoObjectSection, cxform);
                    }
                    else
                        geo.InsertPoly(curveSegmentLists[i].GetInternal(), curveSegmentLists[i].GeoObjectSection);
                }
            }

            geo.Finish(true, true);
            this.Initialize(geo);
        }


        internal MultiCurve(CoordSys coordSys, GeoObjectWrapper.mGeoObject geoObject, bool bTransient)
            : base(coordSys, bTransient)
        {
            if (geoObject.IsLinear())
            {
                GeoObjectWrapper.mGeoObject geo;
                if (geoObject.IsPline())
                {
                    geo = geoObject;
                }
                else
                {
                    // A linear object that is not already a polyline is converted into a polyline
                    // node object before it is used.
                    geo = GeoObjectWrapper.mGeoObject.CreateNodeObject(geoObject, false, 100);
                }
                this.Initialize(geo);
				// The line flag is set after Initialize on purpose, because Initialize always
				// clears m_bLine.
				if (geoObject.IsLine())
				{
					m_bLine = true;
				}
            }
            else
                throw new System.ArgumentException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) + 
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeoObject"));
        }

        internal MultiCurve(FeatureGeometryCollection parent)
            : base(parent)
        {
            if (!parent.IsValid)
                throw new System.ArgumentException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) +
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", parent.TypeName));

            GeoObjectWrapper.mGeoObject parentgeo = parent.GetInternal();
            // A MultiCurve can be taken from a parent only when the parent's geo object holds a
            // polyline.
            if (!parentgeo.HasPline())
                throw new System.ArgumentException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidParent"));
            GeoObjectWrapper.mGeoObject geo = parentgeo.Pline();

            this.Initialize(geo);
            // Must do this in constructor, do not wait until this is modified
            parent.GeoObjectEdited += new Geometry.GeoObjectEditHandler(this.GeoObjectEditedCallback);
        }
        #region Constructor methods


		/// <summary>
		/// Creates an MultiCurve consisting of a single linear segment.
		/// </summary>
		/// <param name="coordSys">The coordinate system</param>
		/// <param name="begPoint">The first point of the line</param>
		/// <param name="endPoint">The last point</param>
		/// <returns>A new MultiCurve defining a line segment.</returns>
        public static MultiCurve CreateLine(CoordSys coordSys, DPoint begPoint, DPoint endPoint)
        {
			DPoint[] points = new DPoint[2];
			points[0] = new DPoint(begPoint.x, begPoint.y);
			points[1] = new DPoint(endPoint.x, endPoint.y);
            MultiCurve curve = new MultiCurve(coordSys, CurveSegmentType.Linear, points);
            // This is set after construction for the same reason, since Initialize inside the
            // constructor resets m_bLine to false.
            curve.m_bLine = true;
			return curve;
        }


        #endregion
        /// <summary>
        /// Only polyline geo objects are accepted. Anything else is rejected before SetInternal
        /// runs.
        /// </summary>
        private void Initialize(GeoObjectWrapper.mGeoObject internalGeoObj)
        {
			if (internalGeoObj.IsPline())
			{
				this.SetInternal(internalGeoObj);
			}
			else
				throw new System.ArgumentException( Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) + Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeoObject"));
            this.SetInternal(internalGeoObj);
			this.Initialize();
        }
        private void Initialize()
        {
            // One Curve wrapper is built per curve, and the revision is reset. This makes any
            // enumerator taken from an earlier state out of date.
            m_Curves = new Curve[this.CurveCount];
            for (int i = 0; i < this.CurveCount; i++)
            {
                m_Curves[i] = new Curve(this, i, true);
            }
            m_Revision = 0;
            m_bLine = false;
        }

        private void GeoObjectEditedCallback(object sender, System.EventArgs e)
        {
            GeoObjectEditEventArgs args = e as GeoObjectEditEventArgs;
            // Edit events raised by this MultiCurve itself are ignored, which stops it from
            // reacting to its own notifications.
            if (sender as Geometry == this) return;
            eEditReason editReason = args.EditReason;
            switch (editReason)
            {
                case eEditReason.ObjectFinished:
                    // Editing finishes only when the root parent reports that it is finished. A
                    // finish event from any other sender has no effect here.
                    if (HasGeometryParent && RootGeometryParent == sender)
                    {
                        EditingReallyComplete();
                    }
                    break;
                default:
                    break;
            }
        }

		/// <summary>
		/// Returns a copy of the MultiCurve.
		/// </summary>
		/// <returns>A new MultiCurve identical to this one.</returns>
		public MultiCurve CopyMultiCurve()
		{
			this.CheckValid();
            if (this.IsEditing)
                throw new System.InvalidOperationException( Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));

			GeoObjectWrapper.mGeoObject copyPoly = 
				new GeoObjectWrapper.mGeoObject(this.GetInternal());
			
			return new MultiCurve(this.CoordSys, copyPoly, false);
		}

		/// <summary>
		/// Returns a copy of the MultiCurve with a new coordinate system.
		/// </summary>
		/// <param name="coordSys">The new CoordSys.</param>
		/// <returns>A new MultiCurve with the given CoordSys.</returns>
		public MultiCurve CopyMultiCurve(CoordSys coordSys)
		{
			this.CheckValid();
            if (this.IsEditing)
                throw new System.InvalidOperationException( Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));
			
			CoordSysWrapper.mCoordSys sourceCoordSys = this.CoordSys.GetInternal();
			CoordSysWrapper.mCoordSys destCoordSys = coordSys.GetInternal();

			GeoObjectWrapper.mGeoObject copyPoly = 
				new GeoObjectWrapper.mGeoObject(this.GetInternal());
			copyPoly.Sys1ToSys2(sourceCoordSys, destCoordSys);
            return new MultiCurve(coordSys, copyPoly, false);
		}

        /// <summary>
        /// Gets an IGeometryEdit interface for a MultiCurve object.
        /// </summary>
        /// <remarks>
        /// <para>This method returns the same object as <c>GetMultiCurveEditor()</c>.</para>
        /// </remarks>
        /// <returns>A reference to an IMultiCurveEdit interface that can be
        /// used to build and modify the MultiCurve.</returns>
        /// <exception cref="System.InvalidOperationException">The
        /// Geometry is empty.</exception>
        /// <seealso cref="Geometry.GetGeometryEditor()"/>
        public override IGeometryEdit GetGeometryEditor()
        {
			this.CheckValid();
			return this.GetMultiCurveEditor();
        }

        /// <summary>
        /// Gets an IMultiCurveEdit interface for a MultiCurve object.
        /// </summary>
        /// <remarks>
        /// <para>This method returns the same object as <c>GetGeometryEditor()</c>.</para>
        /// </remarks>
        /// <returns>A reference to an IMultiCurveEdit interface that can be
        /// used to build and modify the MultiCurve.</returns>
        /// <exception cref="System.InvalidOperationException">The
        /// Geometry is empty.</exception>
        /// <seealso cref="Geometry.GetGeometryEditor()"/>
        public IMultiCurveEdit GetMultiCurveEditor()
        {
			this.CheckValid();
			if (this.IsEditable)
            {
                if (m_MultiCurveEdit == null)
                    m_MultiCurveEdit = new MultiCurveEditImpl(this);
                if (!IsEditing)
                    this.SetEditMode = true;
                return m_MultiCurveEdit;
            }
            else
                throw new System.InvalidOperationException( Session.Current.Resources.GetString("TeltaTro.Geometry.NotEditable", TypeName));
        }
        internal override GeoObjectWrapper.mGeoObject GetInternal()
        {
			CheckValid();
			GeoObjectWrapper.mGeoObject geo = base.GetInternal();
            // When the stored object is a multipolygon, only its polyline part is exposed. A
            // multipolygon with no polyline part is treated as impossible and throws.
            if (geo.Type() == GeoObjectWrapper.eObjectType.MULTIPLGN)
                if (geo.HasPline())
                    return geo.Pline();
                else
                    throw new System.InvalidProgramException();
            return geo;
        }
		/// <summary>
		/// Tells the MultiCurve object that any editing with an editor obtained from
		/// it is complete, and that it is to save any changes made.
		/// </summary>
		/// <seealso cref="Geometry.EditingComplete()"/>
		/// <seealso cref="GetMultiCurveEditor()"/>
        public override void EditingComplete()
        {
			CheckValid();
			if (IsEditing)
            {
                // A MultiCurve that is a part of another geometry cannot finish editing by itself.
                // Its root parent has to finish instead.
                if (IsGeometryPart)
                    throw new System.InvalidOperationException( Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidEditingComplete",
                        TypeName, RootGeometryParent.TypeName));
                EditingReallyComplete();
            }
		}

        /// <summary>
        /// This leaves edit mode first, then notifies listeners, then finishes the geo object. The
        /// Curve wrappers are rebuilt last so they match the finished curve count.
        /// </summary>
        private void EditingReallyComplete()
        {
            if (IsEditing)
            {
                SetEditMode = false;
                GeoObjectEditEventArgs e = new GeoObjectEditEventArgs(
                    eEditReason.ObjectFinished, 0, 0);
                EditsMade(this, e);
                this.Finish();
                m_Curves = new Curve[this.CurveCount];
                for (int i = 0; i < this.CurveCount; i++)
                {
                    m_Curves[i] = new Curve(this, i, true);
                }
                // The line flag is recomputed from the finished shape. It can stay true only if it
                // was already true and the shape still has one curve with two control points.
                m_bLine = this.IsLegacyLine;
            }
        }

        /// <summary>
        /// The type is always GeometryType.MultiCurve
        /// </summary>
        public override GeometryType Type
        {
            get { return GeometryType.MultiCurve; }
        }

        /// <summary>
        /// The type name of the MultiCurve.
        /// </summary>
        /// <value>Returns "MultiCurve".</value>
        public override string TypeName
        {
            get { return "MultiCurve"; }
        }

        /// <summary>
		/// The dimension of the Geometry.
		/// </summary>
		/// <value>The dimension of the Geometry (always 1 for a MultiCurve).</value>
		public override int GeometryDimension
		{
            get
            {
                CheckValid();
                return 1;

            }
		}

		/// <summary>
		/// The number of curves in the MultiCurve.
		/// </summary>
		public int CurveCount
		{
			get
			{
				this.CheckValid();
				return this.GetInternal().NumPolylines();
			}
		}

		/// <summary>
		/// The total number of curve segments in the MultiCurve.
		/// </summary>
		public int CurveSegmentTotal
		{
			get
			{
				this.CheckValid();
				int i, n=0;
				for (i=0; i<CurveCount; i++)
				{
					n += this[i].CurveSegmentCount;
				}
				return n;
			}
		}


		/// <summary>
		/// The total number of control points in the MultiCurve.
		/// </summary>
		public int ControlPointTotal
		{
			get
			{
				this.CheckValid();
				return this.GetInternal().NumNodes();
			}
		}


		/// <summary>
		/// Returns whether the MultiCurve seems to have the format historically
		/// used by tools to store polylines as a set of linear segments.
		/// </summary>
		/// <remarks>
		/// MultiCurve objects have a format described as a PolyCurve Set
		/// in the OpenGIS specification, and historically the TeltaTro tools
		/// have always stored polylines as a set of one or more linear segments.
		/// New format MultiCurve objects may be estimated to be in the old
		/// format if they have the linear segment format.  That is this property
		/// returns true if the MultiCurve has exactly one curve segment, and
		/// that curve segment has exactly two control points.
		/// </remarks>
		public bool IsLegacyLine
		{
			get
			{
				this.CheckValid();
				// This is a one-way latch: once the shape stops being a single curve with two
				// points, the flag stays false even if the shape later qualifies again.
				m_bLine = m_bLine && this.CurveCount == 1 && this.ControlPointTotal == 2;
				return m_bLine;
			}
		}

		/// <summary>
		/// Returns the total length around the MultiCurve.
		/// </summary>
		/// <param name="units">The units to use for the calculation</param>
		/// <returns>The total length around the MultiCurve.</returns>
        public double Length(DistanceUnit units)
        {
        	this.CheckValid();

            if (!Enum.IsDefined(typeof(DistanceUnit), units))
                throw new System.ArgumentOutOfRangeException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));

            CoordSysWrapper.mCoordSys coordSys = this.CoordSys.GetInternal();

			return GetInternal().Length(coordSys, units);
        }


        /// <summary>
        /// Returns the total length around the MultiCurve.
        /// </summary>
        /// <param name="units">The units to use for the calculation</param>
        /// <param name="type">Cartesian or spherical distance calculation</param>
        /// <returns>The total length around the MultiCurve.</returns>
        public double Length(DistanceUnit units, DistanceType type)
        {
			this.CheckValid();

            if (!Enum.IsDefined(typeof(DistanceUnit), units))
                throw new System.ArgumentOutOfRangeException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));

            if (!Enum.IsDefined(typeof(DistanceType), type))
                throw new System.ArgumentOutOfRangeException(
                    Session.Current.Resources.GetString( "Teltatro.Geometry.InvalidDistanceType"));

            // Cartesian distance is refused in longitude/latitude systems, and spherical distance
            // is refused in non-earth systems.
            if (this.CoordSys.Type == CoordSysType.LongLat && type == DistanceType.Cartesian)
                throw new System.InvalidOperationException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));
            else if (this.CoordSys.Type == CoordSysType.NonEarth && type == DistanceType.Spherical)
                throw new System.InvalidOperationException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));

            CoordSysWrapper.mCoordSys coordSys = this.CoordSys.GetInternal();

            return GetInternal().Length(coordSys, units, type);
        }


		/// <summary>
		/// Returns the proportion of the MultiCurve's length that overlaps
		/// the given MultiPolygon.
		/// </summary>
		/// <param name="geometry">The MultiPolygon to overlap with</param>
		/// <returns>The proportion.</returns>
		public double ProportionOverlap(MultiPolygon geometry)
		{
			this.CheckValid();

			if (!geometry.IsValid)
                throw new System.ArgumentException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry",
                        geometry.TypeName));

			if (IsEditing || geometry.IsEditing)
				throw new System.InvalidOperationException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));

			double result = 0;

			// An empty MultiCurve or one of zero length returns 0, which avoids dividing by zero
			// below.
			if (IsEmpty || Length(DistanceUnit.Meter) == 0)
				return result;

			GeoObjectWrapper.mGeoObject geo2 = geometry.GetInternal();
			GeoObjectWrapper.mGeoObject geo = this.GetInternal();
			// The polygon is copied before it is reprojected, so the caller's MultiPolygon is
			// never changed.
			if (this.CoordSys != geometry.CoordSys)
			{
				CoordSysWrapper.mCoordSys coordSys2 = geometry.CoordSys.GetInternal();
				geo2 = new GeoObjectWrapper.mGeoObject(geometry.GetInternal());
				geo2.Sys1ToSys2(coordSys2, this.CoordSys.GetInternal());
			}
            CoordSysWrapper.mCoordSys sys = this.CoordSys.GetInternal();
			// The result is the overlap length divided by the total length, both in meters. For
			// example, 250 m inside the polygon out of 1000 m gives 0.25.
			result = GeoObjectWrapper.mGeoObject.OverlapObjects(geo, geo2, sys).Length(
                sys, DistanceUnit.Meter) 
                / geo.Length(sys, DistanceUnit.Meter);

			return result;
		}

        /// <summary> Overlays the nodes of a MultiCurve with another one. </summary>
        /// <param name="geometry"> MultiCurve to overlay nodes with for querying </param>
        /// <returns> A MultiCurve containing all the overlayed nodes. </returns>
        public MultiCurve OverlayNodes(MultiCurve geometry)
        {
            this.CheckValid();

            if (!geometry.IsValid)
                throw new System.ArgumentException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry",
                        geometry.TypeName));
            
            if (IsEditing || geometry.IsEditing)
                throw new System.InvalidOperationException( Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));

            GeoObjectWrapper.mGeoObject geo2 = geometry.GetInternal();
            CoordSysWrapper.mCoordSys sys = this.CoordSys.GetInternal();
            // The other geometry is copied and reprojected into this CoordSys, so its stored
            // object is never changed and the result is in this CoordSys.
            if (this.CoordSys != geometry.CoordSys)
            {
                CoordSysWrapper.mCoordSys coordSys2 = geometry.CoordSys.GetInternal();
                geo2 = new GeoObjectWrapper.mGeoObject(geometry.GetInternal());
                geo2.Sys1ToSys2(coordSys2, sys);
            }

            GeoObjectWrapper.mGeoObject result =
                GeoObjectWrapper.mGeoObject.OverlayNodes(
                GetInternal(), geo2, sys);

            return new MultiCurve(this.CoordSys, result, false);
        }

        /// <summary> Overlays the nodes of a MultiCurve with a MultiPolygon. </summary>
        /// <param name="geometry"> MultiPolygon to overlay nodes with for querying </param>
        /// <returns> A MultiCurve containing all the overlayed nodes. </returns>
        public MultiCurve OverlayNodes(MultiPolygon geometry)
        {
            this.CheckValid();

            if (!geometry.IsValid)
                throw new System.ArgumentException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry",
                        geometry.TypeName));

            if (IsEditing || geometry.IsEditing)
                throw new System.InvalidOperationException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));
            GeoObjectWrapper.mGeoObject geo2 = geometry.GetInternal();
            CoordSysWrapper.mCoordSys sys = this.CoordSys.GetInternal();
            // The other geometry is copied before reprojection here too, so the caller's object is
            // not changed.
            if (this.CoordSys != geometry.CoordSys)
            {
                CoordSysWrapper.mCoordSys coordSys2 = geometry.CoordSys.GetInternal();
                geo2 = new GeoObjectWrapper.mGeoObject(geometry.GetInternal());
                geo2.Sys1ToSys2(coordSys2, sys);
            }

            GeoObjectWrapper.mGeoObject result =
                GeoObjectWrapper.mGeoObject.OverlayNodes(
                GetInternal(), geo2, sys);

            return new MultiCurve(this.CoordSys, result, false);
        }

        /// <summary> Intersects nodes of a MultiCurve with another one. </summary>
        /// <param name="geometry"> MultiCurve to intersect nodes with for querying </param>
        /// <param name="intersect"> Node querying method </param>
        /// <returns> A MultiPoint containing all the intersecting nodes. </returns>
        public MultiPoint IntersectNodes(MultiCurve geometry, IntersectTypes intersect)
        {
            this.CheckValid();

            if (!geometry.IsValid)
                throw new System.ArgumentException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry",
                        geometry.TypeName));

            if (IsEditing || geometry.IsEditing)
                throw new System.InvalidOperationException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));
            
            GeoObjectWrapper.mGeoObject geo2 = geometry.GetInternal();
            CoordSysWrapper.mCoordSys sys = this.CoordSys.GetInternal();
            // The nodes are compared in this MultiCurve's CoordSys. The argument is copied before
            // it is converted.
            if (this.CoordSys != geometry.CoordSys)
            {
                CoordSysWrapper.mCoordSys coordSys2 = geometry.CoordSys.GetInternal();
                geo2 = new GeoObjectWrapper.mGeoObject(geometry.GetInternal());
                geo2.Sys1ToSys2(coordSys2, sys);
            }

            GeoObjectWrapper.mGeoObject result =
                GeoObjectWrapper.mGeoObject.IntersectNodes2(
                GetInternal(), geo2, sys, (int)intersect);

            return new MultiPoint(this.CoordSys, result, false);
        }

        /// <summary> Intersects nodes of a MultiCurve with a MultiPolygon. </summary>
        /// <param name="geometry"> MultiPolygon to intersect nodes with for querying </param>
        /// <param name="intersect"> Node querying method </param>
        /// <returns> A MultiPoint containing all the intersecting nodes. </returns>
        public MultiPoint IntersectNodes(MultiPolygon geometry, IntersectTypes intersect)
        {
            this.CheckValid();

            if (!geometry.IsValid)
                throw new System.ArgumentException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry",
                        geometry.TypeName));

            if (IsEditing || geometry.IsEditing)
                throw new System.InvalidOperationException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));
            GeoObjectWrapper.mGeoObject geo2 = geometry.GetInternal();
            CoordSysWrapper.mCoordSys sys = this.CoordSys.GetInternal();
            // The polygon is copied before conversion into this CoordSys, as in the other overlay
            // methods.
            if (this.CoordSys != geometry.CoordSys)
            {
                CoordSysWrapper.mCoordSys coordSys2 = geometry.CoordSys.GetInternal();
                geo2 = new GeoObjectWrapper.mGeoObject(geometry.GetInternal());
                geo2.Sys1ToSys2(coordSys2, sys);
            }

            GeoObjectWrapper.mGeoObject result =
                GeoObjectWrapper.mGeoObject.IntersectNodes2(
                GetInternal(), geo2, sys, (int)intersect);

            return new MultiPoint(this.CoordSys, result, false);
        }


		/// <summary>
		/// Returns whether all the end points of the curves in the MultiCurve are closed or
		/// shared, else if a MultiCurve is really made up of several disjoint contiguous
		/// multicurves.
		/// </summary>
		/// <value>True if contiguous; else false</value>
		/// <value>True if the MultiCurve is empty.</value>
		public bool IsContiguous
		{
			get
			{
				this.CheckValid();

				GeoObjectWrapper.mGeoObject geo = this.GetInternal();
				CoordSysWrapper.mCoordSys coordSys = this.CoordSys.GetInternal();

				return geo.IsContiguous(coordSys);
			}
		}

		/// <summary>
		/// Returns whether the MultiCurve has any branch nodes of valence > 2.
		/// </summary>
		/// <value>True if branched; else false.</value>
		/// <value>True if the MultiCurve is empty.</value>
		public bool IsBranched
		{
			get
			{
				this.CheckValid();

				GeoObjectWrapper.mGeoObject geo = this.GetInternal();
				CoordSysWrapper.mCoordSys coordSys = this.CoordSys.GetInternal();

				return geo.IsBranched(coordSys);
			}
		}

		/// <summary>
		/// Gets an enumerator over the curves of the MultiCurve.
		/// </summary>
		/// <returns>A new enumerator.</returns>
		public ICurveEnumerator GetEnumerator()
		{
			this.CheckValid();
			return new CurveEnumerator(this, m_Revision);
		}


        System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			this.CheckValid();
			return this.GetEnumerator();
		}

		internal int Revision
		{
			get
			{
				this.CheckValid();
				return m_Revision;
			}
		}

		private int CheckCurveIndex(int curveIndex)
		{
			if (curveIndex < 0 || curveIndex >= this.CurveCount)
				throw new System.IndexOutOfRangeException( Session.Current.Resources.GetString("TeltaTro.Geometry.CurveIndex"));
			return curveIndex;
		}

        /// <summary>
		/// Gets the curve at the given index (0..CurveCount-1).
		/// </summary>
		/// <remarks><para>The Curve object may be read/write during editing.  However it may only
		/// be manipulated while context of the MultiCurve's editor is in effect.</para></remarks>
		public Curve this[int index]
		{
			get
			{
				this.CheckValid();

				int i = this.CheckCurveIndex(index);
				// When no wrapper array exists, a fresh Curve is returned on each call. Such a
				// Curve will not match by reference in ContainsCurveRef.
				if (m_Curves == null)
					return new Curve(this, i, true);
				else if (m_Curves[index] == null)
					m_Curves[index] = new Curve(this, i, true);

				return m_Curves[index];
			}
		}

		/// <summary>
		/// Returns whether the given Curve object is a member curve of the
		/// MultiCurve.
		/// </summary>
		/// <remarks>Uses reference equality and not value equality.</remarks>
		/// <param name="curve">The curve sought</param>
		/// <returns>True if contained; else false.</returns>
		public bool ContainsCurveRef(Curve curve)
		{
			this.CheckValid();

			int index;
			return this.ContainsCurveRef(curve, out index);
		}

		/// <summary>
		/// Returns whether the given Curve object is a member curve of the
		/// MultiCurve, and its position.
		/// </summary>
		/// <remarks>Uses reference equality and not value equality.</remarks>
		/// <param name="curve">The curve sought</param>
		/// <param name="index">Its index or -1 if not found.</param>
		/// <returns>True if contained; else false.</returns>
		public bool ContainsCurveRef(Curve curve, out int index)
		{
			this.CheckValid();

			if (!curve.IsValid)
                throw new System.ArgumentException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", curve.TypeName));

			bool bReturn = false;
			index = -1;
			// The search stops at the first match, and index stays -1 when nothing matches.
			for (int i=0; i < this.CurveCount && bReturn == false; i++)
			{
				// Only the cached wrappers are compared, so a Curve built outside this array never
				// counts as a member.
				if (Object.ReferenceEquals(curve, m_Curves[i]))
				{
					bReturn = true;
					index = i;
				}
			}
			return bReturn;
		}

		#region MultiCurveEditImpl interface

		internal ICurveEdit CreateCurve()
		{
			this.CheckValid();
			this.ThrowIfNotEditing();

			int curveIndex = this.CurveCount;
			GeoObjectWrapper.mGeoObject geoObj = this.GetInternal();
            CoordSysWrapper.mCoordSys sys = this.CoordSys.GetInternal();

			// If adding the curve fails, this MultiCurve is invalidated before the exception is
			// thrown, so a half-built state cannot be used.
			if (geoObj.AddPoly(0, ref curveIndex))
			{
				this.ExpandCurves();
				return m_Curves[m_Curves.Length-1].GetCurveEditor();
			}
			else
			{
				this.SetInvalid();
				throw new System.ObjectDisposedException( Session.Current.Resources.GetString("TeltaTro.Geometry.InternalError"));
			}
		}



		internal void AddCurve(CurveSegmentType type, DPoint[] Nodes, double[] zValues, 
			double[] mValues, int numNodes)
		{
			this.CheckValid();
			this.ThrowIfNotEditing();
            ThrowIfLengthMismatch(Nodes, zValues, mValues, numNodes);

			if (!Enum.IsDefined(typeof(CurveSegmentType), type))
				throw new System.ArgumentOutOfRangeException( Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidCurveSegmentType"));
            else if (type != CurveSegmentType.Linear)
                throw new System.ArgumentOutOfRangeException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.OnlyLineString"));

			// A node count of 0 adds a single empty curve rather than failing.
			if (numNodes == 0)
			{
				this.CreateCurve();
				return;
			}

			int curveIndex = this.CurveCount;
			GeoObjectWrapper.mGeoObject geoObj = this.GetInternal();
            CoordSysWrapper.mCoordSys sys = this.CoordSys.GetInternal();

			LPoint[] lNodes = new LPoint[numNodes];
			// User coordinates are converted to system coordinates before the nodes are inserted,
			// and this relies on numNodes being at most the length of Nodes.
			sys.UserToSys(Nodes, lNodes, numNodes);

			if (geoObj.InsertNodes(curveIndex, 0, lNodes, numNodes, zValues, mValues, false))
			{
				this.ExpandCurves();
			}
			else
			{
				this.SetInvalid();
				throw new System.ObjectDisposedException( Session.Current.Resources.GetString("TeltaTro.Geometry.InternalError"));
			}
		}

		internal void AddCurve(CurveSegmentList curve)
		{
			this.CheckValid();
			if (!curve.IsValid)
				throw new System.ArgumentException( Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", curve.TypeName));

			this.ThrowIfNotEditing();

			if (curve.IsEmpty)
			{
				this.CreateCurve();
				return;
			}

            // Deal with coordinate system differences
			GeoObjectWrapper.mGeoObject geoObj = this.GetInternal();
            // The transform is applied while the polyline is inserted, so the source list is not
            // modified.
            if (this.CoordSys != curve.CoordSys)
            {
                CoordSysWrapper.mCoordSysXForm cxform =
                    CoordSysWrapper.mCoordSysXForm.InitCXFORM(curve.CoordSys.GetInternal(), this.CoordSys.GetInternal());
                geoObj.InsertPoly(curve.GetInternal(), curve.GeoObjectSection, cxform);
            }
            else
			    geoObj.InsertPoly(curve.GetInternal(), curve.GeoObjectSection);
			
			this.ExpandCurves();
		}

		internal void AddCurve(CurveSegment Nodes)
		{
			this.CheckValid();
			if (!Nodes.IsValid)
				throw new System.ArgumentException( Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", Nodes.TypeName));

			this.ThrowIfNotEditing();

			if (Nodes.IsEmpty)
			{
				this.CreateCurve();
				return;
			}

			int curveIndex = this.CurveCount;
			GeoObjectWrapper.mGeoObject geoObj = this.GetInternal();
            CoordSysWrapper.mCoordSys sys = this.CoordSys.GetInternal();

			int numNodes = Nodes.ControlPointCount;
			DPoint[] points = Nodes.SamplePoints();
			double[] zVals = Nodes.SampleZValues();
			double[] mVals = Nodes.SampleMValues();

			// Sample points are converted in place into this CoordSys before they are added. The Z
			// and M values are passed on unchanged.
			if (this.CoordSys != Nodes.CoordSys)
            {
                CoordSysWrapper.mCoordSysXForm cxform =
                    CoordSysWrapper.mCoordSysXForm.InitCXFORM(Nodes.CoordSys.GetInternal(), this.CoordSys.GetInternal());
				cxform.User1ToUser2(points, points, points.Length);
            }

			// This passes points.Length, not ControlPointCount, as the node count.
			this.AddCurve(CurveSegmentType.Linear, points, zVals, mVals, points.Length);
		}

		void ExpandCurves()
		{
			// The Curve array grows by exactly one slot. This relies on the geo object having just
			// gained exactly one curve at the end.
			Curve[] newCurves = new Curve[m_Curves.Length + 1];
			for (int i = 0; i < m_Curves.Length; i++)
				newCurves[i] = m_Curves[i];
			m_Curves = newCurves;

			// The new Curve wrapper takes the last index reported by the geo object, so the add
			// must already have happened before this runs.
			int iCurveEdited = this.CurveCount-1;
			m_Curves[m_Curves.Length-1] = new Curve(this, iCurveEdited, true);

			// Listeners are told that one section was added at the new index. The revision then
			// changes, which marks earlier enumerators as out of date.
			GeoObjectEditEventArgs e = new GeoObjectEditEventArgs(
				eEditReason.SectionAdded, iCurveEdited, 1);
			this.EditsMade(this, e);
			m_Revision++;
		}

        internal void RemoveCurve(int iCurve)
		{
			this.CheckValid();
			this.RemoveCurves(iCurve, 1);
		}

		internal void RemoveCurves(int iCurve, int numCurves)
		{
			this.CheckValid();
			this.ThrowIfNotEditing();
			
			this.CheckCurveIndex(iCurve);

			int oldLength = m_Curves.Length;
			// A count that runs past the end is clamped to the curves that remain. For example,
			// with 5 curves, iCurve 3 and numCurves 10, only 2 curves are removed.
			if (numCurves > this.CurveCount - iCurve)
				numCurves = this.CurveCount - iCurve;

			GeoObjectWrapper.mGeoObject geoObj = this.GetInternal();
			// The revision is bumped before any curve is detached, so enumerators taken earlier
			// see the change even if a removal throws partway through.
			m_Revision++;

			// Curves are detached from the highest index downward, so each removal leaves the
			// lower indices still pointing at the curves not yet removed.
			for (int i = iCurve + numCurves - 1; i >= iCurve; --i)
			{
				m_Curves[i].RemoveFromGeoObject();
			}

			// oldLength now holds the number of curves that survive. The array is rebuilt from the
			// curves before iCurve followed by the curves after the removed block.
			oldLength = m_Curves.Length - numCurves;
			if (oldLength > 0)
			{
				Curve[] newCurves = new Curve[oldLength];
				int j;
				for (j = 0; j < iCurve; j++)
					newCurves[j] = m_Curves[j];
				// j carries on from iCurve, so the curves after the removed block close the gap.
				// For example, removing 2 curves at index 1 from 5 moves old indices 3 and 4 to
				// new indices 1 and 2.
				for (int k = j + numCurves; k < m_Curves.Length; k++)
				{
					newCurves[j] = m_Curves[k];
					j++;
				}
				m_Curves = newCurves;
			}
			else
				m_Curves = new Curve[0];
		}
		#endregion
		#region Geometry implementation

        internal override void SetInvalid()
        {
			if (this.IsValid)
			{
				// The parent event is unhooked before invalidation, so a dead object is never
				// called back. The cached Curve wrappers are invalidated too.
				if (this.HasGeometryParent)
				{
					this.RootGeometryParent.GeoObjectEdited -=
						new Geometry.GeoObjectEditHandler(this.GeoObjectEditedCallback);
				}
	            base.SetInvalid();
				if (m_Curves != null)
				{
					for (int i = 0; i < m_Curves.Length; i++)
					{
						if (m_Curves[i] != null)
						{
							m_Curves[i].SetInvalid();
							m_Curves[i] = null;
						}
					}
					m_Curves = null;
				}
			}
        }

        internal override void ReplaceTransient(GeoObjectWrapper.mGeoObject geoObject)
        {
			if (!this.IsTransient)
				throw new System.InvalidOperationException();

			if (!geoObject.IsLinear())
				throw new System.ArgumentException(
					Session.Current.Resources.GetString("TeltaTro.Geometry.ReplaceTransient", TypeName)
					+ Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeoObject"));

            GeoObjectWrapper.mGeoObject geo;
            if (geoObject.IsPline())
            {
                geo = geoObject;
            }
            else
            {
                geo = GeoObjectWrapper.mGeoObject.CreateNodeObject(geoObject, false, 100);
            }
            // The line flag is set here, but Initialize below always clears it again.
            if (geoObject.IsLine())
            {
				m_bLine = true;
			}

			// The old state is invalidated before the new object is adopted, which releases the
			// old wrappers and the parent subscription.
			if (this.IsValid)
				this.SetInvalid();
			this.ReValidate(geo);
			this.Initialize();
		}

		/// <summary>
		/// Returns whether the current geometry contains the specified child geometry.
		/// </summary>
		/// <param name="geometry">The child geometry.</param>
		/// <returns><c>True</c> if contained; else <c>False</c>.</returns>
		public override bool ContainsChild(Geometry geometry)
		{
			this.CheckValid();
			geometry.CheckValid();

			switch (geometry.Type)
			{
			case GeometryType.Curve:
				if (m_Curves != null && m_Curves.Length > 0)
				{
					for (int i=0; i<m_Curves.Length; i++)
					{
						if (m_Curves[i] != null && Object.ReferenceEquals(m_Curves[i], geometry))
							return true;
					}
				}
				return false;
			// A line string counts as a child when any of the cached curves contains it.
			case GeometryType.LineString:
				if (m_Curves != null && m_Curves.Length > 0)
				{
					for (int i=0; i<m_Curves.Length; i++)
					{
						if (m_Curves[i] != null && m_Curves[i].ContainsChild(geometry))
							return true;
					}
				}
				return false;
            default:  // only composed of curves
                return false;
			}
		}

		#endregion
        /// <summary>
        /// Returns whether the MultiCurve has Z values.
        /// </summary>
        /// <remarks>
        /// <para>The CoordSys of the MultiCurve must also be three dimensional.</para></remarks>
        /// <returns>True is the MultiCurve contains Z values; else false.</returns>
        /// <seealso cref="TeltaTro.CoordSys.Is3D"/>
        public override bool Is3D { get { return GetInternal().HasZ(); } }

        /// <summary>
        /// Whether the feature geometry has measures.
        /// </summary>
        /// <remarks>
        /// <para>The CoordSys of the geometry must also be measured.</para></remarks>
        /// <returns>True is the geometry contains M values; else false.</returns>
        /// <seealso cref="TeltaTro.CoordSys.IsMeasured"/>
        public override bool IsMeasured { get { return GetInternal().HasM(); } }


        /// <summary>
        /// Returns a range of the Z values of the geometry.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">The geometry does not contain Z values.</exception>
        /// <returns>A <c>DRange</c> object.</returns>
        public override DRange ZRange { get { return GetInternal().ZRange(); } }


        /// <summary>
        /// Returns a range of the M values of the geometry.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">The geometry's CoordSys is not measured.</exception>
        /// <returns>A <c>DRange</c> object.</returns>
        public override DRange MRange { get { return GetInternal().MRange(); } }
    }
}
