using System;
using TeltaTro.GeoObjectWrapper;
using TeltaTro.CoordSysWrapper;

namespace TeltaTro.Geometry
{
    /// <summary>
    /// Represents a ring geometric region.
    /// </summary>
    public sealed class Ring : CurveSegmentList, IGenericSurface
    {
        /// <summary>
        /// Created lazily by GetRingEditor and then reused for every later call.
        /// </summary>
        RingEditImpl m_RingEdit;

        internal Ring(Geometry parent, int startingSection, bool bAddCallback) :
            base (parent, startingSection, bAddCallback)
        {
            // Add to callback will be done based on the bAddCallback parameter
        }

        /// <summary>
        /// Consructs an empty ring
        /// </summary>
        /// <param name="coordSys"> CoordSys of the geometry.</param>
        public Ring(CoordSys coordSys) :
            base(coordSys)
        {
            // An empty ring is backed by an empty polyline object.
            mGeoObject emptyObj = mGeoObject.CreateEmptyObj(eObjectType.Polyline);
            SetInternal(emptyObj);
        }

        /// <summary>
        /// Consructs a Ring with a CurveSegment
        /// </summary>
        /// <param name="coordSys"> CoordSys of the geometry.</param>
        /// <param name="curveSegment">CurveSegment for the Ring</param>
        public Ring(CoordSys coordSys, CurveSegment curveSegment) :
            base(coordSys, curveSegment, true)
        {
        }

        /// <summary>
        /// Consructs a Ring with an array of CurveSegments
        /// </summary>
        /// <param name="coordSys"> CoordSys of the geometry.</param>
        /// <param name="curveSegments">Array of curve segments for the Ring</param>
        public Ring(CoordSys coordSys, CurveSegment[] curveSegments) :
            base(coordSys, curveSegments, true)
        {
        }

        /// <summary>
        /// Consructs a Ring with a CurveSegmentList
        /// </summary>
        /// <param name="coordSys"> CoordSys of the geometry.</param>
        /// <param name="curveSegmentList">Curve segment list for the Ring</param>
        public Ring(CoordSys coordSys, CurveSegmentList curveSegmentList) :
            base(coordSys, curveSegmentList, true)
        {
        }

        /// <summary>
        /// Constructs a Ring object.
        /// </summary>
        ///<param name="coordSys"> CoordSys of the geometry.</param>
        public Ring(CoordSys coordSys, CurveSegmentType type, DPoint[] points) :
            base(coordSys)
        {
            //validate the CurveSegmentType
            if (!Enum.IsDefined(typeof(CurveSegmentType), type))
                throw new System.ArgumentOutOfRangeException("type", TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidCurveSegmentType"));

            //validate the points
            if (points[0] != points[points.Length - 1])
                throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.RingNotClosed"));

            // The points must be closed: first and last equal, so a 4-point triangle repeats its
            // first point.
            CoordSys retCoordSys = coordSys;

            // Go with polyline since control point data and query on objects
            // will accurately reflect the ring
            mGeoObject geoObj = mGeoObject.CreateObjWithData(eObjectType.Polyline, points, retCoordSys.GetInternal(), points != null ? points.Length : 0);
            SetInternal(geoObj);

            // The ring is a single line string over all the points, starting at node 0.
            CurveSegment curveSegment = new LineString(this, 0, 0, points.Length, true);
            InitFromSegment(curveSegment, true, true);
        }

        /// <summary>
        /// Constructs a Ring object.
        /// </summary>
        ///<param name="coordSys"> CoordSys of the geometry.</param>
        public Ring(CoordSys coordSys, CurveSegmentType type, DPoint[] points, double[] zValues, double[] mValues) :
            base(coordSys)
        {
            //validate the CurveSegmentType
            if (!Enum.IsDefined(typeof(CurveSegmentType), type))
                throw new System.ArgumentOutOfRangeException("type", TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidCurveSegmentType"));

            //validate the points
            if (points[0] != points[points.Length - 1])
                throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.RingNotClosed"));

            mCoordSys pCoordSys = coordSys.GetInternal();

            // Go with polyline since control point data and query on objects
            // will accurately reflect the ring
            mGeoObject geoObj;

            // Without Z or M values the plain overload is used; if either is given, each supplied
            // array must have one entry per point.
            if (points != null && zValues == null && mValues == null)
                geoObj = mGeoObject.CreateObjWithData(eObjectType.Polyline, points, pCoordSys, points.Length);
            else if (points != null )
            {
                if ((zValues != null && points.Length != zValues.Length) || (mValues != null && (points.Length != mValues.Length)))
                        throw new System.ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.LengthNotEqual"));

                geoObj = mGeoObject.CreateObjWithData(eObjectType.Polyline, points, pCoordSys, zValues, mValues, points.Length);
            }
            else if (zValues == null && mValues == null)
                geoObj = mGeoObject.CreateObjWithData(eObjectType.Polyline, points, pCoordSys, 0);
            else
                throw new System.ArgumentNullException("points");

            SetInternal(geoObj);


            // Same single line-string layout as the 2D constructor; the first flag passed to
            // InitFromSegment is false here and true in the other constructors.
            CurveSegment curveSegment = new LineString(this, 0, 0, points.Length, true);
            InitFromSegment(curveSegment, false, true);
        }

        /// <summary>
        /// Constructs a Ring object.
        /// </summary>
        ///<param name="coordSys"> CoordSys of the geometry.</param>
        ///<param name="ringFrom"> Ring from which to extract the geometry.</param>
        public Ring(CoordSys coordSys, Ring ringFrom, double[] zValues, double[] mValues) :
            base(coordSys)
        {
            if( !ringFrom.IsValid )
                throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) + TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", ringFrom.TypeName));


            mCoordSys thisCoordSys = coordSys.GetInternal();
            mCoordSys peerCoordSys = ringFrom.CoordSys.GetInternal();
            mGeoObject curveObj = ringFrom.GetInternal();

            // from the peer object, ask for the source ring's own section
            int startingNode = ringFrom.GeoObjectSection;
            // Only the source ring's own node list is read, in the source ring's own coordinate
            // system.
            int numControlPoints = curveObj.NumNodes(startingNode);
            DPoint [] points = new DPoint[numControlPoints];
            curveObj.GetNodes(startingNode, 0, points, numControlPoints, peerCoordSys);


            if (points != null && zValues == null && mValues == null)
                curveObj = mGeoObject.CreateObjWithData(curveObj.Type(), points, peerCoordSys, points.Length);
            else if (points != null )
            {
                if ((zValues != null && points.Length != zValues.Length) || (mValues != null && (points.Length != mValues.Length)))
                    throw new System.ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.LengthNotEqual"));

                // Keeps the source object's type, with the new Z and M values replacing any from
                // the source.
                curveObj = mGeoObject.CreateObjWithData(curveObj.Type(), points, peerCoordSys, zValues, mValues, points.Length);
            }
            else if (zValues == null && mValues == null)
                curveObj = mGeoObject.CreateObjWithData(eObjectType.Polyline, points, peerCoordSys, 0);
            else
                throw new System.ArgumentNullException("points");

            // Points are built in the source system and converted afterwards only if the systems
            // differ.
            if (ringFrom.CoordSys != coordSys)
                curveObj.Sys1ToSys2(peerCoordSys, thisCoordSys);

            SetInternal (curveObj);

            CurveSegment curveSegment = new LineString(this, 0, 0, points.Length, true);
            InitFromSegment(curveSegment, true, true);
        }

        /// <summary>
        /// Return hash code for the ring
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            CheckValid();

            // Mixes segment and control point counts into the base hash, so an edit that changes
            // either count changes the hash.
            return base.GetHashCode() ^ CurveSegmentCount ^ ControlPointCount;
        }

        /// <summary>
        /// Copies the geometry object from the source Geometry object for the current CoordSys
        /// </summary>
        /// <returns>Copied Geometry object</returns>
        public override Geometry Copy()
        {
            CheckValid();
            return CopyRing();
        }

        /// <summary>
        /// Copies the geometry object from the source Geometry object and uses the CoordSys in the parameters
        /// </summary>
        /// <param name="coordSys">Target CoordSys</param>
        /// <returns></returns>
        public override Geometry Copy(CoordSys coordSys)
        {
            CheckValid();
            return CopyRing(coordSys);
        }

        /// <summary>
        /// Copies the geometry object from the source Geometry object for the current CoordSys
        /// </summary>
        /// <returns>Ring object</returns>
        public Ring CopyRing()
        {
            CheckValid();
            // The copy is built through the CurveSegmentList constructor, so segments are copied
            // rather than shared by reference.
            return new Ring(this.CoordSys, this);
        }

        /// <summary>
        /// Copies the geometry object from the source Geometry object and uses the CoordSys in the parameters
        /// </summary>
        /// <param name="coordSys">Target CoordSys</param>
        /// <returns></returns>
        public Ring CopyRing(CoordSys coordSys)
        {
            CheckValid();
            return new Ring(coordSys, this);
        }

        /// <summary>
        /// Returns the ring type
        /// </summary>
        public override GeometryType Type
        {
            get { return GeometryType.Ring; }
        }

        /// <summary>
        /// Returns the string type name
        /// </summary>
        public override string TypeName
        {
            get { return "Ring"; }
        }

        /// <summary>
        /// Hard code IsClosed to true, since rings are always closed
        /// </summary>
        public override bool IsClosed
        {
            get
            {
                CheckValid();
                return true;
            }
        }

        /// <summary>
        /// Hard code geometry dimension to 2
        /// </summary>
        public override int GeometryDimension
        {
            get
            {
                CheckValid();
                return 2;
            }
        }

        /// <summary>
        /// Check to see if ring is clockwise
        /// </summary>
        public bool IsClockwise
        {
            get
            {
                bool isClockwise = false;

                // Winding is tested over all control points of this ring's section only.
                isClockwise = GetInternal().IsClockwise(GeoObjectSection,
                                                        0,
                                                        ControlPointCount);

                // In a long/lat system the underlying result is inverted, so the reported winding
                // matches the other coordinate systems.
                if (this.CoordSys.Type == CoordSysType.LongLat)
                    isClockwise = !isClockwise;

                return isClockwise;
            }
        }

        /// <summary>
        /// Calculates the area of the region
        /// </summary>
        /// <param name="units">Area unit</param>
        /// <returns></returns>
        public double Area(AreaUnit units)
        {
            CheckValid();

            // Undefined enum values are rejected before the area is computed.
            if (!Enum.IsDefined(typeof(AreaUnit), units))
                throw new System.ArgumentOutOfRangeException("units", TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidAreaUnit"));

            return GetInternal().PolyArea(GeoObjectSection, this.CoordSys.GetInternal(), units);
        }

        /// <summary>
        /// Calculates the area of the region
        /// </summary>
        /// <param name="units">Area unit</param>
        /// <param name="type">Distance type</param>
        /// <returns></returns>
        public double Area(AreaUnit units, DistanceType type)
        {
            CheckValid();

            if (!Enum.IsDefined(typeof(DistanceType), type))
                throw new System.ArgumentOutOfRangeException("type", TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));

            if (!Enum.IsDefined(typeof(AreaUnit), units))
                throw new System.ArgumentOutOfRangeException("units", TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidAreaUnit"));

            // Cartesian measures are refused in long/lat systems and spherical measures in
            // non-earth systems; both checks follow the enum validation.
            if (this.CoordSys.Type == CoordSysType.LongLat && type == DistanceType.Cartesian)
                throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));

            if ((this.CoordSys.Type == CoordSysType.NonEarth) && (type == DistanceType.Spherical))
                throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));

            return GetInternal().PolyArea(GeoObjectSection, this.CoordSys.GetInternal(), units, type);
        }

        /// <summary>
        /// Returns the Perimeter
        /// </summary>
        /// <param name="units"></param>
        /// <returns>Perimeter</returns>
        public double Perimeter(DistanceUnit units)
        {
            CheckValid();

            if (!Enum.IsDefined(typeof(DistanceUnit), units))
                throw new System.ArgumentOutOfRangeException("units", TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));

            // The perimeter is the length of the closed ring, including the closing segment back
            // to the start point.
            return Length(units);
        }

        /// <summary>
        /// Returns the Perimeter
        /// </summary>
        /// <param name="units"></param>
        /// <param name="type"></param>
        /// <returns>Perimeter</returns>
        public double Perimeter(DistanceUnit units, DistanceType type)
        {
            CheckValid();

            if (!Enum.IsDefined(typeof(DistanceType), type))
                throw new System.ArgumentOutOfRangeException("type", TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));

            if (!Enum.IsDefined(typeof(DistanceUnit), units))
                throw new System.ArgumentOutOfRangeException("units", TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));

            if (this.CoordSys.Type == CoordSysType.LongLat && type == DistanceType.Cartesian)
                throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));

            if ((this.CoordSys.Type == CoordSysType.NonEarth) && (type == DistanceType.Spherical))
                throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));

            return Length(units, type);
        }

        /// <summary>
        /// Moves the Ring by it's own delta
        /// </summary>
        /// <param name="lDeltaX"></param>
        /// <param name="lDeltaY"></param>
        internal void Offset(int lDeltaX, int lDeltaY)
        {
            CheckValid();
            ThrowIfNotEditing();

            // An empty ring is left untouched and raises no edit event.
            if (ControlPointCount > 0)
            {
                LPoint lPnt = new LPoint();

                // last pt == first pt
                for (int iPnt = 0; iPnt < ControlPointCount - 1; iPnt++)
                {
                    GetInternal().GetNode(GeoObjectSection, iPnt, ref lPnt);
                    lPnt.x += lDeltaX;
                    lPnt.y += lDeltaY;
                    GetInternal().SetNode(GeoObjectSection, iPnt, lPnt, false);
                }

                // Listeners are told that all control points of this section changed, even though
                // only the first Count-1 were written.
                GeoObjectEditEventArgs args = new GeoObjectEditEventArgs(eEditReason.NodesEdited, 
                                                                         GeoObjectSection, 
                                                                         1, 
                                                                         0, 
                                                                         ControlPointCount);

                EditsMade(this, args);
            }
        }

        /// <summary>
        /// Gets the geometry edit interface in editing mode.
        /// </summary>
        /// <returns>The editing object associated with this geometry.</returns>
        public override IGeometryEdit GetGeometryEditor()
        {
            CheckValid();
            return GetRingEditor();
        }

        /// <summary>
        /// Gets the ring edit interface in editing mode.
        /// </summary>
        /// <returns>The ring edit object.</returns>
        public IRingEdit GetRingEditor()
        {
            CheckValid();

            // Asking for the editor also switches the ring into editing mode.
            if (IsEditable)
            {
                if (m_RingEdit == null)
                    m_RingEdit = new RingEditImpl(this);

                this.SetEditMode = true;
                return m_RingEdit;
            }
            else throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.NotEditable", TypeName));
        }

        /// <summary>
        /// Signals that all user editing has been done and may clean up editing resources.
        /// </summary>
        public override void EditingComplete()
        {
            CheckValid();
            if (IsEditing)
            {
                // A ring that is part of a larger geometry must end editing through its root, so
                // this throws.
                if (IsGeometryPart)
                    throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidEditingComplete", TypeName, RootGeometryParent.TypeName));

                this.SetEditMode = false;
                // Ending the ring's edit also ends editing on each of its segments.
                for(int i = 0; i < CurveSegmentCount; i++)
                    this[i].EditingComplete();
            }
        }
    }
}
