using System;
using System.Collections;
using TeltaTro.Engine;
using GEOSwrap = TeltaTro.GeoObjectWrapper;

namespace TeltaTro.Geometry
{
    /// <summary>
    /// A collection of DPoints.
    /// This class does not support IDisposable, it is freed by the garbage collector.
    /// This class does not support IClonable because the NET wrapper cleanup is undeterministic
    /// </summary>
    /// <seealso cref="TeltaTro.Geometry.DPoint"/>
    /// <remarks>
    /// <para>
    /// <b>Exceptions</b>
    /// </para>
    /// <list type="bullet">
    /// <item><default>System.InvalidOperationException</default>  - If you are trying to
    /// <term>- edit the linestring without getting an edit interface</term>
    /// <term>- complete editing a descendant of linestring without completing the parent</term>
    /// </item>
    /// <item><default>System.ArgumentOutOfRangeException</default> - If you are trying to
    /// <term>- work with an unsupported DistanceType</term>
    /// <term>- work with an unsupported DistanceUnit</term>
    /// <term>- get a point for an invalid distance</term>
    /// </item>
    /// <item><default>System.ArgumentException</default> - If you are working with construction issues.
    /// </item>
    /// <item><default>System.ArgumentNullException</default> - If you are working with construction issues.
    /// </item>
    /// <item><default>System.IndexOutOfRangeException</default> - If you are manipulating LineString nodes.
    /// </item>
    /// <item><default>System.ObjectDisposedException</default> - If you are attempting to work with
    /// this object after it is no longer valid.
    /// </item>
    /// </list>
    /// </remarks>
    public sealed class LineString : CurveSegment, IEnumerable
    {
        // these data members are used to remember both the path segment, and
        // relative position of the linestring within the path segment.
        private int m_SectionIndex;
        /// <summary>
        /// Offset of this LineString's first node within its section of the underlying object; it
        /// is nonzero only when this LineString is a window onto part of a parent's section.
        /// </summary>
        private int m_NodeIndex;
        /// <summary>
        /// Number of nodes in this LineString's window. It is kept here rather than read from the
        /// underlying object because a child LineString may cover only part of a section.
        /// </summary>
        private int m_NumPoints;
        /// <summary>
        /// Bumped on every node add or remove that this LineString makes itself. GetEnumerator
        /// hands the current value to each NodeEnumerator it creates.
        /// </summary>
        private int m_Revision;

        /// <summary>
        /// The cached bounds in m_Bounds are reused while this is true. The constructors, Init
        /// methods and node edits set it to false.
        /// </summary>
        private Boolean m_bBoundsValid;
        private LRect m_Bounds;

        /// <summary>
        /// Created on first request and then handed out again, so every caller of
        /// GetLineStringEditor shares one editor for this LineString.
        /// </summary>
        private LineStringEditImpl m_LineStringEdit;

        // Constructors
        /// <summary>
        /// Constructor to create 0 length linestrings.
        /// </summary>
        /// <param name="coordSys">The coordsys of the LineString to be constructed.</param>
        public LineString(CoordSys coordSys)
            : base(coordSys)
        {
            // A null node array builds an empty polyline with zero points.
            Init(null, true);
        }

        /// <summary>
        /// Constructor for a linestring
        /// </summary>
        /// <param name="coordSys">The coordsys of the LineString to be constructed.</param>
        /// <param name="points">an array of DPoints which define the ends of the linestring.
        /// If null, an empty linestring is created.</param>
        public LineString(CoordSys coordSys, DPoint[] points)
            : base(coordSys)
        {
            InitFromDPoints(coordSys, points);
        }

        /// <summary>
        /// Overloaded Constructor for a LineString
        /// </summary>
        /// <param name="coordSys">The coordsys of the LineString to be constructed.</param>
        /// <param name="points">An array of DPoints which define the ends of the linestring.</param>
        /// <param name="zValues">An array of z values associated with the control points on the linestring.</param>
        /// <param name="mValues">An array of m values associated with the control points on the linestring.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <LI> If points is null when zValues or mValues is not null.</LI>
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// <LI> If the number of points and the number of zValues are not equal.</LI>
        /// <LI> If the number of points and the number of mValues are not equal.</LI>
        /// </exception>
        public LineString(CoordSys coordSys, DPoint[] points, double[] zValues, double[] mValues)
            : base(coordSys)
        {
            InitFromDPoints(coordSys, points, zValues, mValues);
        }

        /// <summary>
        /// Creates a LineString copy of the source from the given source LineString with the 
        /// required z and m values. 
        /// </summary>
        /// <param name="coordSys">The coordsys of the LineString to be constructed that is to be converted to.</param>
        /// <param name="srcLineString">A LineString to create a copy of.</param>
        /// <param name="zValues">An array of z values associated with the control points on the resulting linestring. 
        /// Set to null if no Z values are required. Otherwise it must have as many values as the source linestring has points.
        /// </param>
        /// <param name="mValues">An array of m values to associated with the control points on the resulting linestring. 
        /// Set to null if no M values are required. Otherwise it must have as many values as the source linestring has points.
        /// </param>
        /// <exception cref="System.ArgumentException">
        /// <LI> If srcLineString is not valid</LI>
        /// <LI> If the number of zValues or mValues differs from the number of points.</LI>
        /// </exception>
        public LineString(CoordSys coordSys, LineString srcLineString, double[] zValues, double[] mValues)
            : base(coordSys)
        {
            // Points are read in the source's own coordinate system first. When the target system
            // differs, they are converted in place afterwards.
            if (srcLineString.IsValid)
            {
                CoordSys src = srcLineString.CoordSys;
                DPoint[] points = srcLineString.GetControlPoints();
                InitFromDPoints(src, points, zValues, mValues);
                // Coordinate systems are compared with !=, so the in-place conversion runs
                // whenever that comparison says the two differ.
                if (srcLineString.CoordSys != coordSys)
                {
                    // Transform the nodes into the requested coordinate system.
                    this.GetInternal().Sys1ToSys2(src.GetInternal(), coordSys.GetInternal());
                }
                return;
            }
            else
            {
                throw new System.ArgumentException(Session.Current.Resources.GetString(
                    "TeltaTro.Geometry.Constructor", TypeName) +
                                                   Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", srcLineString.TypeName));
            }
        }

        /// <summary>
        /// Constructor to copy from any type of CurveSegment
        /// </summary>
        /// <param name="coordSys">The coordsys to copy the LineString into.</param>
        /// <param name="curveSegment">LineString, ArcSegment, or EllipticArcSegment to copy</param>
        /// <exception cref="System.ArgumentException">
        /// <LI> If curveSegment is invalid.</LI>
        /// </exception>
        public LineString(CoordSys coordSys, CurveSegment curveSegment)
            : base(coordSys)
        {
            // An invalid source is rejected before InitFromCurveSegment runs, so that method can
            // read the source without checking it again.
            if (!curveSegment.IsValid)
                throw new System.ArgumentException(Session.Current.Resources.GetString(
                    "TeltaTro.Geometry.Constructor", TypeName) +
                                                   Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", curveSegment.TypeName));
            InitFromCurveSegment(coordSys, curveSegment);
        }

        /// <summary>
        /// Builds this LineString from another curve segment and converts the nodes into coordSys.
        /// A LineString source gives its internal nodes directly. Any other segment type is reduced
        /// to its sample points, which are converted from user units to internal units in the
        /// source's system.
        /// </summary>
        internal void InitFromCurveSegment(CoordSys coordSys, CurveSegment section)
        {
            LPoint[] lPoints;

            if (section as LineString != null)
            {
                lPoints = ((LineString)section).GetLPoints();
            }
            else
            {
                DPoint[] dpoints = section.SamplePoints();
                lPoints = new LPoint[dpoints.Length];
                section.CoordSys.GetInternal().UserToSys(dpoints, lPoints, dpoints.Length);
            }
            // Nodes are converted only when the systems differ, and the conversion writes into the
            // same array it reads from.
            if (section.CoordSys != coordSys)
            {
                int size = lPoints.Length;
                var l_cxform = TeltaTro.CoordSysWrapper.mCoordSysXForm.InitCXFORM(section.CoordSys.GetInternal(), coordSys.GetInternal());
                l_cxform.Sys1ToSys2(lPoints, lPoints, size);
            }
            // The z and m arrays come from the source unchanged. Init rejects them if their length
            // differs from the node count.
            var zValues = section.SampleZValues();
            var mValues = section.SampleMValues();
            Init(lPoints, zValues, mValues, false);
        }

        /// <summary>
        /// Rebuilds this object as a standalone polyline in section 0 starting at node 0. It clears
        /// any editor, revision and cached bounds left from a previous state.
        /// </summary>
        internal void InitFromDPoints(CoordSys coordSys, DPoint[] nodes)
        {
            m_Revision = 0;
            m_LineStringEdit = null;
            m_bBoundsValid = false;
            m_Bounds.InitRectForMerging();

            GEOSwrap.mGeoObject geo;
            if (nodes != null)
            {
                geo = GEOSwrap.mGeoObject.CreateObjWithData(GEOSwrap.eObjectType.OBJ_POLYLINE_TYPE, nodes, coordSys.GetInternal(), nodes.Length);
                this.m_NumPoints = nodes.Length;
            }
            else
            {
                geo = GEOSwrap.mGeoObject.CreateEmptyObj(GEOSwrap.eObjectType.OBJ_POLYLINE_TYPE);
                this.m_NumPoints = 0;
            }

            this.m_SectionIndex = 0;
            this.m_NodeIndex = 0;
            SetInternal(geo);
        }

        /// <summary>
        /// Accepted inputs are: nodes only; nodes with z and/or m arrays of equal length; or all
        /// three null, which gives an empty polyline. A z or m array without nodes throws
        /// ArgumentNullException.
        /// </summary>
        internal void InitFromDPoints(CoordSys coordSys, DPoint[] nodes, double[] zValues, double[] mValues)
        {
            m_Revision = 0;
            m_LineStringEdit = null;
            m_bBoundsValid = false;
            m_Bounds.InitRectForMerging();

            GEOSwrap.mGeoObject geo;
            if (nodes != null && zValues == null && mValues == null)
            {
                geo = GEOSwrap.mGeoObject.CreateObjWithData(GEOSwrap.eObjectType.OBJ_POLYLINE_TYPE, nodes, coordSys.GetInternal(), nodes.Length);
                this.m_NumPoints = nodes.Length;
            }
            else if (nodes != null)
            {
                // This will in fact test to ensure that if either Zvalues or Mvalue are not null
                // then they have the same length as nodes.
                if ((zValues != null && nodes.Length != zValues.Length) || 
                    (mValues != null && nodes.Length != mValues.Length))
                    throw new System.ArgumentException(Engine.Session.Current.Resources.GetString(
                        "TeltaTro.Geometry.LengthNotEqual"));
                geo = GEOSwrap.mGeoObject.CreateObjWithData(GEOSwrap.eObjectType.OBJ_POLYLINE_TYPE, nodes, coordSys.GetInternal(), zValues, mValues, nodes.Length);
                this.m_NumPoints = nodes.Length;
            }
                // both are Null, so allow to pass
            else if ((zValues == null) && (mValues == null))
            {
                geo = GEOSwrap.mGeoObject.CreateEmptyObj(GEOSwrap.eObjectType.OBJ_POLYLINE_TYPE);
                this.m_NumPoints = 0;
            }
            else
                throw new System.ArgumentNullException("nodes");

            this.m_SectionIndex = 0;
            this.m_NodeIndex = 0;
            SetInternal(geo);
        }

        /// <summary>
        /// Same reset as InitFromDPoints, but the nodes are already in internal units and are not
        /// converted.
        /// </summary>
        internal void Init(LPoint[] nodes, bool bCopyNodes)
        {
            m_Revision = 0;
            m_LineStringEdit = null;
            m_bBoundsValid = false;
            m_Bounds.InitRectForMerging();

            GEOSwrap.mGeoObject geo;
            if (nodes != null)
            {
                geo = GEOSwrap.mGeoObject.CreateObjWithData(GEOSwrap.eObjectType.OBJ_POLYLINE_TYPE,
                                                                nodes);
                this.m_NumPoints = nodes.Length;
            }
            else
            {
                geo = GEOSwrap.mGeoObject.CreateEmptyObj(GEOSwrap.eObjectType.OBJ_POLYLINE_TYPE);
                this.m_NumPoints = 0;
            }

            this.m_SectionIndex = 0;
            this.m_NodeIndex = 0;
            SetInternal(geo);
        }

        /// <summary>
        /// Same acceptance rules as the DPoint overload: nodes alone, nodes with matching z/m
        /// arrays, or everything null.
        /// </summary>
        internal void Init(LPoint[] nodes, double[] zValues, double[] mValues, bool bCopyNodes)
        {
            m_Revision = 0;
            m_LineStringEdit = null;
            m_bBoundsValid = false;
            m_Bounds.InitRectForMerging();

            GEOSwrap.mGeoObject geo;
            if (nodes != null && zValues == null && mValues == null)
            {
                geo = GEOSwrap.mGeoObject.CreateObjWithData(GEOSwrap.eObjectType.OBJ_POLYLINE_TYPE,
                                                                nodes);
                this.m_NumPoints = nodes.Length;
            }
            else if (nodes != null)
            {
                // This will in fact test to ensure that if either Zvalues or Mvalue are not null
                // then they have the same length as nodes.
                if ((zValues != null && nodes.Length != zValues.Length) || 
                    (mValues != null && nodes.Length != mValues.Length))
                    throw new System.ArgumentException(Engine.Session.Current.Resources.GetString(
                        "TeltaTro.Geometry.LengthNotEqual"));

                geo = GEOSwrap.mGeoObject.CreateObjWithData(GEOSwrap.eObjectType.OBJ_POLYLINE_TYPE,
                                                                nodes, zValues, mValues);
                this.m_NumPoints = nodes.Length;
            }
                // both are Null, so allow to pass
            else if ((zValues == null) && (mValues == null))
            {
                geo = GEOSwrap.mGeoObject.CreateEmptyObj(GEOSwrap.eObjectType.OBJ_POLYLINE_TYPE);
                this.m_NumPoints = 0;
            }
            else
                throw new System.ArgumentNullException("nodes");

            this.m_SectionIndex = 0;
            this.m_NodeIndex = 0;
            SetInternal(geo);
        }

        /// <summary>
        /// Sets one z value, where nodeIndex is relative to this LineString. A false return from
        /// the underlying object leaves this LineString invalid and throws ObjectDisposedException.
        /// </summary>
        internal void SetZValue(int nodeIndex, double z)
        {
            CheckValid();
            if (CheckIndex(nodeIndex))
            {
                int realIndex = GetRealIndex(nodeIndex);
                if (GetInternal().Z(m_SectionIndex, realIndex, z))
                {
                    // Reports a single-node edit on this section so the root geometry's listeners
                    // see the change.
                    GeoObjectEditEventArgs args = new GeoObjectEditEventArgs(eEditReason.NodesEdited, m_SectionIndex, 1, nodeIndex, 1);
                    EditsMade(this, args);
                }
                else
                {
                    SetInvalid();
                    throw new ObjectDisposedException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InternalError"));
                }
            }
            else
            {
                throw new IndexOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.PointIndex"));
            }
        }

        /// <summary>
        /// Sets one m value with the same index, event and failure rules as SetZValue.
        /// </summary>
        internal void SetMValue(int nodeIndex, double m)
        {
            CheckValid();
            if (CheckIndex(nodeIndex))
            {
                int realIndex = GetRealIndex(nodeIndex);
                if (GetInternal().M(m_SectionIndex, realIndex, m))
                {
                    GeoObjectEditEventArgs args = new GeoObjectEditEventArgs(eEditReason.NodesEdited, m_SectionIndex, 1, nodeIndex, 1);
                    EditsMade(this, args);
                }
                else
                {
                    SetInvalid();
                    throw new ObjectDisposedException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InternalError"));
                }
            }
            else
            {
                throw new IndexOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.PointIndex"));
            }
        }

        /// <summary>
        /// Only startIndex is range-checked here. How many values are written is decided by
        /// zValues.Length, which is passed straight to the underlying object.
        /// </summary>
        internal void SetZValues(int startIndex, double[] zValues)
        {
            CheckValid();
            if (startIndex >= 0 && startIndex < ControlPointCount)
            {
                int realIndex = GetRealIndex(startIndex);
                if (GetInternal().SetZNodes(m_SectionIndex, realIndex, zValues, zValues.Length))
                {
                    // The event reports the relative start index and the number of values written.
                    GeoObjectEditEventArgs args = new GeoObjectEditEventArgs(eEditReason.NodesEdited, m_SectionIndex, 1, startIndex, zValues.Length);
                    EditsMade(this, args);
                }
                else
                {
                    SetInvalid();
                    throw new ObjectDisposedException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InternalError"));
                }
            }
            else
            {
                throw new IndexOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.PointIndex"));
            }
        }

        /// <summary>
        /// Sets m values from startIndex onward. Its rules match SetZValues.
        /// </summary>
        internal void SetMValues(int startIndex, double[] mValues)
        {
            CheckValid();
            if (startIndex >= 0 && startIndex < ControlPointCount)
            {
                int realIndex = GetRealIndex(startIndex);
                if (GetInternal().SetMNodes(m_SectionIndex, realIndex, mValues, mValues.Length))
                {
                    GeoObjectEditEventArgs args = new GeoObjectEditEventArgs(eEditReason.NodesEdited, m_SectionIndex, 1, startIndex, mValues.Length);
                    EditsMade(this, args);
                }
                else
                {
                    SetInvalid();
                    throw new ObjectDisposedException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InternalError"));
                }
            }
            else
            {
                throw new IndexOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.PointIndex"));
            }
        }

        /// <summary>
        /// Builds a LineString that is a window onto nodes [nodeNum, nodeNum + numNodes) of section
        /// sectionIndex of a parent geometry. With bAddCallback, it follows the root parent's edits
        /// so that the window's indices stay aligned.
        /// </summary>
        internal LineString(Geometry parent, int sectionIndex, int nodeNum, int numNodes, bool bAddCallback)
            : base(parent)
        {
            this.m_SectionIndex = sectionIndex;
            this.m_NodeIndex = nodeNum;
            this.m_NumPoints = numNodes;
            this.m_Revision = 0;

            // The subscription is to the root parent, so edits made anywhere in the tree reach
            // this window.
            if (bAddCallback)
                RootGeometryParent.GeoObjectEdited += new TeltaTro.Geometry.Geometry.GeoObjectEditHandler(GeoObjectEditedCallback);

            m_bBoundsValid = false;
            m_Bounds.InitRectForMerging();
        }

        /// <summary>
        /// Keeps m_SectionIndex and m_NodeIndex pointing at the same nodes after edits elsewhere in
        /// the root geometry. When the nodes this window covers are gone, it invalidates this
        /// LineString.
        /// </summary>
        private void GeoObjectEditedCallback(object sender, EventArgs e)
        {
            GeoObjectEditEventArgs args = e as GeoObjectEditEventArgs;
            Geometry geometry = sender as Geometry;
            m_bBoundsValid = false;
            switch (args.EditReason)
            {
                case eEditReason.SectionRemoved:
                    // If the removed range [SectionNum, SectionNum + NumSections) contains this
                    // section, the section no longer exists. Example: removing sections 1..2 while
                    // this is section 2 invalidates it.
                    if ((args.SectionNum <= this.m_SectionIndex) &&
                        ((args.SectionNum + args.NumSections) > this.m_SectionIndex))
                    {
                        SetInvalid();
                        break;
                    }
                    // A removed range that ends after this section, and does not contain it,
                    // leaves the index unchanged.
                    if ((args.SectionNum + args.NumSections) > this.m_SectionIndex)
                        break;
                    // Sections removed before this one shift it down. Example: removing 2 sections
                    // at 0 moves section 4 to section 2.
                    this.m_SectionIndex -= args.NumSections;
                    break;
                case eEditReason.SectionAdded:
                    // An added range that ends after this section's index leaves the index
                    // unchanged.
                    if ((args.SectionNum + args.NumSections) > this.m_SectionIndex)
                        break;
                    // Sections added wholly before this one shift it up by the count added.
                    this.m_SectionIndex += args.NumSections;
                    break;
                case eEditReason.NodesRemoved:
                    // A removal this LineString made itself only bumps the revision. Remove has
                    // already adjusted m_NumPoints.
                    if (geometry == this)
                    {
                        m_Revision += 1;
                        break;
                    }
                    // Node removals in other sections do not move this window.
                    if (args.SectionNum != this.m_SectionIndex)
                        break;
                    // If the removed range covers the whole window, nothing is left to refer to.
                    // Example: window 3..5 and removal of nodes 2..6 invalidates it.
                    if (this.m_NodeIndex >= args.NodeNum && this.m_NodeIndex + this.m_NumPoints <=
                        args.NodeNum + args.NumNodes)
                        SetInvalid();
                    else
                    {
                        // A removal that starts after this window's first node leaves m_NodeIndex
                        // unchanged.
                        if (args.NodeNum > this.m_NodeIndex)
                            break;
                        // A removal that starts at or before the window's first node shifts the
                        // window down. Example: removing 2 nodes at 1 moves a window at 5 to 3.
                        // A removal ending inside the window also drops the overlapped nodes.
                        int removedEnd = args.NodeNum + args.NumNodes;
                        if (removedEnd > this.m_NodeIndex)
                        {
                            this.m_NumPoints -= removedEnd - this.m_NodeIndex;
                            this.m_NodeIndex = args.NodeNum;
                        }
                        else
                            this.m_NodeIndex -= args.NumNodes;
                    }
                    break;
                case eEditReason.NodesAdded:
                    // An insertion this LineString made itself only bumps the revision. Insert has
                    // already adjusted m_NumPoints.
                    if (geometry == this)
                    {
                        m_Revision += 1;
                        break;
                    }
                    // Only insertions in this section at or before the window's first node shift
                    // it.
                    if (args.SectionNum != this.m_SectionIndex || args.NodeNum > this.m_NodeIndex)
                        break;
                    // Example: inserting 3 nodes at 2 moves a window that started at 4 so it
                    // starts at 7.
                    this.m_NodeIndex += args.NumNodes;
                    break;
                case eEditReason.ObjectFinished:
                    // Finishing the object invalidates this window, except when the root parent is
                    // itself the sender and is a FeatureGeometryCollection.
                    if ((geometry.Type != GeometryType.FeatureGeometryCollection) ||
                        !(HasGeometryParent) || !((object)this.RootGeometryParent==sender))
                        SetInvalid();
                    break;
                // Moving, editing or restyling nodes changes no indices, so nothing needs
                // adjusting for these reasons.
                case eEditReason.NodesEdited:
                    break;
                case eEditReason.StartPointMoved:
                    break;
                case eEditReason.EndPointMoved:
                    break;
                case eEditReason.TextProperties:
                    break;
            }
        }

        /// <summary>
        /// The IsValid guard lets this run more than once while unsubscribing only once.
        /// </summary>
        internal override void SetInvalid()
        {
            if (IsValid)
            {
                // Unsubscribing before the base call stops the root parent from calling back into
                // an invalid window.
                if (HasGeometryParent)
                    RootGeometryParent.GeoObjectEdited -= new TeltaTro.Geometry.Geometry.GeoObjectEditHandler(GeoObjectEditedCallback);
                base.SetInvalid();
            }
        }

        /// <summary>
        /// Returns the object which is used to manipulate the LineString.
        /// </summary>
        /// <returns>ILineStringEdit object</returns>
        public override ICurveSegmentEdit GetCurveSegmentEditor()
        {
            // An invalid LineString throws here before any editor is created.
            CheckValid();
            return GetLineStringEditor();
        }

        /// <summary>
        /// Returns the object which is used to manipulate the LineString.
        /// </summary>
        /// <returns>ILineStringEdit object</returns>
        public override IGeometryEdit GetGeometryEditor()
        {
            CheckValid();
            return GetLineStringEditor();
        }

        /// <summary>
        /// Returns the object which is used to manipulate the LineString.
        /// </summary>
        /// <returns>ILineStringEdit object</returns>
        public ILineStringEdit GetLineStringEditor()
        {
            CheckValid();
            // Non-editable LineStrings throw InvalidOperationException instead of returning an
            // editor.
            if (this.IsEditable)
            {
                // Reuses the cached editor, so all callers share its state.
                if (m_LineStringEdit == null)
                    m_LineStringEdit = new LineStringEditImpl(this);
                // Entering edit mode here is what lets the Insert, Replace, Remove and transform
                // methods pass ThrowIfNotEditing.
                this.SetEditMode = true;
                return m_LineStringEdit;
            }
            else
            {
                throw new InvalidOperationException(Engine.Session.Current.Resources.GetString(
                    "TeltaTro.Geometry.NotEditable", TypeName));
            }
        }

        /// <summary>
        /// Informs the LineString that editing is complete
        /// </summary>
        public override void EditingComplete()
        {
            CheckValid();
            // A child cannot end editing while its parent is still editing; the parent has to
            // complete first.
            if (IsEditing && HasGeometryParent && GeometryParent.IsEditing)
                throw new InvalidOperationException(Engine.Session.Current.Resources.GetString(
                    "TeltaTro.Geometry.InvalidEditingComplete", TypeName, RootGeometryParent.TypeName));
            SetEditMode = false;
        }

        /// <summary>
        /// Returns the bounding rectangle of the geometry.
        /// </summary>
        /// <value>
        /// Rectangle representing the extent of the geometry.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        public override DRect Bounds
        {
            get
            {
                CheckValid();
                // Bounds are computed in internal units and converted to the user units of this
                // CoordSys. A zero DRect is returned if the conversion leaves it untouched.
                LRect Lr = LBounds;
                DRect Dr = new DRect(0.0, 0.0, 0.0, 0.0);
                int nRet = CoordSys.GetInternal().SysToUserRect(ref Lr, ref Dr);
                return Dr;
            }
        }
        /// <summary>
        /// Bounding rectangle in internal units, cached in m_Bounds until m_bBoundsValid is
        /// cleared.
        /// </summary>
        internal LRect LBounds
        {
            get
            {
                CheckValid();
                GEOSwrap.mGeoObject l_geoObject = GetInternal();
                if (!m_bBoundsValid)
                {
                    m_Bounds.InitRectForMerging();
                    bool b_geoObjectwhole = false;
                    // The window is the whole section only when it starts at node 0 and spans
                    // every node of that section. Only then can the section's own MBR be used.
                    if ((m_NodeIndex == 0) && (l_geoObject.NumNodes(m_SectionIndex) == m_NumPoints))
                        b_geoObjectwhole = true;

                    if (b_geoObjectwhole)
                    {
                        // The section MBR is read only after the object's bounds are finished.
                        if (!IsBoundsFinished()) // Force finishing of object.
                            FinishBounds();

                        m_Bounds = l_geoObject.PolyMBR(m_SectionIndex);
                    }
                    else
                    {
                        // A partial window merges each of its own nodes, so nodes of the section
                        // outside the window do not widen the rectangle.
                        for (int i = 0; i < ControlPointCount; i++)
                            m_Bounds.MergeRectWithPoint(GetNode(i));
                    }

                    // Later reads return m_Bounds without recomputing while this flag stays true.
                    m_bBoundsValid = true;
                }
                return m_Bounds;
            }
        }

        /// <summary>
        /// Returns the type of the Geometry object.
        /// </summary>
        /// <value>
        /// An enumeration value representing the derived class.
        /// </value>
        public override GeometryType Type
        {
            get { return GeometryType.LineString; }
        }

        /// <summary>
        /// Returns the type of the Geometry object as a string.
        /// </summary>
        /// <value>
        /// A string representing the derived class.
        /// </value>
        public override string TypeName
        {
            get { return "LineString"; }
        }

        /// <summary>
        /// Returns the type of the CurveSegment object.
        /// </summary>
        /// <value>
        /// An enumeration value representing the derived class.
        /// </value>
        public override CurveSegmentType CurveSegmentType
        {
            get
            {
                CheckValid();
                return CurveSegmentType.Linear;
            }
        }

        /// <summary>
        /// Returns true if the object has 0 control points, thus no defined area.
        /// </summary>
        /// <value>
        /// Boolean true if the geometry has 0 control points, returns false otherwise.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        public override bool IsEmpty
        {
            get
            {
                CheckValid();
                return ControlPointCount == 0;
            }
        }

        /// <summary>
        /// Override of GetHashCode so that this may be inserted into a
        /// hash table, queue, or other data structure.
        /// </summary>
        /// <returns>Int32 combining the base hash code with the coordinate count of the LineString</returns>
        public override int GetHashCode()
        {
            CheckValid();
            // XOR with the point count means LineStrings that differ only in point count also
            // differ in hash, while equal counts leave the base hash to decide.
            return base.GetHashCode() ^ ControlPointCount;
        }

        /// <summary>
        /// Starts a new Geometry as a copy of the curve geometry.
        /// </summary>
        /// <value>
        /// Newly created Geometry with the same points as the source.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        public override Geometry Copy()
        {
            return CopyLineString();
        }

        /// <summary>
        /// Starts a new CurveSegment as a copy of the curve segment object.
        /// </summary>
        /// <value>
        /// Newly created Geometry with the same points as the source.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        public override CurveSegment CopyCurveSegment()
        {
            return CopyLineString();
        }

        /// <summary>
        /// Starts a new Geometry as a copy of the curve geometry.
        /// </summary>
        /// <value>
        /// LineString
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        public LineString CopyLineString()
        {
            CheckValid();
            // Copies go through the CurveSegment constructor, which samples from the source in its
            // own system.
            return new LineString(CoordSys, this);
        }

        /// <summary>
        /// Starts a new Geometry as a copy of the curve geometry.
        /// </summary>
        /// <param name="coordSys">The coordinate system that the new Geometry should be created in.</param>
        /// <value>
        /// Newly created Geometry with the same points as the source.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        public override Geometry Copy(CoordSys coordSys)
        {
            return CopyLineString(coordSys);
        }

        /// <summary>
        /// Starts a new CurveSegment as a copy of the curve segment object.
        /// </summary>
        /// <param name="coordSys">The coordinate system that the new Geometry should be created in.</param>
        /// <value>
        /// Newly created Geometry with the same points as the source.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        public override CurveSegment CopyCurveSegment(CoordSys coordSys)
        {
            return CopyLineString(coordSys);
        }

        /// <summary>
        /// Starts a new Geometry as a copy of the curve geometry.
        /// </summary>
        /// <param name="coordSys">The coordinate system of the new LineString that will be created.</param>
        /// <value>
        /// Newly created LineString with the same points as the source.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        public LineString CopyLineString(CoordSys coordSys)
        {
            CheckValid();
            // Copying into another system converts the nodes during construction. The source is
            // not modified.
            return new LineString(coordSys, this);
        }

        /// <summary>
        /// Reverses the direction of the linestring and produces a new
        /// copy of it ready for operations.
        /// </summary>
        /// <returns>Returns a newly contructed LineString.</returns>
        public override CurveSegment Reverse()
        {
            return ReverseLineString(this.CoordSys);
        }

        /// <summary>
        /// Reverses the direction of the linestring and produces a new
        /// copy of it ready for operations.
        /// </summary>
        /// <returns>Returns a newly contructed LineString.</returns>
        public LineString ReverseLineString()
        {
            return ReverseLineString(this.CoordSys);
        }

        /// <summary>
        /// Overloaded Returns a linestring that is a reverse of the one provided.
        /// </summary>
        /// <param name="coordSys">The CoordSys of the new LineString.</param>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        /// <returns>Returns a newly constructed LineString.</returns>
        public override CurveSegment Reverse(CoordSys coordSys)
        {
            return ReverseLineString(coordSys);
        }

        /// <summary>
        /// Reverses the direction of the linestring and produces a new
        /// copy of it in the given CoordSys ready for operations.
        /// </summary>
        /// <returns>Returns a newly contructed LineString.</returns>
        public LineString ReverseLineString(CoordSys coordSys)
        {
            // Builds a new standalone LineString whose nodes, z values and m values are in reverse
            // order. The source is left as it is.
            CheckValid();
            LPoint[] nodesLPoint = GetLPoints();
            // Conversion into the target system happens on the internal-unit nodes before they are
            // reversed. Conversion is point by point, so reversing first or last gives the same
            // nodes.
            if (this.CoordSys != coordSys)
            {
                int size = nodesLPoint.Length;
                var l_cxform = TeltaTro.CoordSysWrapper.mCoordSysXForm.InitCXFORM(this.CoordSys.GetInternal(), coordSys.GetInternal());
                l_cxform.Sys1ToSys2(nodesLPoint, nodesLPoint, size);
            }
            System.Array.Reverse(nodesLPoint);

            LineString lnReversed = new LineString(coordSys);

            // Reverse Z and M values as well.
            double[] zValues = GetZValues();
            double[] mValues = GetMValues();
            if (zValues != null) System.Array.Reverse(zValues);
            if (mValues != null) System.Array.Reverse(mValues);

            lnReversed.Init(nodesLPoint, zValues, mValues, false); // Don't need to copy
            return lnReversed;
        }

        /// <summary>
        /// Offset of the first node in the object
        /// </summary>
        /// <value>
        /// Int32 of the node on the Geometry section that is the start of the LineString.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        internal int StartIndex
        {
            // Node offset of this window within the section, not within the whole object.
            get
            {
                CheckValid();
                return m_NodeIndex;
            }
        }

        /// <summary>
        /// Offset of the last node in the object
        /// </summary>
        /// <value>
        /// Int32 of the node on the Geometry section that is the end of the LineString.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        internal int EndIndex
        {
            get
            {
                CheckValid();
                // Example: a window starting at 4 with 3 points ends at node 6. An empty window
                // gives StartIndex - 1.
                return m_NodeIndex + m_NumPoints - 1;
            }
        }

        /// <summary>
        /// Returns the length of the LineString.
        /// </summary>
        /// <param name="units">A DistanceUnit that is one of the set of valid distance units.</param>
        /// <value>
        /// A double with the distance along the LineString.
        /// </value>
        /// <exception cref="System.ArgumentOutOfRangeException"> 
        /// <LI> If an invalid DistanceUnit parameter is provided.</LI>
        /// </exception>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        public override double Length(DistanceUnit units)
        {
            double length = 0.0;
            Boolean b_geoObjectwhole = false;

            CheckValid();

            // The unit is checked before any work, so an undefined enum value throws
            // ArgumentOutOfRangeException.
            if (!System.Enum.IsDefined(typeof(DistanceUnit), units))
                throw new System.ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString(
                    "TeltaTro.Geometry.InvalidDistanceUnit"));

            GEOSwrap.mGeoObject l_geoObject = GetInternal();
            // A window covering the whole section lets the underlying object measure the section
            // directly.
            if ((m_NodeIndex == 0) && (l_geoObject.NumNodes(m_SectionIndex) == m_NumPoints))
                b_geoObjectwhole = true;

            // This is a pass through command to the object. It has its own checks
            if (b_geoObjectwhole)
                length = l_geoObject.PolyLength(m_SectionIndex, this.CoordSys.GetInternal(), units);
            else
            {
                // A partial window sums spherical distances between consecutive control points in
                // this overload. Fewer than 2 points gives 0.
                for (int i = 1; i < ControlPointCount; i++)
                    length += CoordSys.Distance(DistanceType.Spherical, units, CoordSys, this[i - 1], this[i]);
            }
            return length;
        }

        /// <summary>
        /// Returns the length of the LineString.
        /// </summary>
        /// <param name="units">A DistanceUnit that is one of the set of valid distance units.</param>
        /// <param name="type">A DistanceType that is one of the sets of valid distance types.
        /// </param>
        /// <value>
        /// A double with the distance along the LineString.
        /// </value>
        /// <exception cref="System.ArgumentOutOfRangeException"> 
        /// <LI> If an invalid DistanceUnit parameter is provided.</LI>
        /// <LI> If an invalid DistanceType is provided.</LI>
        /// </exception>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        /// <exception cref="System.InvalidOperationException">
        /// <LI> If called with DistanceType.Cartesian and the CoordSys is LongLat.</LI>
        /// <LI> If called with DistanceType.Spherical and the CoordSys is NonEarth.</LI>
        /// </exception>
        public override double Length(DistanceUnit units, DistanceType type)
        {
            double length = 0.0;
            Boolean b_geoObjectwhole = false;

            CheckValid();
            // Checks run in this order: type defined, type allowed for this system, then unit
            // defined. The first failing check decides which exception is thrown.
            if (!System.Enum.IsDefined(typeof(DistanceType), type))
                throw new System.ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString(
                    "TeltaTro.Geometry.InvalidDistanceType"));
            // Cartesian distance is refused in a LongLat system, and spherical distance is refused
            // in a NonEarth system.
            if (CoordSys.Type == CoordSysType.LongLat && type == DistanceType.Cartesian)
                throw new System.InvalidOperationException(
                    Engine.Session.Current.Resources.GetString(
                        "TeltaTro.Geometry.CartesianInLatLong"));

            if (CoordSys.Type == CoordSysType.NonEarth && type == DistanceType.Spherical)
                throw new System.InvalidOperationException(
                    Engine.Session.Current.Resources.GetString(
                        "TeltaTro.Geometry.SphericalInNonEarth"));

            if (!System.Enum.IsDefined(typeof(DistanceUnit), units))
                throw new System.ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString(
                    "TeltaTro.Geometry.InvalidDistanceUnit"));
            GEOSwrap.mGeoObject l_geoObject = GetInternal();

            if ((m_NodeIndex == 0) && (l_geoObject.NumNodes(m_SectionIndex) == m_NumPoints))
                b_geoObjectwhole = true;

            // This is a pass through command to the object. It has its own checks
            if (b_geoObjectwhole)
                length = l_geoObject.PolyLength(m_SectionIndex, this.CoordSys.GetInternal(), units, type);
            else
            {
                // A partial window sums distances of the requested type between consecutive
                // points. Example: 4 points give 3 segments.
                for (int i = 1; i < ControlPointCount; i++)
                    length += CoordSys.Distance(type, units, CoordSys, this[i - 1], this[i]);

            }
            return length;
        }

        /// <summary>
        /// Gets the number of control points comprising this geometry.
        /// </summary>
        /// <value>
        /// An int representing the number of points.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        public override int ControlPointCount
        {
            get
            {
                CheckValid();
                return this.m_NumPoints;
            }
        }

        /// <summary>
        /// Returns the starting DPoint of the LineString
        /// </summary>
        /// <value>
        /// A DPoint representing the beginning of the LineString.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        public override DPoint StartPoint
        {
            get
            {
                CheckValid();
                return this[0];
            }
        }

        /// <summary>
        /// Returns the ending DPoint of the LineString
        /// </summary>
        /// <value>
        /// A DPoint representing the end of the LineString.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        public override DPoint EndPoint
        {
            get
            {
                CheckValid();
                return this[ControlPointCount - 1];
            }
        }

        /// <summary>
        /// Returns the starting LPoint of the LineString
        /// </summary>
        /// <value>
        /// A LPoint representing the beginning of the LineString.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        internal LPoint GetStartPoint()
        {
            CheckValid();
            return GetNode(0);
        }
        /// <summary>
        /// Returns the ending LPoint of the LineString
        /// </summary>
        /// <value>
        /// A LPoint representing the end of the LineString.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        internal LPoint GetEndPoint()
        {
            CheckValid();
            return GetNode(ControlPointCount - 1);
        }

        /// <summary>
        /// Returns the distance to the starting point from the beginning of the containing path.
        /// </summary>
        /// <param name="units">A DistanceUnit that is one of the set of valid distance units.</param>
        /// <param name="type">A DistanceType that is one of the sets of valid distance types.</param>
        /// <value>
        /// Double of the distance from the beginning of the containing path to the start of the LineString.
        /// </value>
        /// <exception cref="System.ArgumentOutOfRangeException"> 
        /// <LI> If an invalid DistanceUnit parameter is provided.</LI>
        /// <LI> If an invalid DistanceType is provided.</LI>
        /// </exception>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        public override double StartDistance(DistanceUnit units, DistanceType type)
        {
            // Returns the path length before this window's first node. It measures section nodes
            // 0..StartIndex in this LineString's system using the requested type.
            CheckValid();
            if (!System.Enum.IsDefined(typeof(DistanceType), type))
                throw new System.ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString(
                    "TeltaTro.Geometry.InvalidDistanceType"));
            if (CoordSys.Type == CoordSysType.LongLat && type == DistanceType.Cartesian)
                throw new System.InvalidOperationException(
                    Engine.Session.Current.Resources.GetString(
                        "TeltaTro.Geometry.CartesianInLatLong"));

            if (CoordSys.Type == CoordSysType.NonEarth && type == DistanceType.Spherical)
                throw new System.InvalidOperationException(
                    Engine.Session.Current.Resources.GetString(
                        "TeltaTro.Geometry.SphericalInNonEarth"));

            if (!System.Enum.IsDefined(typeof(DistanceUnit), units))
                throw new System.ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString(
                    "TeltaTro.Geometry.InvalidDistanceUnit"));

            // A window starting at node 0 has nothing before it.
            if (StartIndex == 0)
                return 0.0;

            // StartIndex + 1 nodes are needed to measure StartIndex segments. Example: StartIndex
            // 3 reads nodes 0..3 and sums 3 segments.
            LPoint[] nodesLPoint = new LPoint[this.StartIndex + 1];

            DPoint[] nodesDPoint = new DPoint[this.StartIndex + 1];
            double length = 0.0;

            // A failed node read leaves this LineString invalid and throws
            // ObjectDisposedException.
            if (!GetInternal().GetNodes(this.m_SectionIndex, 0, nodesLPoint, this.StartIndex + 1))
            {
                SetInvalid();
                throw new ObjectDisposedException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InternalError"));
            }

            // The nodes are converted to user units because Distance works on DPoints.
            CoordSys.GetInternal().SysToUser(nodesLPoint, nodesDPoint, this.StartIndex + 1);
            for (long i = 0; i < StartIndex; i++)
                length += CoordSys.Distance(type, units, CoordSys, nodesDPoint[i], nodesDPoint[i + 1]);
            return length;
        }

        /// <summary>
        /// Returns the distance to the ending point from the beginning of the containing path.
        /// </summary>
        /// <param name="units">A DistanceUnit that is one of the set of valid distance units.</param>
        /// <param name="type">A DistanceType that is one of the sets of valid distance types.</param>
        /// <value>
        /// Double of the distance from the beginning of the containing path to the end of the LineString.
        /// </value>
        /// <exception cref="System.ArgumentOutOfRangeException"> 
        /// <LI> If an invalid DistanceUnit parameter is provided.</LI>
        /// <LI> If an invalid DistanceType is provided.</LI>
        /// </exception>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        public override double EndDistance(DistanceUnit units, DistanceType type)
        {
            CheckValid();
            if (!System.Enum.IsDefined(typeof(DistanceType), type))
                throw new System.ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString(
                    "TeltaTro.Geometry.InvalidDistanceType"));
            if (CoordSys.Type == CoordSysType.LongLat && type == DistanceType.Cartesian)
                throw new System.InvalidOperationException(
                    Engine.Session.Current.Resources.GetString(
                        "TeltaTro.Geometry.CartesianInLatLong"));

            if (CoordSys.Type == CoordSysType.NonEarth && type == DistanceType.Spherical)
                throw new System.InvalidOperationException(
                    Engine.Session.Current.Resources.GetString(
                        "TeltaTro.Geometry.SphericalInNonEarth"));

            if (!System.Enum.IsDefined(typeof(DistanceUnit), units))
                throw new System.ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString(
                    "TeltaTro.Geometry.InvalidDistanceUnit"));
            // The end distance is the distance to this window's start plus this window's own
            // length. Both use the same units and type.
            return StartDistance(units, type) + Length(units, type);
        }

        /// <summary>
        /// Returns a DPoint that has the specified distance along the LineString.
        /// </summary>
        /// <param name="distance">A double representing a distance along the LineString.</param>
        /// <param name="units">A DistanceUnit that is one of the set of valid distance units.</param>
        /// <param name="type">A DistanceType that is one of the sets of valid distance types.</param>
        /// <value>
        /// DPoint at requested distance on the LineString.
        /// </value>
        /// <exception cref="System.ArgumentOutOfRangeException"> 
        /// <LI> If an invalid DistanceUnit parameter is provided.</LI>
        /// <LI> If an invalid DistanceType is provided.</LI>
        /// <LI> If the distance is less than StartDistance.</LI>
        /// <LI> If the distance is greater than EndDistance.</LI>
        /// </exception>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        public override DPoint PointForDistance(double distance, DistanceUnit units, DistanceType type)
        {
            CheckValid();
            if (!System.Enum.IsDefined(typeof(DistanceType), type))
                throw new System.ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString(
                    "TeltaTro.Geometry.InvalidDistanceType"));
            if (CoordSys.Type == CoordSysType.LongLat && type == DistanceType.Cartesian)
                throw new System.InvalidOperationException(
                    Engine.Session.Current.Resources.GetString(
                        "TeltaTro.Geometry.CartesianInLatLong"));

            if (CoordSys.Type == CoordSysType.NonEarth && type == DistanceType.Spherical)
                throw new System.InvalidOperationException(
                    Engine.Session.Current.Resources.GetString(
                        "TeltaTro.Geometry.SphericalInNonEarth"));

            if (!System.Enum.IsDefined(typeof(DistanceUnit), units))
                throw new System.ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString(
                    "TeltaTro.Geometry.InvalidDistanceUnit"));
            // Distances outside [StartDistance, EndDistance] are rejected. Each bound may be
            // computed more than once here.
            if (distance < StartDistance(units, type) || distance > EndDistance(units, type))
                throw new System.ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString(
                    "TeltaTro.Geometry.InvalidCurveDistance", distance, StartDistance(units, type),
                                                             EndDistance(units, type)));

            // Make sure that this function requests using the LineSegment's co-ordsys as this
            // may not be the same as the pathSegment that it is contained within
            return GetInternal().PointAtDistance(m_SectionIndex, this.CoordSys.GetInternal(), distance, units, type);

        }

        /// <summary>
        /// Returns original defining DPoints for this LineString
        /// </summary>
        /// <value>
        /// Array of DPoints defining the LineString
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        public override DPoint[] SamplePoints()
        {
            CheckValid();
            return GetControlPoints();
        }

        /// <summary>
        /// Returns the control points with points added every 'spacing' along the line, as
        /// CurveSegmentList.SamplePoints does for a whole curve.
        /// </summary>
        public override DPoint[] SamplePoints(double spacing, DistanceUnit units, DistanceType type)
        {
            CheckValid();
            DPoint[] nodes = GetControlPoints();
            System.Collections.Generic.List<DPoint> points = new System.Collections.Generic.List<DPoint>();
            if (nodes.Length == 0)
                return points.ToArray();
            double distanceWanted = 0.0;
            double lastLength = 0.0;
            points.Add(nodes[0]);
            for (int i = 1; i < nodes.Length; i++)
            {
                double totalLength = CoordSys.Distance(type, units, nodes[i - 1], nodes[i]) + lastLength;
                for ( ; totalLength > spacing; totalLength -= spacing)
                {
                    distanceWanted += spacing;
                    points.Add(PointForDistance(distanceWanted, units, type));
                }
                lastLength = totalLength;
                points.Add(nodes[i]);
            }
            return points.ToArray();
        }

        /// <summary>
        /// Returns original z values for this LineString. If no z values provided on construction
        /// returns null.
        /// </summary>
        /// <value>
        /// Array of Doubles defining the LineString
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        public override double[] SampleZValues()
        {
            CheckValid();
            return GetZValues();
        }

        /// <summary>
        /// Returns a the z value for the control point at the specified position in the sequence of points
        /// (origin 0, count growing running upto the ControlPointCount).
        /// </summary>
        /// <value>
        /// A double representing the z value for the control point at the index provided.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        public override double SampleZValue(int nNodeIndex)
        {
            CheckValid();
            return GetZValue(nNodeIndex);
        }

        /// <summary>
        /// Returns the zvalues of the linestring starting at the node specified by the index.
        /// </summary>
        /// <param name="nStartIndex">An int containing the zero based index of the first point to retrieve.</param>
        /// <param name="nNumNodes">An int containing the number of points to return.</param>
        /// <param name="zValues">A double array in which to return the zValues.</param>
        /// <value>
        /// Void.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        /// <exception cref="IndexOutOfRangeException">
        /// <LI> If nStartIndex is less than zero.</LI>
        /// <LI> If nStartIndex is greater than ControlNodeCount.</LI>
        /// <LI> If nNumNodes is greater than ControlNodeCount - nStartIndex</LI>
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// <LI> If the array is null or smaller than the requested number of points.</LI>
        /// </exception>
        public override void SampleZValues(int nStartIndex, int nNumNodes, double[] zValues)
        {
            CheckValid();
            GetZValues(nStartIndex, nNumNodes, zValues);
        }

        /// <summary>
        /// Returns original m values for this LineString. If no m values provided on construction
        /// returns null.
        /// </summary>
        /// <value>
        /// Array of Doubles defining the LineString
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        public override double[] SampleMValues()
        {
            CheckValid();
            return GetMValues();
        }

        /// <summary>
        /// Returns a the m value for the control point at the specified position in the sequence of points
        /// (origin 0, count growing running upto the ControlPointCount).
        /// </summary>
        /// <value>
        /// A double representing the m value for the control point at the index provided.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        public override double SampleMValue(int nNodeIndex)
        {
            CheckValid();
            return GetMValue(nNodeIndex);
        }

        /// <summary>
        /// Returns the mvalues of the linestring starting at the node specified by the index.
        /// </summary>
        /// <param name="nStartIndex">An int containing the zero based index of the first point to retrieve.</param>
        /// <param name="nNumNodes">An int containing the number of points to return.</param>
        /// <param name="mValues">A double array in which to return the mValues.</param>
        /// <value>
        /// Void.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        /// <exception cref="IndexOutOfRangeException">
        /// <LI> If nStartIndex is less than zero.</LI>
        /// <LI> If nStartIndex is greater than ControlNodeCount.</LI>
        /// <LI> If nNumNodes is greater than ControlNodeCount - nStartIndex</LI>
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// <LI> If the array is null or smaller than the requested number of points.</LI>
        /// </exception>
        public override void SampleMValues(int nStartIndex, int nNumNodes, double[] mValues)
        {
            CheckValid();
            GetMValues(nStartIndex, nNumNodes, mValues);
        }

        /// <summary>
        /// Returns all of the LPoints of the LineString.
        /// </summary>
        /// <value>
        /// A LPoint array.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        internal LPoint[] SampleLPoints()
        {
            CheckValid();
            return GetLPoints();
        }

        /// <summary>
        /// Maps an index relative to this window to an index within the section. Example: window
        /// offset 5 and index 2 give 7. It is valid only for 0 &lt;= nodeIndex &lt;
        /// ControlPointCount.
        /// </summary>
        private int GetRealIndex(int nodeIndex)
        {
            if (CheckIndex(nodeIndex))
                return (m_NodeIndex + nodeIndex);
            else
                throw new IndexOutOfRangeException(Engine.Session.Current.Resources.GetString(
                    "TeltaTro.Geometry.PointIndex"));
        }

        /// <summary>
        ///Returns all the points in the linestring.
        /// </summary>
        /// <value>
        /// An array of all of the DPoints in the linestring.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        public DPoint[] GetControlPoints()
        {
            // An empty LineString returns null rather than an empty array.
            CheckValid();
            if (ControlPointCount == 0)
                return null;
            DPoint[] points = new DPoint[ControlPointCount];
            GetControlPoints(0, ControlPointCount, points);
            return points;
        }

        /// <summary>
        /// Returns z values from all the control points of the linestring.
        /// All endpoints will have an z value if the z value has been defined  by the linestring.
        /// </summary>
        /// <value>
        /// An array of z values for the DPoints in the linestring.
        /// returns null if no z values have been  provided on construction of the LineString.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        public double[] GetZValues()
        {
            CheckValid();
            if (ControlPointCount == 0)
                return null;
            double[] zValues = new double[ControlPointCount];

            // Returns null both when there are no points and when the underlying object reports no
            // z values, so callers must handle null.
            if (!GetZValues(0, zValues, ControlPointCount))
                return null;
            return zValues;
        }

        /// <summary>
        /// Returns m values from all the control points of the linestring.
        /// All endpoints will have an m value if the m value has been defined  by the linestring.
        /// </summary>
        /// <value>
        /// An array of m values for the DPoints in the linestring.
        /// returns null if no m values have been  provided on construction of the LineString.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        public double[] GetMValues()
        {
            CheckValid();
            if (ControlPointCount == 0)
                return null;
            double[] mValues = new double[ControlPointCount];

            if (!GetMValues(0, mValues, ControlPointCount))
                return null;
            return mValues;
        }

        /// <summary>
        /// Returns the DPoints comprising of this geometry.
        /// </summary>
        /// <param name="points">A preallocated array of DPoints to contain the relevant points.
        /// </param>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        public void GetControlPoints(DPoint[] points)
        {
            // An empty LineString leaves the caller's array untouched and does not throw.
            if (ControlPointCount == 0)
                return;
            GetControlPoints(0, ControlPointCount, points);
        }

        /// <summary>
        /// Returns the z values comprising of this geometry.
        /// </summary>
        /// <param name="zValues">A preallocated array of doubles to contain the z values for the points in the linestring.
        /// </param>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// <LI> If the array is null or too small.</LI>
        /// </exception>
        public void GetZValues(double[] zValues)
        {
            CheckValid();
            if (ControlPointCount == 0)
                return;
            // Assigning the parameter here does not reach the caller. On failure, the caller's
            // array simply keeps whatever it held before.
            if (!GetZValues(0, zValues, ControlPointCount))
                zValues = null;
        }

        /// <summary>
        /// Returns the m values comprising of this geometry.
        /// </summary>
        /// <param name="mValues">A preallocated array of doubles to contain the m values for the points in the linestring.
        /// </param>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// <LI> If the array is null or too small.</LI>
        /// </exception>
        public void GetMValues(double[] mValues)
        {
            CheckValid();
            if (ControlPointCount == 0)
                return;
            if (!GetMValues(0, mValues, ControlPointCount))
                mValues = null;
        }

        /// <summary>
        /// Returns the DPoints comprising of this geometry starting at the node specified by the index.
        /// </summary>
        /// <param name="startIndex">An int containing the index of the first point to retrieve.</param>
        /// <param name="numPoints">An int containing the number of points to return.</param>
        /// <value>
        /// An array of DPoints starting at the startIndex position.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        /// <exception cref="System.IndexOutOfRangeException">
        /// <LI> If startIndex and numPoints are not within the bounds of the LineString.</LI>
        /// </exception>
        ///
        public DPoint[] GetControlPoints(int startIndex, int numPoints)
        {
            CheckValid();
            // numPoints below 1, or an empty LineString, returns null instead of throwing.
            if (numPoints < 1 || ControlPointCount == 0)
                return null;
            DPoint[] points = new DPoint[numPoints];
            GetControlPoints(startIndex, numPoints, points);
            return points;
        }

        /// <summary>
        /// Returns the z values of this geometry starting at the node specified by the index.
        /// </summary>
        /// <param name="startIndex">An int containing the index of the first zValue to retrieve.</param>
        /// <param name="numPoints">An int containing the number of zValues to return.</param>
        /// <value>
        /// An array of doubles starting at the startIndex position.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        /// <exception cref="System.IndexOutOfRangeException">
        /// <LI> If startIndex and numPoints are not within the bounds of the LineString.</LI>
        /// </exception>
        ///
        public double[] GetZValues(int startIndex, int numPoints)
        {
            CheckValid();
            if (numPoints < 1 || ControlPointCount == 0)
                return null;
            double[] zValues = new double[numPoints];
            if (!GetZValues(startIndex, zValues, numPoints))
                return null;
            return zValues;
        }

        /// <summary>
        /// Returns the m values of this geometry starting at the node specified by the index.
        /// </summary>
        /// <param name="startIndex">An int containing the index of the first mValue to retrieve.</param>
        /// <param name="numPoints">An int containing the number of mValues to return.</param>
        /// <value>
        /// An array of doubles starting at the startIndex position.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        /// <exception cref="System.IndexOutOfRangeException">
        /// <LI> If startIndex and numPoints are not within the bounds of the LineString.</LI>
        /// </exception>
        ///
        public double[] GetMValues(int startIndex, int numPoints)
        {
            CheckValid();
            if (numPoints < 1 || ControlPointCount == 0)
                return null;
            double[] mValues = new double[numPoints];
            if (!GetMValues(startIndex, mValues, numPoints))
                return null;
            return mValues;
        }

        /// <summary>
        /// Returns the DPoints comprising of this geometry starting at the node specified by the index.
        /// </summary>
        /// <param name="startIndex">An int containing the index of the first point to retrieve.</param>
        /// <param name="numPoints">An int containing the number of points to return.</param>
        /// <param name="points">A prepopulated array of DPoints to fill with the relevant points.
        /// </param>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        /// <exception cref="System.IndexOutOfRangeException">
        /// <LI> If startIndex and numPoints are not within the bounds of the LineString.</LI>
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// <LI> If the points array is null or smaller than the requested number of points.</LI>
        /// </exception>
        ///
        public void GetControlPoints(int startIndex, int numPoints, DPoint[] points)
        {
            CheckValid();
            if (numPoints < 1 || ControlPointCount == 0)
                return;
            // The requested range [startIndex, startIndex + numPoints) must lie inside the window.
            // The array size is checked only after the range.
            if (ControlPointCount > 0 && (startIndex >= 0 && startIndex + numPoints <= ControlPointCount))
            {
                if (points == null || points.Length < numPoints)
                    throw new System.ArgumentException(Engine.Session.Current.Resources.GetString(
                        "TeltaTro.Geometry.ArrayTooSmall"));
                int realIndex = GetRealIndex(startIndex);
                // Nodes are read from the section at the real index and converted to this
                // LineString's user units.
                if (GetInternal().GetNodes(m_SectionIndex, realIndex, points, numPoints, this.CoordSys.GetInternal()))
                    return;
                else
                {
                    SetInvalid();
                    throw new ObjectDisposedException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InternalError"));
                }
            }
            else
            {
                throw new IndexOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.PointIndex"));
            }
        }

        /// <summary>
        /// Returns the z values comprising of this geometry starting at the node specified by the index.
        /// </summary>
        /// <param name="startIndex">An int containing the zero based index of the first z-value to retrieve.</param>
        /// <param name="numNodes">An int containing the number of z-values to return.</param>
        /// <param name="zValues">A prepopulated array of double to fill with the relevant z-values.
        /// </param>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        /// <exception cref="System.IndexOutOfRangeException">
        /// <LI> If startIndex and numNodes are not within the bounds of the LineString.</LI>
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// <LI> If the zValues array is null or smaller than the requested number of points.</LI>
        /// </exception>
        public void GetZValues(int startIndex, int numNodes, double[] zValues)
        {
            CheckValid();
            // The result of the inner call is not returned. A false result, meaning no z values or
            // nothing requested, leaves the caller's array unchanged.
            if (!GetZValues(startIndex, zValues, numNodes))
                zValues = null;
        }

        /// <summary>
        /// Returns the m values comprising of this geometry starting at the node specified by the index.
        /// </summary>
        /// <param name="startIndex">An int containing the zero based index of the first m-value to retrieve.</param>
        /// <param name="numNodes">An int containing the number of m-values to return.</param>
        /// <param name="mValues">A prepopulated array of double to fill with the relevant m-values.
        /// </param>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        /// <exception cref="System.IndexOutOfRangeException">
        /// <LI> If startIndex and numNodes are not within the bounds of the LineString.</LI>
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// <LI> If the mValues array is null or smaller than the requested number of points.</LI>
        /// </exception>
        public void GetMValues(int startIndex, int numNodes, double[] mValues)
        {
            CheckValid();
            if (!GetMValues(startIndex, mValues, numNodes))
                mValues = null;
        }

        /// <summary>
        /// Returns internal-unit nodes expressed in coordSys. They are converted in place only when
        /// the systems differ and there is at least one node.
        /// </summary>
        internal LPoint[] GetLPoints(CoordSys coordSys)
        {
            LPoint[] lPoints = GetLPoints();
            if (lPoints.Length != 0 && coordSys != CoordSys)
            {
                var l_cxform = TeltaTro.CoordSysWrapper.mCoordSysXForm.InitCXFORM(CoordSys.GetInternal(), coordSys.GetInternal());
                l_cxform.Sys1ToSys2(lPoints, lPoints, lPoints.Length);
            }
            return lPoints;
        }
        internal LPoint[] GetLPoints(CoordSys coordSys, int startIndex, int numNodes)
        {
            LPoint[] lPoints = GetLPoints(startIndex, numNodes);
            if (lPoints.Length != 0 && coordSys != CoordSys)
            {
                var l_cxform = TeltaTro.CoordSysWrapper.mCoordSysXForm.InitCXFORM(CoordSys.GetInternal(), coordSys.GetInternal());
                l_cxform.Sys1ToSys2(lPoints, lPoints, lPoints.Length);
            }
            return lPoints;
        }

        /// <summary>
        /// Requests the whole window. An empty LineString fails the range check below and throws
        /// IndexOutOfRangeException.
        /// </summary>
        internal LPoint[] GetLPoints()
        {
            return GetLPoints(0, ControlPointCount);
        }
        internal LPoint[] GetLPoints(int startIndex, int numNodes)
        {
            CheckValid();
            // Requires at least one point and a range inside the window.
            if (ControlPointCount > 0 && (startIndex >= 0 && startIndex + numNodes <= ControlPointCount))
            {
                LPoint[] nodesLPoint = new LPoint[numNodes];
                int realIndex = GetRealIndex(startIndex);
                if (GetInternal().GetNodes(m_SectionIndex, realIndex, nodesLPoint, numNodes))
                    return nodesLPoint;
                else
                {
                    SetInvalid();
                    throw new ObjectDisposedException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InternalError"));
                }
            }
            else
            {
                throw new IndexOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.PointIndex"));
            }
        }

        /// <summary>
        /// Returns the requested point as specified by the index. Indecies are
        /// 0-based, counting up to ControlPointCount.
        /// </summary>
        /// <value>
        /// A DPoint representing the control point at the requested index.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        /// <exception cref="System.IndexOutOfRangeException">
        /// <LI> If nodeIndex is less than zero.</LI>
        /// <LI> If nodeIndex is greater than ControlNodeCount.</LI>
        /// </exception>
        public DPoint this[int index]
        {
            get
            {
                CheckValid();
                LPoint lPoint = new LPoint(0.0, 0.0);
                // Indices are relative to this window. The node is read in internal units and
                // converted to user units.
                if (CheckIndex(index))
                {
                    int realIndex = GetRealIndex(index);
                    if (!GetInternal().GetNode(m_SectionIndex, realIndex, ref lPoint))
                        throw new IndexOutOfRangeException(Session.Current.Resources.GetString(
                            "TeltaTro.Geometry.PointIndex"));
                    return CoordSys.GetInternal().SysToUser(lPoint);
                }
                else
                {
                    throw new IndexOutOfRangeException(Session.Current.Resources.GetString(
                    "TeltaTro.Geometry.PointIndex"));
                }
            }
        }

        /// <summary>
        /// Returns the z value from the control points in this LineString as indexed
        /// by nodeIndex. Indecies are
        /// 0-based, counting up to ControlPointCount.
        /// </summary>
        /// <value>
        /// A double representing the z value of the control point at the requested index.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        /// <exception cref="System.IndexOutOfRangeException">
        /// <LI> If nodeIndex is less than zero.</LI>
        /// <LI> If nodeIndex is greater than ControlNodeCount.</LI>
        /// </exception>
        public double GetZValue(int nodeIndex)
        {
            CheckValid();

            if (CheckIndex(nodeIndex))
            {
                int realIndex = GetRealIndex(nodeIndex);
                return GetInternal().Z(m_SectionIndex, realIndex);
            }
            else
            {
                throw new IndexOutOfRangeException(Session.Current.Resources.GetString(
                    "TeltaTro.Geometry.PointIndex"));
            }
        }

        /// <summary>
        /// Returns the m value from the control points in this LineString as indexed
        /// by nodeIndex. Indecies are
        /// 0-based, counting up to ControlPointCount.
        /// </summary>
        /// <value>
        /// A double representing the m value of the control point at the requested index.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        /// <exception cref="System.IndexOutOfRangeException">
        /// <LI> If nodeIndex is less than zero.</LI>
        /// <LI> If nodeIndex is greater than ControlNodeCount.</LI>
        /// </exception>
        public double GetMValue(int nodeIndex)
        {
            CheckValid();

            if (CheckIndex(nodeIndex))
            {
                int realIndex = GetRealIndex(nodeIndex);
                return GetInternal().M(m_SectionIndex, realIndex);
            }
            else
            {
                throw new IndexOutOfRangeException(Session.Current.Resources.GetString(
                    "TeltaTro.Geometry.PointIndex"));
            }
        }

        /// <summary>
        /// Returns the z-values starting at the node specified by the index.
        /// </summary>
        /// <param name="startIndex">An int containing the index of the first zvalue to retrieve.</param>
        /// <param name="zPoints">An array in which to return the zValue.</param>
        /// <param name="numNodes">An int containing the number of zValues to return.</param>
        /// <value>
        /// True if the z values were retrieved, false otherwise.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        /// <exception cref="IndexOutOfRangeException">
        /// <LI> If startIndex is less than zero.</LI>
        /// <LI> If startIndex is greater than ControlNodeCount.</LI>
        /// <LI> If numNodes is greater than ControlNodeCount - startIndex</LI>
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// <LI> If the zPoints array is null or smaller than the requested number of points.</LI>
        /// </exception>
        internal bool GetZValues(int startIndex, double[] zPoints, int numNodes)
        {
            CheckValid();
            // Returns false without throwing when nothing is requested or the LineString is empty.
            // A false result from the underlying object means no z values are stored.
            if (numNodes < 1 || ControlPointCount == 0)
                return false;
            // The array length is checked only after the range, so a bad range throws
            // IndexOutOfRangeException even when the array is also null.
            if (ControlPointCount > 0 && (startIndex >= 0 && startIndex + numNodes <= ControlPointCount))
            {
                if (zPoints == null || zPoints.Length < numNodes)
                    throw new System.ArgumentException(Engine.Session.Current.Resources.GetString(
                        "TeltaTro.Geometry.ArrayTooSmall"));
                int realIndex = GetRealIndex(startIndex);

                if (!(GetInternal().GetZNodes(m_SectionIndex, realIndex, zPoints, numNodes)))
                    return false;

                return true;
            }
            else
            {
                throw new IndexOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.PointIndex"));
            }
        }

        /// <summary>
        /// Returns the m-values comprising the LineString starting at the node specified by the index.
        /// </summary>
        /// <param name="startIndex">An int containing the index of the first mvalue to retrieve.</param>
        /// <param name="mPoints">An array in which to return the mValues.</param>
        /// <param name="numNodes">An int containing the number of mValues to return.</param>
        /// <value>
        /// True if the m values were retrieved, false otherwise.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        /// <exception cref="IndexOutOfRangeException">
        /// <LI> If startIndex is less than zero.</LI>
        /// <LI> If startIndex is greater than ControlNodeCount.</LI>
        /// <LI> If numNodes is greater than ControlNodeCount - startIndex</LI>
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// <LI> If the mPoints array is null or smaller than the requested number of points.</LI>
        /// </exception>
        internal bool GetMValues(int startIndex, double[] mPoints, int numNodes)
        {
            CheckValid();
            if (numNodes < 1 || ControlPointCount == 0)
                return false;
            if (ControlPointCount > 0 && (startIndex >= 0 && startIndex + numNodes <= ControlPointCount))
            {
                if (mPoints == null || mPoints.Length < numNodes)
                    throw new System.ArgumentException(Engine.Session.Current.Resources.GetString(
                        "TeltaTro.Geometry.ArrayTooSmall"));
                int realIndex = GetRealIndex(startIndex);

                if (!(GetInternal().GetMNodes(m_SectionIndex, realIndex, mPoints, numNodes)))
                    return false;

                return true;
            }
            else
            {
                throw new IndexOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.PointIndex"));
            }
        }


        /// <summary>
        /// Reads one node in internal units, with no conversion. LBounds and GetStartPoint use it.
        /// </summary>
        internal LPoint GetNode(int nodeIndex)
        {
            CheckValid();
            LPoint lPoint = new LPoint(0.0, 0.0);
            if (CheckIndex(nodeIndex))
            {
                int realIndex = GetRealIndex(nodeIndex);
                if (!GetInternal().GetNode(m_SectionIndex, realIndex, ref lPoint))
                    throw new IndexOutOfRangeException(Session.Current.Resources.GetString(
                        "TeltaTro.Geometry.PointIndex"));
                return lPoint;
            }
            else
            {
                throw new IndexOutOfRangeException(Session.Current.Resources.GetString(
                    "TeltaTro.Geometry.PointIndex"));
            }
        }

        /// <summary>
        /// The point is converted to internal units first. Afterwards, a single-node edit is
        /// reported with the relative index.
        /// </summary>
        internal void SetNode(int nodeIndex, DPoint value)
        {
            CheckValid();
            ThrowIfNotEditing();
            m_bBoundsValid = false;
            LPoint lPoint = this.CoordSys.GetInternal().UserToSys(value);
            if (CheckIndex(nodeIndex))
            {
                int realIndex = GetRealIndex(nodeIndex);
                if (!GetInternal().SetNode(m_SectionIndex, realIndex, lPoint, false))
                    throw new IndexOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.PointIndex"));
                GeoObjectEditEventArgs args = new GeoObjectEditEventArgs(eEditReason.NodesEdited, m_SectionIndex, 1, nodeIndex, 1);
                EditsMade(this, args);
            }
            else
            {
                throw new IndexOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.PointIndex"));
            }
        }

        internal int Revision
        {
            get
            {
                CheckValid();
                return m_Revision;
            }
        }

        /// <summary>
        /// Returns an enumerator over the control points of this LineString.
        /// </summary>
        /// <value>
        /// An IPointEnumerator over this LineString.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        public IPointEnumerator GetEnumerator()
        {
            CheckValid();
            // The enumerator receives the revision current at its creation.
            return new NodeEnumerator(this, m_Revision);
        }

        /// <summary>
        /// Returns an implementation of the IEnumerator. This allows you to
        /// treat this object as an IEnumerable.
        /// </summary>
        /// <value>
        /// An IEnumerator compliant implementation
        /// of this LineString.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// <LI> If called when the underlying geometry is no longer valid.</LI>
        /// </exception>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        internal void Insert(int nodeIndex, DPoint[] dNodes)
        {
            Insert(nodeIndex, dNodes, null, null);
        }

        internal void Append(DPoint[] nodes)
        {
            Insert(ControlPointCount, nodes);
        }
        internal void Prepend(DPoint[] nodes)
        {
            Insert(0, nodes);
        }

        /// <summary>
        /// Widens this window backward by one node, so it begins at the node before its start, such
        /// as a previous segment's end point. A window already at node 0 is left unchanged.
        /// </summary>
        internal void PrependPreviousEndPoint()
        {
            CheckValid();
            if (this.m_NodeIndex != 0)
            {
                this.m_NodeIndex--;
                this.m_NumPoints++;
            }
        }

        internal void Insert(int nodeIndex, DPoint dNode)
        {
            DPoint[] dNodes = new DPoint[1];
            dNodes[0] = dNode;
            Insert(nodeIndex, dNodes, null, null);
        }

        internal void Append(DPoint node)
        {
            Insert(ControlPointCount, node);
        }

        internal void Prepend(DPoint node)
        {
            Insert(0, node);
        }

        internal void Insert(int nodeIndex, DPoint node, double z, double m)
        {
            DPoint[] nodes = new DPoint[1];
            double[] zValues = new Double[1];
            double[] mValues = new Double[1];
            nodes[0] = node;
            zValues[0] = z;
            mValues[0] = m;
            Insert(nodeIndex, nodes, zValues, mValues);
        }


        /// <summary>
        /// nodeIndex may equal ControlPointCount, which appends. Nodes are converted to internal
        /// units before insertion. Null z or m arrays are passed through as null.
        /// </summary>
        internal void Insert(int nodeIndex, DPoint[] nodes, double[] zValues, double[] mValues)
        {
            CheckValid();
            ThrowIfNotEditing();
            m_bBoundsValid = false;
            if (nodeIndex >= 0 && nodeIndex <= ControlPointCount)
            {
                int realIndex;
                // Appending cannot use GetRealIndex, because that rejects an index equal to the
                // count. The slot just past the window's last node is computed directly.
                if (nodeIndex == ControlPointCount)
                    realIndex = m_NodeIndex + m_NumPoints;
                else
                    realIndex = GetRealIndex(nodeIndex);
                int pointsCount = nodes.Length;
                LPoint[] lNodes = new LPoint[pointsCount];
                this.CoordSys.GetInternal().UserToSys(nodes, lNodes, pointsCount);
                // The count is updated only after the underlying insert succeeds. A failure leaves
                // this LineString invalid and throws.
                if (GetInternal().InsertNodes(m_SectionIndex, realIndex, lNodes, pointsCount, zValues, mValues, false))
                    this.m_NumPoints += pointsCount;
                else
                {
                    SetInvalid();
                    throw new InvalidOperationException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InternalError"));
                }
                // The event carries the section-relative index, so other windows on the same
                // section can shift. This window's own callback only bumps its revision.
                GeoObjectEditEventArgs args = new GeoObjectEditEventArgs(eEditReason.NodesAdded, m_SectionIndex, 1, realIndex,
                    pointsCount);
                EditsMade(this, args);
            }
            else
            {
                throw new IndexOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.PointIndex"));
            }
        }

        internal void Append(DPoint[] nodes, double[] zValues, double[] mValues)
        {
            Insert(ControlPointCount, nodes, zValues, mValues);
        }
        internal void Append(DPoint node, double z, double m)
        {
            Insert(ControlPointCount, node, z, m);
        }

        internal void Prepend(DPoint[] nodes, double[] zValues, double[] mValues)
        {
            Insert(0, nodes, zValues, mValues);
        }

        internal void Prepend(DPoint node, double z, double m)
        {
            Insert(0, node, z, m);
        }
        #region Replace
        /// <summary>
        /// Replaces the node at nodeIndex.
        /// </summary>
        /// <param name="nodeIndex">The 0 index of the the node to be replaced.</param>
        /// <param name="node">The new DPoint.</param>
        /// <param name="z">The new z value.</param>
        /// <param name="m">The new m value.</param>
        internal void Replace(int nodeIndex, DPoint node, double z, double m)
        {
            DPoint[] nodes = new DPoint[1];
            double[] zValues = new Double[1];
            double[] mValues = new Double[1];
            nodes[0] = node;
            zValues[0] = z;
            mValues[0] = m;
            Replace(nodeIndex, nodes, zValues, mValues);
        }

        /// <summary>
        /// Replaces all of the nodes starting at startIndex. Nodes beyond the end are appended.
        /// </summary>
        /// <param name="startIndex">The 0 index of the the first node to be replaced.</param>
        /// <param name="nodes">An array of DPoints.</param>
        /// <param name="zValues">An array of z values, or null.</param>
        /// <param name="mValues">An array of m values, or null.</param>
        internal void Replace(int startIndex, DPoint[] nodes, double[] zValues, double[] mValues)
        {
            // startIndex must point at an existing node, so an empty LineString cannot take a
            // Replace. Use Insert or Append for that.
            CheckValid();
            ThrowIfNotEditing();
            m_bBoundsValid = false;
            if (CheckIndex(startIndex))
            {
                //Check all parameters
                int numToReplace = nodes.Length;
                // Nodes that fit are overwritten, and the rest are appended. Example: 5 points,
                // start 3 and 4 new nodes overwrite 2 and append 2.
                int numAvailable = this.ControlPointCount - startIndex;
                int toReplace;
                if (numAvailable >= numToReplace)
                    toReplace = numToReplace;
                else
                    toReplace = numAvailable;
                int realIndex = GetRealIndex(startIndex);
                // Node, z and m writes run in that order and stop at the first failure. Any
                // failure leaves this LineString invalid and throws.
                if (toReplace == 0 ||
                    (GetInternal().SetNodes(m_SectionIndex, realIndex, nodes, toReplace, this.CoordSys.GetInternal(), false) &&
                    ((zValues != null) ? GetInternal().SetZNodes(m_SectionIndex, realIndex, zValues, toReplace) : true) &&
                    ((mValues != null) ? GetInternal().SetMNodes(m_SectionIndex, realIndex, mValues, toReplace) : true)))
                {
                    GeoObjectEditEventArgs args = new GeoObjectEditEventArgs(eEditReason.NodesEdited, m_SectionIndex, 1, startIndex,
                        toReplace);
                    EditsMade(this, args);
                    // Leftover nodes, with matching slices of z and m when those are given, go
                    // through Append. This adds them after the window's last node and raises a
                    // NodesAdded event.
                    if (numAvailable < numToReplace)
                    {
                        int remainingNodes = numToReplace - numAvailable;
                        DPoint[] remaining = new DPoint[remainingNodes];
                        System.Array.Copy(nodes, numAvailable, remaining, 0, remainingNodes);
                        double[] rZValues = null;
                        double[] rMValues = null;
                        if (zValues != null)
                        {
                            rZValues = new double[remainingNodes];
                            System.Array.Copy(zValues, numAvailable, rZValues, 0, remainingNodes); 
                        }
                        if (mValues != null)
                        {
                            rMValues = new double[remainingNodes];
                            System.Array.Copy(mValues, numAvailable, rMValues, 0, remainingNodes);
                        }
                        Append(remaining, rZValues, rMValues);
                    }
                }
                else
                {
                    SetInvalid();
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.InternalError"));
                }
            }
            else
            {
                throw new IndexOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.PointIndex"));
            }
        }

        /// <summary>
        /// Makes the window hold exactly numNodes nodes. It overwrites the overlap, then trims the
        /// extra old nodes or inserts the extra new ones. Example: 5 old and 3 new overwrite 3 and
        /// remove 2, while 3 old and 5 new overwrite 3 and insert 2.
        /// </summary>
        internal void ReplaceAll(DPoint[] nodes, double[] zValues, double[] mValues, int numNodes)
        {
            CheckValid();
            ThrowIfNotEditing();
            m_bBoundsValid = false;

            TeltaTro.CoordSysWrapper.mCoordSys l_cs = this.CoordSys.GetInternal();
            GEOSwrap.mGeoObject l_go = GetInternal();

            GeoObjectEditEventArgs args;
            // The overlap is the smaller of the two counts. Arrays must hold at least numNodes
            // entries.
            int toReplace = Math.Min(ControlPointCount, numNodes);
            if (toReplace == 0 ||
                (l_go.SetNodes(m_SectionIndex, m_NodeIndex, nodes, toReplace, l_cs, false) &&
                 ((zValues != null) ? l_go.SetZNodes(m_SectionIndex, m_NodeIndex, zValues, toReplace) : true) &&
                 ((mValues != null) ? l_go.SetMNodes(m_SectionIndex, m_NodeIndex, mValues, toReplace) : true)))
            {
                args = new GeoObjectEditEventArgs(eEditReason.NodesEdited, m_SectionIndex, 1, 0, toReplace);
                EditsMade(this, args);
                // ControlPointCount is still the old count here, because only the overlap has been
                // written so far.
                if (ControlPointCount > numNodes)
                {
                    Remove(numNodes, ControlPointCount-numNodes);
                }
                else if (ControlPointCount < numNodes)
                {
                    int numRemain = numNodes - ControlPointCount;
                    LPoint[] lPoints = new LPoint[numRemain];
                    // Only the part of nodes beyond the overlap is converted, starting at offset
                    // ControlPointCount.
                    l_cs.UserToSys(nodes, lPoints, ControlPointCount, numRemain);
                    double[] zRemain = null;
                    double[] mRemain = null;
                    if (zValues != null)
                    {
                        zRemain = new double[numRemain];
                        System.Array.Copy(zValues, ControlPointCount, zRemain, 0, numRemain);
                    }
                    if (mValues != null)
                    {
                        mRemain = new double[numRemain];
                        System.Array.Copy(mValues, ControlPointCount, mRemain, 0, numRemain);
                    }

                    // The extra nodes are inserted right after the overwritten ones. If the insert
                    // fails, the method returns with m_NumPoints unchanged and no event raised.
                    if (!l_go.InsertNodes(m_SectionIndex, m_NodeIndex + toReplace, lPoints, numRemain, zRemain, mRemain, false))
                        return;

                    m_NumPoints += numRemain;

                    args = new GeoObjectEditEventArgs(eEditReason.NodesAdded, this.m_SectionIndex, 1, this.m_NodeIndex, numRemain);
                    EditsMade(this, args);
                }


            }
            else
            {
                SetInvalid();
                throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.InternalError"));
            }
        }
        
        internal void ReplaceAll(DPoint[] nodes)
        {
            ReplaceAll(nodes, null, null, nodes.Length);
        }
        
        /// <summary>
        /// Replaces all of the nodes starting at startIndex.
        /// </summary>
        /// <param name="startIndex">The 0 index of the the first node to be replaced.</param>
        /// <param name="nodes">An array of DPoints.</param>
        internal void Replace(int startIndex, DPoint[] nodes)
        {
            Replace(startIndex, nodes, null, null);
        }
        #endregion
        /// <summary>
        /// Removes [nodeIndex, nodeIndex + numNodes) from the window. Both ends must lie within it.
        /// </summary>
        internal void Remove(int nodeIndex, int numNodes)
        {
            CheckValid();
            ThrowIfNotEditing();
            m_bBoundsValid = false;
            if (CheckIndex(nodeIndex) && nodeIndex + numNodes <= ControlPointCount)
            {
                int realIndex = GetRealIndex(nodeIndex);
                if (GetInternal().RemoveNodes(m_SectionIndex, realIndex, numNodes, false))
                {
                    // The event carries the section-relative index and is raised before
                    // m_NumPoints is reduced. This LineString's own callback only bumps its
                    // revision.
                    GeoObjectEditEventArgs args = new GeoObjectEditEventArgs(eEditReason.NodesRemoved, m_SectionIndex, 1, realIndex,
                        numNodes);
                    EditsMade(this, args);
                    this.m_NumPoints -= numNodes;
                }
                else
                {
                    SetInvalid();
                    throw new InvalidOperationException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InternalError"));
                }
            }
            else
            {
                throw new IndexOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.PointIndex"));
            }
        }

        /// <summary>
        /// Shifts every node by whole internal units, not user units. Results of the node get and
        /// set calls are not checked. One NodesEdited event covers all the nodes.
        /// </summary>
        internal void Offset(int lDeltaX, int lDeltaY)
        {
            CheckValid();
            ThrowIfNotEditing();
            m_bBoundsValid = false;
            GEOSwrap.mGeoObject l_geoObject = GetInternal();
            LPoint lPoint = new LPoint(0.0, 0.0);
            if (ControlPointCount > 0)
            {
                for (int i = 0; i < ControlPointCount; i++)
                {
                    int realIndex = GetRealIndex(i);
                    l_geoObject.GetNode(this.m_SectionIndex, realIndex, ref lPoint);
                    lPoint.x = lPoint.x + lDeltaX;
                    lPoint.y = lPoint.y + lDeltaY;
                    l_geoObject.SetNode(this.m_SectionIndex, realIndex, lPoint, false);
                }
                GeoObjectEditEventArgs args = new GeoObjectEditEventArgs(eEditReason.NodesEdited, m_SectionIndex, 1, 0, ControlPointCount);
                EditsMade(this, args);
            }
        }

        /// <summary>
        /// Rotates every node about anchor in user units. The angle is negated before the sine and
        /// cosine are taken. Each node is converted out of and back into internal units, so
        /// rounding can move nodes slightly.
        /// </summary>
        internal void RotateAtAnchor(DPoint anchor, double angle)
        {
            CheckValid();
            ThrowIfNotEditing();
            m_bBoundsValid = false;
            // The sine and cosine are computed once and reused for every node.
            double sinAngle = Math.Sin(Angles.DegreesToRadians(-angle));
            double cosAngle = Math.Cos(Angles.DegreesToRadians(-angle));
            TeltaTro.CoordSysWrapper.mCoordSys l_cs = this.CoordSys.GetInternal();
            GEOSwrap.mGeoObject l_geoObject = GetInternal();

            if (ControlPointCount > 0)
            {
                LPoint lPoint = new LPoint(0.0, 0.0);
                DPoint userPoint;
                DPoint newPoint;

                for (int i = 0; i < ControlPointCount; i++)
                {
                    int realIndex = GetRealIndex(i);
                    l_geoObject.GetNode(this.m_SectionIndex, realIndex, ref lPoint);
                    userPoint = l_cs.SysToUser(lPoint);
                    newPoint = RotatePointFromAnchor(userPoint, anchor, sinAngle, cosAngle);
                    lPoint = l_cs.UserToSys(newPoint);
                    l_geoObject.SetNode(this.m_SectionIndex, realIndex, lPoint, false);
                }
                GeoObjectEditEventArgs args = new GeoObjectEditEventArgs(eEditReason.NodesEdited, m_SectionIndex, 1, 0, ControlPointCount);
                EditsMade(this, args);
            }
        }

        internal int GeoObjectSection
        {
            get
            {
                return this.m_SectionIndex;
            }
        }

        internal int GeoObjectNodeOffset
        {
            get
            {
                return this.m_NodeIndex;
            }
        }

        /// <summary>
        /// True only for 0 &lt;= nodeIndex &lt; ControlPointCount, so an empty LineString accepts
        /// no index.
        /// </summary>
        internal bool CheckIndex(int nodeIndex)
        {
            if ((nodeIndex >= 0) && (nodeIndex < ControlPointCount))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Method returns the underlying single mGeoObject Section for the LineString.
        /// If the LineString is part of a parent geometry and the underlying object is not
        /// already a single polyline of this LineString, a new single section object is created.
        /// </summary>
        /// <returns>A mGeoObject that contains only a single section.</returns>
        internal override GEOSwrap.mGeoObject RepresentativeGeoObject()
        {
            // Returns an object holding only this LineString. The shared object is reused when it
            // is already a single polyline with exactly this many nodes. Otherwise a new polyline
            // is built from this window's nodes.
            GEOSwrap.mGeoObject go = GetInternal();
            if (HasGeometryParent)
            {
                // The shared object can stand for this LineString only if it has one polyline and
                // that polyline's node count matches this window.
                if (go.Type() == GEOSwrap.eObjectType.OBJ_POLYLINE_TYPE && go.NumPolylines()==1 && go.NumNodes()==ControlPointCount)
                    return go;
                GEOSwrap.mGeoObject single;
                LPoint[] pts = GetLPoints();
                if (pts != null)
                {
                    single = GEOSwrap.mGeoObject.CreateObjWithData(GEOSwrap.eObjectType.OBJ_POLYLINE_TYPE, pts);
                    // The new object is returned to the caller. This LineString keeps its
                    // reference to the parent's object, and m_NumPoints is set to the copied
                    // count.
                    m_NumPoints = pts.Length;
                }
                else
                {
                    single = GEOSwrap.mGeoObject.CreateEmptyObj(GEOSwrap.eObjectType.OBJ_POLYLINE_TYPE);
                    m_NumPoints = 0;
                }
                return single;
            }
            return go;
        }
    }
}
