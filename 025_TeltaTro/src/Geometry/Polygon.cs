#pragma warning disable 1591

using System;
using TeltaTro.CoordSysWrapper;
using TeltaTro.GeoObjectWrapper;

namespace TeltaTro.Geometry
{
    /// <summary>
    /// The parent class of all Polygon objects.
    /// </summary>
    public class Polygon : Geometry, IGenericSurface
    {
        private PolygonInfo m_PolygonInfo;
        private Ring m_Exterior;
        private Ring[] m_Interior;
        private IPolygonEdit m_PolygonEdit;
        private int m_Revision;                 // Count of changes.  Used by enumerators.

		#region Constructors
        /// <summary>
        /// Creates a Polygon from an array of plot points, using a given CoordSys.
        /// The plot points should be in the order: exterior ring, then first interior, second interior, etc.
        /// </summary>
        /// <param name="coordSys">The <see cref="CoordSys">CoordSys</see> of the polygon.</param>
        /// <param name="type">The curve segment shape to use for this polygon.  Usually Linear.</param>
        /// <param name="points">An array of plot points, in the order: outer ring, inner ring, inner ring, ...</param>
        public Polygon(CoordSys coordSys, CurveSegmentType type, DPoint[] points)
            :base(coordSys)
        {
            if(!System.Enum.IsDefined(typeof(CurveSegmentType), type))
                throw new System.ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName)
                    + Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidCurveSegmentType"));

            // A ring must have at least 4 points with the first equal to the last, for example a
            // triangle written as A,B,C,A. Because points is dereferenced here, a null array
            // throws before the null checks further down are reached.
            if ((points.Length < 4) || (points[0] != points[points.Length - 1]))
				throw new System.InvalidOperationException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName)
                    + Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.RingNotClosed"));

            mGeoObject geoObj = mGeoObject.CreateObjWithData(eObjectType.OBJ_REGION, points, coordSys.GetInternal(),
                (points != null) ? points.Length : 0);

            SetInternal(geoObj);
            Initialize(0, 0, true);
        }

        /// <summary>
        /// Creates a Polygon from an arrays of plot points and corresponding Z and M values,
        /// using a given CoordSys. The plot points should be in the order: exterior ring, 
        /// then first interior, second interior, etc.
        /// </summary>
        /// <param name="coordSys">The <see cref="CoordSys">CoordSys</see> of the polygon.</param>
        /// <param name="type">The curve segment shape to use for this polygon.  Usually Linear.</param>
        /// <param name="points">An array of plot points, in the order: outer ring, inner ring, inner ring, ...</param>
        /// <param name="zValues">An optional array of user Z values, one for each of the plot points.</param>
        /// <param name="mValues">An optional array of user M values, one for each of the plot points.</param>
		public Polygon(CoordSys coordSys, CurveSegmentType type, DPoint[] points, double[] zValues, double[] mValues)
            : base(coordSys)
        {
			if(!System.Enum.IsDefined(typeof(CurveSegmentType), type))
				throw new System.ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor",TypeName)
                    + Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidCurveSegmentType"));

            // This check dereferences points, so a null array fails here before the null handling
            // below.
            if ((points.Length < 4) || (points[0] != points[points.Length - 1]))
				throw new System.InvalidOperationException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName)
                    + Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.RingNotClosed"));

            mCoordSys coordSys2 = coordSys.GetInternal();
            mGeoObject geoObj;
            if (points != null && zValues == null && mValues == null)
            {
                geoObj = mGeoObject.CreateObjWithData(eObjectType.OBJ_REGION, points, coordSys2, points.Length);
            }
            else if (points != null)
            {
                // The Z and M arrays, when given, must supply exactly one value per plot point.
                if ((zValues != null && points.Length != zValues.Length)
                    || (mValues != null && points.Length != mValues.Length))
                {
					throw new System.ArgumentException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.LengthNotEqual"));
                }
                geoObj = mGeoObject.CreateObjWithData(eObjectType.OBJ_REGION, points, coordSys2, zValues, mValues, points.Length);
            }
            else if (zValues == null && mValues == null)
            {
                geoObj = mGeoObject.CreateObjWithData(eObjectType.OBJ_REGION, points, coordSys2, 0);
            }
            else
            {
                throw new ArgumentNullException("points");
            }

            SetInternal(geoObj);
            Initialize(0, 0, true);
        }

        /// <summary>
        /// Creates a Polygon from one exterior Ring.
        /// </summary>
        /// <param name="coordSys">The <see cref="CoordSys">CoordSys</see> of the polygon.</param>
        /// <param name="exterior">The exterior <see cref="Ring">Ring</see>.</param>
		public Polygon(CoordSys coordSys, Ring exterior)
            : base(coordSys)
        {
            if (!exterior.IsValid)
                throw new System.ArgumentException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) 
                    + Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", exterior.TypeName));

            if (exterior.IsEmpty)
                throw new System.ArgumentException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName)
                    + Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.ContainEmptyRing", TypeName));
            
            mGeoObject geoObj = mGeoObject.CreateEmptyObj(eObjectType.OBJ_REGION);

            // The ring is inserted in its own coordinates and converted afterwards only when its
            // CoordSys differs from this one.
            if (false == geoObj.InsertPoly(exterior.GetInternal(), exterior.GeoObjectSection))
                throw new System.InvalidProgramException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName)
                    + Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InternalError"));

            if (!coordSys.Equals(exterior.CoordSys))
            {
                mCoordSys toCsys = this.CoordSys.GetInternal();
                mCoordSys fromCsys = exterior.CoordSys.GetInternal();

                geoObj.Sys1ToSys2(fromCsys, toCsys);
            }

            geoObj.Finish(true, false);
            SetInternal(geoObj);
            Initialize(0, 0, true);
        }

        /// <summary>
        /// Creates a Polygon from an exterior Ring and one or more interior Rings.
        /// </summary>
        /// <param name="coordSys">The <see cref="CoordSys">CoordSys</see> of the polygon.</param>
        /// <param name="exterior">The exterior <see cref="Ring">Ring</see>.</param>
        /// <param name="interior">An array of <see cref="Ring">Rings</see> representing the interior rings.</param>
        public Polygon(CoordSys coordSys, Ring exterior, Ring[] interior)
            : base(coordSys)
        {
            if (!exterior.IsValid)
                throw new System.ArgumentException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) 
                    + Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", exterior.TypeName));

            if (exterior.IsEmpty)
                throw new System.ArgumentException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName)
                    + Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.ContainEmptyRing", TypeName));

            for (int i = 0; i < interior.Length; i++)
            {
                if (!interior[i].IsValid)
                    throw new System.ArgumentException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName)
                        + Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", interior[i].TypeName));

                // Empty interior rings are allowed and are left out later. Every non-empty ring
                // must lie inside the exterior.
                if (!interior[i].IsEmpty && !exterior.Contains(interior[i]))
                    throw new System.ArgumentException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName)
                        + Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidInterior"));
            }

            // The sort works on a copy, so the caller's array and the insertion order below keep
            // the caller's order.
            Ring[] sortedInterior = new Ring[interior.Length];
            for (int i = 0; i < interior.Length; i++)
                sortedInterior[i] = interior[i];

            RingAreaComparer rc = new RingAreaComparer();
            Array.Sort(sortedInterior, rc); // sorted by area

            // The rings are sorted by area first, so each pair only needs one Contains test. Any
            // ring containing another makes the set of holes invalid, because holes must not nest.
            for (int i = 0; i < sortedInterior.Length - 1; i++)
            {
                for (int j = i + 1; j < sortedInterior.Length; j++)
                    if (sortedInterior[i].Contains(sortedInterior[j]))
                        throw new System.ArgumentException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName)
                            + Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidInterior"));
            }

            int within = 0;
            mGeoObject geoObj = mGeoObject.CreateEmptyObj(eObjectType.OBJ_REGION);

            //initialize the transform object
            mCoordSysXForm transForm = null;

		    CoordSys ringCoordSys = null;

            if (false == coordSys.Equals(exterior.CoordSys))
            {
                ringCoordSys = exterior.CoordSys;
                transForm = mCoordSysXForm.InitCXFORM(exterior.CoordSys.GetInternal(), this.CoordSys.GetInternal());

                if (false == geoObj.InsertPoly(exterior.GetInternal(), exterior.GeoObjectSection, transForm))
                    throw new System.InvalidProgramException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName)
                        + Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InternalError"));
            }
            else
            {
                if (false == geoObj.InsertPoly(exterior.GetInternal(), exterior.GeoObjectSection))
                    throw new System.InvalidProgramException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName)
                        + Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InternalError")); 
            }

            for (int i = 0; i < interior.Length; i++)
            {
                if (interior[i].IsEmpty)
                    continue;

				within += 1;

                // The transform is rebuilt only when the ring's CoordSys differs from the last one
                // used, so runs of rings in the same foreign system share one transform. When the
                // exterior needed no transform, transForm is null and the first hole that lands in
                // this branch builds one.
                if(!coordSys.Equals(interior[i].CoordSys) || transForm ==null)
                {
                    //if the coord sys of curren object is different with prev. object 
                    //re-init transform object
                    if (interior[i].CoordSys != ringCoordSys)
                    {
                       ringCoordSys = interior[i].CoordSys;
                       transForm = mCoordSysXForm.InitCXFORM(interior[i].CoordSys.GetInternal(), this.CoordSys.GetInternal());
                    }

                    if (false == geoObj.InsertPoly(interior[i].GetInternal(), interior[i].GeoObjectSection, transForm))
                        throw new System.InvalidProgramException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName)
                            + Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InternalError"));
                 }
                 else
                 {
                    if (false == geoObj.InsertPoly(interior[i].GetInternal(), interior[i].GeoObjectSection))
                        throw new System.InvalidProgramException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName)
                            + Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InternalError"));
                 }
            }
            // Empty interior rings are skipped, so the hole count handed to the engine is the
            // number of rings actually inserted, not interior.Length.
            geoObj.PolyWithin(0, within);
            geoObj.Finish(true, true);
            SetInternal(geoObj);
            Initialize(0, within, true);
        }

        /// <summary>
        /// Creates a Polygon from another Polygon.
        /// </summary>
        /// <param name="coordSys">The <see cref="CoordSys">CoordSys</see> where the result is defined.</param>
        /// <param name="polygon">A <see cref="Polygon">Polygon</see> with the rings to copy.</param>
        public Polygon(CoordSys coordSys, Polygon polygon)
            : base(coordSys)
        {
            bool bRepresentative = true;
            if (!polygon.IsValid)
                throw new System.ArgumentException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName)
                    + Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", polygon.TypeName));

            // RepresentativeGeoObject may return the source's own object. It is copied then, so
            // the conversion and Finish below never change the source polygon. A freshly built
            // representative is already owned here and is used directly.
            mGeoObject geoObj = polygon.RepresentativeGeoObject();
            if (geoObj == polygon.GetInternal())
            {
                geoObj = mGeoObject.Create(geoObj);
                bRepresentative = false;
            }

            if(!polygon.CoordSys.Equals(coordSys))
                geoObj.Sys1ToSys2(polygon.CoordSys.GetInternal(), coordSys.GetInternal());

            geoObj.Finish(bRepresentative, true);

            // A conversion between coordinate systems can split or merge rings. If the hole count
            // no longer matches the source, the copy is rejected rather than built with a
            // different structure.
            if (geoObj.PolyWithin(0) != polygon.InteriorCount)
                throw new System.ArgumentException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName)
                    + Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.PolygonCoordSysConvert"));

            SetInternal(geoObj);
            Initialize(0, geoObj.PolyWithin(0), true);
        }
        #endregion

        #region internal

        /// <summary>
        /// Internal constructor used by various Geometry classes, such as FeatureGeometry,
        /// FeatureGeometryEdit, & GeometryCollection.
        /// </summary>
        /// <param name="parent">The parent Geometry.</param>
        /// <param name="startingSection">The starting section of the region within the mGeoObject.</param>
        /// <param name="numWithin">The number of rings within this region.</param>
        /// <param name="bAddCallback">Whether or not to add a edn changed callback.  If we are
        /// constructing this geometry while the mGeoObject is in the middle of constructing itself,
        /// we should not add a callback because most likely we will not be using this same
        /// geometry for the whole length of the feature's lifetime.</param>
        internal Polygon(Geometry parent, int startingSection, int numWithin, bool bAddCallback)
            : base(parent)
        {
            Initialize(startingSection, numWithin, bAddCallback);
        }

        /// <summary>
        /// Internal constructor used by various Geometry classes, such as FeatureGeometry,
        /// and FeatureGeometryEdit.
        /// </summary>
        /// <param name="parent">The parent FeatureGeometry.</param>
        /// <param name="polygonInfo">The ring info.</param>
        /// <param name="bAddCallback">Whether or not to add a edn changed callback.  If we are
        /// constructing this geometry while the mGeoObject is in the middle of constructing itself,
        /// we should not add a callback because most likely we will not be using this same
        /// geometry for the whole length of the feature's lifetime.</param>
        internal Polygon(FeatureGeometry parent, PolygonInfo polygonInfo, bool bAddCallback)
            : base(parent)
        {
            Initialize(polygonInfo.startingSection, polygonInfo.numWithin, bAddCallback);
        }

        /// <summary>
        /// The wrapper covers engine sections startingSection (the exterior) through
        /// startingSection + numWithin (the last hole). Cached ring wrappers are cleared and
        /// rebuilt lazily on access.
        /// </summary>
        internal void Initialize(int startingSection, int numWithin, bool bAddCallback)
        {
            m_Revision = 0;

            m_PolygonInfo.startingSection = startingSection;
            m_PolygonInfo.numWithin = numWithin;

            m_Exterior = null;
            if (numWithin > 0)
                m_Interior = new Ring[numWithin];
            else
                m_Interior = null;

            // The handler keeps startingSection and numWithin in step when sections are removed
            // elsewhere in the shared object. SetInvalid detaches it again.
            if (bAddCallback)
                RootGeometryParent.GeoObjectEdited += new GeoObjectEditHandler(GeoObjectEditedCallback);
        }

        internal int Revision { get { return m_Revision; } }

        private void GeoObjectEditedCallback(object sender, EventArgs e)
        {
            GeoObjectEditEventArgs geoObjEventArgs = e as GeoObjectEditEventArgs;
            Geometry geom = sender as Geometry;
            // A polygon raises SectionRemoved on itself from RemoveInteriors after it has adjusted
            // its own counts, so handling that event again here would shift or shrink it twice.
            if (geom == this)   // ignore my own callbacks.
                return;

            switch (geoObjEventArgs.EditReason)
            {
                case eEditReason.ObjectFinished:
                    {
                        // A finish raised by the root collection itself is the end of an edit of
                        // the shared object, not a replacement, so this wrapper stays valid. Any
                        // other finish invalidates it.
                        if (geom.Type == GeometryType.FeatureGeometryCollection
                            && HasGeometryParent && RootGeometryParent == sender) // Just geoObj finished edit
                            break;
                        SetInvalid();
                    }
                    break;

                case eEditReason.SectionRemoved:
                    {
                        // Removal events describe a range of engine sections [SectionNum,
                        // SectionNum + NumSections). A range that ends at or before
                        // startingSection shifts this polygon down by NumSections; a range that
                        // reaches startingSection destroys the exterior, so the polygon is
                        // invalidated.
                        if (geoObjEventArgs.SectionNum <= m_PolygonInfo.startingSection)
                        {
                            // Removed before or including the startingSection region range.
                            if (geoObjEventArgs.SectionNum + geoObjEventArgs.NumSections 
                                > m_PolygonInfo.startingSection)
                            {
                                SetInvalid();
                            }
                            else
                            {
                                m_PolygonInfo.startingSection -= geoObjEventArgs.NumSections;   
                            }
                        }
                        else if (geoObjEventArgs.SectionNum <= m_PolygonInfo.startingSection + m_PolygonInfo.numWithin)
                        {
                            // The removal starts among this polygon's holes. If it reaches past
                            // the last hole, only the holes before SectionNum remain. For example,
                            // with start 5, 3 holes (sections 6..8) and a removal at 7 of 4
                            // sections, numWithin becomes 7 - 6 = 1.
                            if (geoObjEventArgs.SectionNum + geoObjEventArgs.NumSections 
                                > m_PolygonInfo.startingSection + m_PolygonInfo.numWithin)
                            {
                                m_PolygonInfo.numWithin = geoObjEventArgs.SectionNum 
                                    - (m_PolygonInfo.startingSection + 1);
                            }
                            else
                            {
                                // A removal wholly inside the hole range shrinks the hole count by
                                // its size. Removals after the last hole fall through both
                                // branches and leave this polygon unchanged.
                                m_PolygonInfo.numWithin -= geoObjEventArgs.NumSections;
                            }
                        }
                    }
                    break;
            }
        }
        
        internal override void SetInvalid()
        {
            // Invalidation happens only once. It detaches the edit handler and then invalidates
            // the cached child rings, because their sections are no longer described by this
            // polygon.
            if (IsValid)
            {
                if (this.HasGeometryParent)
                    this.RootGeometryParent.GeoObjectEdited -= new GeoObjectEditHandler(GeoObjectEditedCallback);

                base.SetInvalid();

                if (m_Exterior != null)
                {
                    m_Exterior.SetInvalid();
                    m_Exterior = null;
                }
                
                if (m_Interior != null)
                {
                    for (int i = 0; i < m_Interior.Length; i++)
                        if (m_Interior[i] != null)
                        {
                            m_Interior[i].SetInvalid();
                            m_Interior[i] = null;
                        }
                    m_Interior = null;
                }
            }
        }
        #endregion

        #region object overrides

        /// <summary>
        /// Returns the hash code for this Polygon
        /// </summary>
        public override int GetHashCode()
        {
            // Polygons with equal base hashes but different hole or point counts get different
            // hash codes.
            return base.GetHashCode() ^ InteriorCount ^ ControlPointTotal;
        }

        #endregion
     
        #region Copy Methods

        /// <summary>
        /// Returns a copy of the polygon.
        /// </summary>
        public override Geometry Copy()
        {
            return CopyPolygon();
        }

        /// <summary>
        /// Returns a copy of the polygon.
        /// </summary>
        public Polygon CopyPolygon()
        {
            return new Polygon(CoordSys, this);
        }

        /// <summary>
        /// Returns a copy of the polygon in the specified CoordSys.
        /// </summary>
        public override Geometry Copy(CoordSys coordSys)
        {
            return CopyPolygon(coordSys);
        }

        /// <summary>
        /// Returns a copy of the polygon in the specified CoordSys.
        /// </summary>
        public Polygon CopyPolygon(CoordSys coordSys)
        {
            return new Polygon(coordSys, this);
        }
        #endregion

        #region Polygon properties & methods

        /// <summary>
        /// Returns the Type of this Geometry.  This is a member of the enumeration <see cref="GeometryType">Geometry.Type</see>.
        /// </summary>
        public override GeometryType Type
        {
            get { return GeometryType.Polygon; }
        }

        /// <summary>
        /// Returns the type name of this Geometry.
        /// </summary>
        public override string TypeName
        {
            get { return "Polygon"; }
        }

        /// <summary>
        /// Returns a boolean indicating whether this geometry is Empty. Empty is not the same as null. 
        /// It means that the geometry was created without any points.
        /// </summary>
        public override bool IsEmpty
        {
            get
            {
                CheckValid();
                
                mGeoObject geoObj = GetInternal();

                // Check to see if exterior ring is empty.
                if (geoObj.IsEmpty() || (geoObj.NumNodes(m_PolygonInfo.startingSection) == 0))
                    return true;
                
                return false;
            }
        }

        /// <summary>
        /// Returns the dimension of this Geometry, which according to the OpenGIS specifications
        /// is 2 for a Polygon.
        /// </summary>
        public override int GeometryDimension { get { return 2; } }

        /// <summary>
        /// Returns the minimum bounding rectangle of this polygon, in the coordinate system of this polygon.
        /// </summary>
        public override DRect Bounds
        {
            get
            {
                CheckValid();
                
                LRect temp = LBounds;                
                DRect returnVal = new DRect(0.0, 0.0, 0.0, 0.0);
                
                this.CoordSys.GetInternal().SysToUserRect(ref temp, ref returnVal);
                return returnVal;
            }
        }

        /// <summary>
        /// Returns the minimum bounding rectangle of this polygon, in the internal coordinate system of this polygon.
        /// For internal use only.
        /// </summary>
        internal LRect LBounds
        {
            get 
            {
                CheckValid();
                
                // Bounds are computed by the engine on demand, so a polygon still being built must
                // have them finished before the MBR is read.
                if (IsBoundsFinished() == false)
                    FinishBounds(); // Since the engine only maintains the bounds within an object, this must be called before the Geometry creation is complete.

                return GetInternal().PolyMBR(m_PolygonInfo.startingSection);
            }
        }

        /// <summary>
        /// Returns the total number of control points in the polygon, including the outer ring + interior rings.
        /// </summary>
        public int ControlPointTotal
        {
            get
            {
                CheckValid();

                int iTotalControlPoints = 0;
                mGeoObject geoObj = GetInternal();
                    
                // The loop covers the exterior plus numWithin holes. Each ring adds one to its
                // node count for the repeated closing point, so a square exterior with one
                // triangular hole gives (4 + 1) + (3 + 1) = 9.
                for (int whichRing = m_PolygonInfo.startingSection; whichRing < m_PolygonInfo.startingSection + m_PolygonInfo.numWithin + 1; whichRing++)
                {
                    // +1 to include  closing points!!
                    iTotalControlPoints += (geoObj.NumNodes(whichRing) + 1);
                }

                return iTotalControlPoints;
            }
        }
        
        /// <summary>
        /// Returns the number of interior rings in the polygon.
        /// </summary>
        public int InteriorCount
        {
            get
            {
                CheckValid();
                return m_PolygonInfo.numWithin;
            }
        }

        /// <summary>
        /// Returns the exterior ring of the polygon.
        /// </summary>
        public Ring Exterior
        {
            get
            {
                CheckValid();
                if (m_Exterior == null)
                    m_Exterior = new TeltaTro.Geometry.Ring(this, m_PolygonInfo.startingSection, true);

                return m_Exterior;
            }
        }

        /// <summary>
        /// Returns the area of the polygon in the specified units.  This area is in a projected plane.
        /// </summary>
        public double Area(AreaUnit units)
        {
            if(!System.Enum.IsDefined(typeof(AreaUnit), units))
                throw new System.ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidAreaUnit"));

            // Hole areas are subtracted from the exterior area. Perimeter below adds hole lengths
            // instead, because hole boundaries are part of the outline.
            double dExteriorArea = Exterior.Area(units);

            for (int idx = 0; idx < InteriorCount; idx++)
                dExteriorArea -= Interior(idx).Area(units);

            return dExteriorArea;
        }

        /// <summary>
        /// Returns the area of the polygon in the specified units.  If the distanceType is Cartesian, this
        /// Is the same as calling Area(units). If the distanceType is curved, this area is calculated by sampling
        /// the shape of the polygon, and looking at only the control nodes of the polygon.  This can result in very
        /// inaccurate results under certain conditions.
        /// </summary>
        public double Area(AreaUnit units, DistanceType distanceType)
        {
            if(!System.Enum.IsDefined(typeof(AreaUnit), units))
                throw new System.ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidAreaUnit"));
            if(!System.Enum.IsDefined(typeof(DistanceType), distanceType))
                throw new System.ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString("Teltatro.Geometry.InvalidDistanceType"));
            // Cartesian measurement is refused in a LongLat system, and spherical measurement is
            // refused in a NonEarth system.
            if((this.CoordSys.Type == CoordSysType.LongLat)
                && (distanceType == DistanceType.Cartesian))
                throw new System.InvalidOperationException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));
            if ((this.CoordSys.Type == CoordSysType.NonEarth) && (distanceType == DistanceType.Spherical))
                throw new System.InvalidOperationException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));

            double dExteriorArea = Exterior.Area(units, distanceType);

            for (int idx = 0; idx < InteriorCount; idx++)
                dExteriorArea -= Interior(idx).Area(units, distanceType);

            return dExteriorArea;
        }
        
        /// <summary>
        /// Returns the length of this polygon in DistanceUnits.
        /// </summary>
        public double Perimeter(DistanceUnit units)
        {
            if(!System.Enum.IsDefined(typeof(DistanceUnit), units))
                throw new System.ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));

            double dExteriorLength = Exterior.Perimeter(units);

            for (int idx = 0; idx < InteriorCount; idx++)
                dExteriorLength += Interior(idx).Perimeter(units);

            return dExteriorLength;
        }

        /// <summary>
        /// Returns the length of this polygon in DistanceUnits.  If the type of distance is Cartesian 
        /// and the polygon is in a Lat/Long Coordinate system, an exception will be thrown.
        /// </summary>
        public double Perimeter(DistanceUnit units, DistanceType distanceType)
        {
            if(!System.Enum.IsDefined(typeof(DistanceUnit), units))
                throw new System.ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));
            if(!System.Enum.IsDefined(typeof(DistanceType), distanceType))
                throw new System.ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString("Teltatro.Geometry.InvalidDistanceType"));
            if((this.CoordSys.Type == CoordSysType.LongLat)
                && (distanceType == DistanceType.Cartesian))
                throw new System.InvalidOperationException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));
            if ((this.CoordSys.Type == CoordSysType.NonEarth) && (distanceType == DistanceType.Spherical))
                throw new System.InvalidOperationException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));

            double dExteriorLength = Exterior.Perimeter(units, distanceType);

            for (int idx = 0; idx < InteriorCount; idx++)
                dExteriorLength += Interior(idx).Perimeter(units, distanceType);

            return dExteriorLength;
        }

        /// <summary>
        /// Returns a ring representing the interior of the polygon.
        /// </summary>
        public Ring Interior(int index)
        {
            CheckValid();
            
            // The index is validated against numWithin first, so m_Interior is never indexed out
            // of range here. Hole i lives in engine section startingSection + 1 + i.
            int actualIndex = GetActualInteriorIndex(index);

            // The cache may be null when the polygon started with no holes, or after SetInvalid.
            if (m_Interior == null)
                m_Interior = new Ring[InteriorCount];

            if(m_Interior[index] == null)
                m_Interior[index] = new Ring(this, actualIndex, true);
            
            return m_Interior[index];
        }

        internal int GeoObjectStartSection
        {
            get { return m_PolygonInfo.startingSection; }
        }

        private int GetActualInteriorIndex(int interiorIndex)
        {
            if (interiorIndex >= 0 && interiorIndex < m_PolygonInfo.numWithin  )
            {
                return interiorIndex + m_PolygonInfo.startingSection + 1;
            }

            throw new System.IndexOutOfRangeException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InteriorRingIndex"));
        }

        /// <summary>
        /// Returns an enumerator over the interior rings of the polygon.
        /// </summary>
        public IRingEnumerator GetInteriorEnumerator()
        {
            // The enumerator keeps the current revision and throws once holes are removed, because
            // RemoveInteriors increments m_Revision.
            return new InteriorEnumerator(this, m_Revision);
        }

        #endregion

        #region Editing support

        /// <summary>
        /// Returns an IGeometryEdit object for editing this polygon.
        /// </summary>
        public override IGeometryEdit GetGeometryEditor()
        {
            CheckValid();
            return GetPolygonEditor();
        }
        
        /// <summary>
        /// Returns an IPolygonEdit object for editing this polygon.  If this 
        /// polygon is a child of another geometry that is new the 
        /// IGeometryEdit object that it returns will need to be edited
        /// </summary>
        public IPolygonEdit GetPolygonEditor()
        {
            // One editor instance is reused per polygon. Asking for it also switches the polygon
            // into edit mode.
            if (IsEditable)
            {
                if (m_PolygonEdit == null)
                    m_PolygonEdit = new PolygonEditImpl(this);

                if (IsEditing == false)
                    SetEditMode = true;

                return m_PolygonEdit;
            }
            else
                throw new System.InvalidOperationException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.NotEditable", TypeName));
        }

        /// <summary>
        /// Finish a edit session. This includes recalculating the MBR, clearing out copies, 
        /// optimizing internal format and setting the object info that needs to be set
        /// post creation (i.e. pen and brush if they have been set.
        /// </summary>
        public override void EditingComplete()
        {
            // A child polygon cannot finish while its parent is still editing. The parent must
            // complete the edit of the shared object.
            if (HasGeometryParent && GeometryParent.IsEditing) // Error to call finish here
                throw new System.InvalidOperationException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidEditingComplete", TypeName, RootGeometryParent.TypeName));

            SetEditMode = false;
            GetInternal().Finish(true, false);
        }

        /// <summary>
        /// Removes a single interior ring.
        /// </summary>
        /// <param name="interiorIndex">Interior index.  (start with 0)</param>
        internal void RemoveInterior(int interiorIndex)
        {
            RemoveInteriors(interiorIndex, 1);
        }

        /// <summary>
        /// Remove regions from mGeoObject. The bounds are not recalculated this needs
        /// to be done before the object is displayable.
        /// </summary>
        /// <param name="interiorIndex">Interior index.  (start with 0)</param>             
        /// <param name="numHoles">number of rings to remove</param>
        internal void RemoveInteriors(int interiorIndex, int numHoles)
        {
            CheckValid();
            ThrowIfNotEditing();

            // The whole range interiorIndex..interiorIndex + numHoles - 1 must lie within the
            // existing holes. The clamp further down therefore never changes numHoles.
            if (interiorIndex < 0 || numHoles < 1 || (interiorIndex + numHoles) > InteriorCount)
                throw new System.IndexOutOfRangeException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InteriorRingIndex"));

            int removeSection = GetActualInteriorIndex(interiorIndex);
            if (numHoles > (m_PolygonInfo.numWithin - interiorIndex))
			{
				numHoles = m_PolygonInfo.numWithin - interiorIndex;
			}

            mGeoObject geoObj = GetInternal();
            bool bSuccess = true;
            // RemovePoly is called with the same section number each time. If the engine shifts
            // later sections down after each removal, the calls remove different rings than a
            // plain reading of the loop suggests, so the sections removed depend on the engine's
            // behavior.
            for (int i = removeSection; i < removeSection + numHoles; i++)
            {
                if (!geoObj.RemovePoly(i, false))
                {
                    bSuccess = false;
                    break;
                }
            }

            if (bSuccess)
            {
                int numSections = numHoles;
                GeoObjectEditEventArgs geoObjEventArgs;
                geoObjEventArgs = new GeoObjectEditEventArgs(eEditReason.SectionRemoved, removeSection, numSections);
                // Other wrappers over the same object are told about the removal before the local
                // count changes, so polygons after this one shift their startingSection.
                this.EditsMade(this, geoObjEventArgs);

                m_PolygonInfo.numWithin -= numSections;

                // The cached ring wrappers are compacted to match the new hole numbering. Wrappers
                // for the removed holes are dropped but not invalidated here.
                if (m_Interior != null)
                {
                    // Set up new arrays and copy our data into them.
                    Ring[] newInterior = new Ring[m_PolygonInfo.numWithin];

                    int newIndex;
                    for   (newIndex = 0; newIndex < interiorIndex; newIndex++)
                    {	
                        newInterior[newIndex] = m_Interior[newIndex];
                    }

                    // skip numHoles - copy tail end of array
		            int oldIndex = interiorIndex + numHoles;
                    for   (; newIndex < m_PolygonInfo.numWithin; newIndex++, oldIndex++)
                    {	
                        newInterior[newIndex] = m_Interior[oldIndex];
                    }

                    m_Interior = newInterior;
                }
            }
            else
            {
                // A failed removal may leave the engine object partly changed, so this wrapper is
                // invalidated before the error is raised.
                SetInvalid();
                
                throw new System.InvalidProgramException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InternalError"));
            }
            // The revision is bumped after a successful removal so open enumerators fail. A failed
            // removal throws before reaching this point.
            m_Revision++;
        }

        internal void Offset(int lDeltaX, int lDeltaY)
        {
            CheckValid();
            ThrowIfNotEditing();

            // A child polygon is moved ring by ring, so only its own sections in the shared object
            // are shifted.
            Exterior.Offset(lDeltaX, lDeltaY);
            for (int i = 0; i < InteriorCount; i++)
                Interior(i).Offset(lDeltaX, lDeltaY);
        }

        /// <summary>
        /// Check to see if the given geometry is the child geometry of this geometry.
        /// </summary>
        /// <param name="geometry">The geometry in question.</param>
        public override bool ContainsChild(Geometry geometry)
        {
            switch (geometry.Type)
            {
                case GeometryType.Ring:
                    // Rings are matched by reference to the cached wrappers only. A ring created
                    // separately for the same section is not counted as a child.
                    if(null != m_Exterior && object.ReferenceEquals(m_Exterior, geometry))
                        return true;

                    if(m_Interior != null && m_Interior.Length > 0)
                        for (int i = 0; i < m_Interior.Length; i++)
                            if(object.ReferenceEquals(m_Interior[i], geometry))
                                return true;

                    return false;
                case GeometryType.LineString:
                    if(m_Exterior != null && m_Exterior.ContainsChild(geometry))
                       return true;

                    if(m_Interior != null && m_Interior.Length > 0)
                        for (int i = 0; i < m_Interior.Length; i++)
                             if(m_Interior[i] != null && m_Interior[i].ContainsChild(geometry))
                                 return true;

                    return false;
                default:
                    return false;
            }
        }

        internal override mGeoObject RepresentativeGeoObject()
        {
            // if GeometryParent is null, return actual geoObj, else return a representative geoObj
            mGeoObject geoObj = GetInternal();
            if(HasGeometryParent)
            {
                // If already contains one region with the actual number of rings, then return geoObj
                if((geoObj.Type() == eObjectType.OBJ_REGION) && (geoObj.NumPolylines() == (InteriorCount + 1)))
                    return geoObj;

                mGeoObject region = mGeoObject.CreateEmptyObj(eObjectType.OBJ_REGION);
                if(false == region.InsertPolyAndHoles(geoObj, this.GeoObjectStartSection))
                    throw new System.InvalidProgramException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InternalError"));

                region.Finish(true, true);
                return region;
            }
            
            return geoObj;
        }
        #endregion
    }

    /// <internalonly/>
    /// <summary>
    /// For enumerating the interior rings of a polygon.
    /// </summary>
    internal class InteriorEnumerator : IRingEnumerator, System.Collections.IEnumerator
    {
        private int m_Index;                    // iteration index
        private int m_Revision;                 // the version # of the polygon when enumerated, so it can detected changes.
        private Polygon m_Polygon;              // the Polygon being enumerated

        /// <summary>
        /// Constructs an enumerator that will iterate over the interior rings of the polygon.
        /// </summary>
        /// <param name="polygon"></param>
        /// <param name="revision"></param>
        internal InteriorEnumerator(Polygon polygon, int revision)
        {
            m_Revision = revision;
            m_Polygon = polygon;
            m_Index = -1;
        }

        /// <summary>
        /// Moves to the next interior ring.
        /// </summary>
        public bool MoveNext()
        {
            CheckVersion();
            // The end of the enumeration is checked against the live InteriorCount. CheckVersion
            // above already rejects any change made since the enumerator was created.
            return (++m_Index < m_Polygon.InteriorCount);
        }

        /// <summary>
        /// The interior Ring at the position of the enumerator
        /// </summary>
        public Ring Current
        {
            get
            {
                CheckVersion();
                // Current is invalid before the first MoveNext. Past the end, Interior(m_Index)
                // throws IndexOutOfRangeException instead.
                if (m_Index < 0)
                    throw new System.InvalidOperationException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.EnumeratorCurrent"));
                
                return m_Polygon.Interior(m_Index);
            }
        }

        object System.Collections.IEnumerator.Current
        {
            get { return Current; }
        }

        /// <summary>
        /// Sets the iterator back to the beginning.
        /// </summary>
        public void Reset()
        {
            m_Index = -1;
        }

        #region Private
        private void CheckVersion()
        {
            if (m_Revision != m_Polygon.Revision)
                throw new System.InvalidOperationException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.EnumeratorObjModified"));
        }
        #endregion
    }

    /// <internalonly/>
    /// <summary>
    /// For editing a polygon.  Used to return the IPolygonEdit object from GetPolygonEditor
    /// </summary>
    internal class PolygonEditImpl : IPolygonEdit, IGeometryEdit
    {
        private Polygon m_Polygon;

        internal PolygonEditImpl(Polygon polygon)
        {
            m_Polygon = polygon;
        }

        #region IPolygonEdit & IGeometryEdit Members

        /// <summary>
        /// The underlying Polygon being edited by this interface.
        /// </summary>
        public Polygon Polygon
        {
            get { return m_Polygon; }
        }
        
        public Geometry Geometry
        {
            get { return m_Polygon; }
        }

        /// <summary>
        /// The CoordSys of the Polygon
        /// </summary>
        public CoordSys CoordSys
        {
            get
            {
                m_Polygon.ThrowIfNotEditing();
                return m_Polygon.CoordSys;
            }
        }

        /// <summary>
        /// The bounding box for the polygon. If the polygon is empty
        /// this method will throw a <see cref="System.InvalidOperationException"/>.
        /// </summary>
        public DRect Bounds
        {
            get
            {
                m_Polygon.ThrowIfNotEditing();
                return m_Polygon.Bounds; 
            }   
        }

        /// <summary>
        /// Returns the Type of geometry this IGeometryEdit holds.
        /// </summary>
        public GeometryType Type
        {
            get
            {
                m_Polygon.ThrowIfNotEditing();
                return m_Polygon.Type;
            }
        }

        /// <summary>
        /// Returns the number of interior rings held by this polygon.
        /// </summary>
        public int InteriorCount
        {
            get
            {
                m_Polygon.ThrowIfNotEditing();
                return m_Polygon.InteriorCount; 
            }
        }

        /// <summary>
        /// Gets the number of control points in the polygon (both exterior +
        /// any interior rings).
        /// </summary>
        public int ControlPointTotal
        {
            get
            {
                m_Polygon.ThrowIfNotEditing();
                return m_Polygon.ControlPointTotal; 
            }
        }


        /// <summary>
        /// Returns an editable exterior ring of the polygon.
        /// </summary>
        public IRingEdit Exterior
        {
            get
            {
                // Ring editors are handed out only when the polygon has a geometry parent. A
                // standalone polygon is edited as a whole.
                if (m_Polygon.HasGeometryParent)
                    return m_Polygon.Exterior.GetRingEditor();
                
                throw new System.InvalidOperationException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.PolygonEditing"));
            }
        }

        /// <summary>
        /// Returns an editable interior ring of the polygon.
        /// </summary>
        public IRingEdit Interior(int index)
        {
            if(m_Polygon.HasGeometryParent)
                return m_Polygon.Interior(index).GetRingEditor();
            
            throw new System.InvalidOperationException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.PolygonEditing"));
        }

        /// <summary>
        /// Offsets the polygon by given amounts, in a specified DistanceUnit and its associated DistanceType.
        /// </summary>
        public void OffsetByXY(double deltaX, double deltaY, DistanceUnit unit, DistanceType type)   
        {
            m_Polygon.ThrowIfNotEditing();
            LPoint lptOffset = m_Polygon.GetOffsetByXY(deltaX, deltaY, unit, type);
            
            // A child polygon is moved ring by ring so the rest of the shared object is untouched.
            // A standalone polygon moves its whole object at once.
            if (m_Polygon.HasGeometryParent)
                m_Polygon.Offset(lptOffset.x, lptOffset.y);
            else
                m_Polygon.GetInternal().Offset(lptOffset.x, lptOffset.y);
        }
            
        /// <summary>
        /// Offsets the polygon by a given angle, and a given distance, in a specified DistanceUnit and its associated DistanceType.
        /// </summary>
        public void OffsetByAngle(double angle, double distance, DistanceUnit unit, DistanceType type)    
        {
            m_Polygon.ThrowIfNotEditing();
            LPoint lptOffset = m_Polygon.GetOffsetByAngle(angle, distance, unit, type);

            if (m_Polygon.HasGeometryParent)
                m_Polygon.Offset(lptOffset.x, lptOffset.y);
            else
                m_Polygon.GetInternal().Offset(lptOffset.x, lptOffset.y);
        }

        /// <summary>
        /// Rotates the polygon by a given angle in radians relative to the anchor point.
        /// anchor point is defined in the same coordsys as the polygon.
        /// </summary>
        public void Rotate(DPoint anchorPoint, double angle)
        {
            m_Polygon.ThrowIfNotEditing();
            // Rotation works on the whole engine object, so it is refused for a polygon that
            // shares its object with a parent.
            if (m_Polygon.HasGeometryParent)
                throw new System.NotSupportedException();

            // The anchor is given in user coordinates and converted to the internal integer system
            // before the rotation.
            LPoint lptAnchor = this.CoordSys.GetInternal().UserToSys(anchorPoint); 
            m_Polygon.GetInternal().Rotate(this.CoordSys.GetInternal(), lptAnchor, angle);
        }

        /// <summary>
        /// Removes the interiors, starting at 'interiorIndex', for
        /// a total of 'numHoles'
        /// </summary>
        public void RemoveInteriors(int interiorIndex, int numHoles)
        {
            m_Polygon.ThrowIfNotEditing();
            m_Polygon.RemoveInteriors(interiorIndex, numHoles);
        }

        /// <summary>
        /// Removes the interior defined many specified index. See 
        /// <c>InteriorCount</c> which returns the number of elements
        /// in the interior ring.
        /// </summary>
        public void RemoveInterior(int index)
        {
            m_Polygon.ThrowIfNotEditing();
            m_Polygon.RemoveInterior(index);
        }

        #endregion
    }
}
#pragma warning restore 1591
