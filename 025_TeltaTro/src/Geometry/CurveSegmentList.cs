using System;
using System.Collections;
using TeltaTro.Engine;
using TeltaTro.GeoObjectWrapper;
using TeltaTro.CoordSysWrapper;

namespace TeltaTro.Geometry
{
	/// <summary>
	/// Represents the shared behaviour of all geometries made up of polylines.
	/// This class cannot be sub-classed outside this library.
	/// </summary>
	public abstract class CurveSegmentList : Geometry, IEnumerable, IGenericCurve
	{
		#region constructors

        /// <summary>
        /// Creates a view over one section of a parent geometry. The segment slot is left null and
        /// is built lazily by the indexer. bAddCallback subscribes to the root's edit events so the
        /// section index stays correct.
        /// </summary>
        internal CurveSegmentList(Geometry parent, int startingSection, bool bAddCallback) : base(parent)
        {
            m_Revision = 0;
            m_StartingSection = startingSection;
            // A parent section with no nodes leaves the list empty, so CurveSegmentCount reports
            // 0.
            if (parent.GetInternal().NumNodes(startingSection) > 0)
            {
                m_CurveSegments = new CurveSegment[1];
                m_CurveSegments[0] = null;
            }
            else
                m_CurveSegments = null;
            if (bAddCallback)
                RootGeometryParent.GeoObjectEdited += new Geometry.GeoObjectEditHandler(GeoObjectEditedCallback);
        }

        /// <summary>
        /// Constructs a new instance given a coordinate system.
        /// </summary>
        /// <param name="coordSys">The <see cref="TeltaTro.Geometry.CoordSys"/> of the new geometry.</param>
        internal CurveSegmentList(CoordSys coordSys) : base(coordSys)
        {
            m_CurveSegments = null;
            m_Revision = 0;
        }

        /// <summary>
		/// Constructs a new instance given a coordinate system, a point, and whether it is a closed or open list.
		/// </summary>
		/// <param name="coordSys">The <see cref="TeltaTro.Geometry.CoordSys"/> of the new geometry.</param>
		/// <param name="section">The <see cref="TeltaTro.Geometry.CurveSegment"/> to add to the geometry.</param>
		/// <param name="bClosed">True if this shape is to be closed (ie where the start and end nodes of the section are joined), otherwise false.</param>
        internal CurveSegmentList(CoordSys coordSys, CurveSegment section, bool bClosed)
            : base(coordSys)
        {
            if (!section.IsValid)
                throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) + TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", section.TypeName));
            m_Revision = 0;
            mGeoObject theGeom = mGeoObject.CreateEmptyObj(eObjectType.POLYLINE);
            SetInternal(theGeom);
            InitFromSegment(section, bClosed, false);
        }

        internal CurveSegmentList(CoordSys coordSys, CurveSegment[] sections, bool bClosed) : base(coordSys)
        {
            m_Revision = 0;
            mGeoObject theGeom = mGeoObject.CreateEmptyObj(eObjectType.POLYLINE);
            SetInternal(theGeom);
            InitFromSegments(sections, bClosed, false);
        }

		/// <summary>
		/// Constructs a new instance given a coordinate system and a CurveSegmentList.
		/// </summary>
		/// <param name="coordSys">The <see cref="TeltaTro.Geometry.CoordSys"/> of the new geometry.</param>
		/// <param name="curveSegmentList">The <see cref="TeltaTro.Geometry.CurveSegmentList"/> to add to the geometry.</param>
		/// <param name="bClosed">True if this CurveSegmentList is to be closed
		/// (ie the start and end nodes are joined); otherwise false.</param>
        internal CurveSegmentList(CoordSys coordSys, CurveSegmentList curveSegmentList, bool bClosed)
            : base(coordSys)
        {
            if (!curveSegmentList.IsValid)
                throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) + TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", curveSegmentList.TypeName));
            m_CurveSegments = null;
            m_Revision = 0;
            m_StartingSection = 0;
            mGeoObject theGeom;
            if (bClosed)
                theGeom = mGeoObject.CreateEmptyObj(eObjectType.REGION);
            else
                theGeom = mGeoObject.CreateEmptyObj(eObjectType.POLYLINE);
            if (!curveSegmentList.IsEmpty)
            {
                theGeom.InsertPoly(curveSegmentList.GetInternal(), curveSegmentList.GeoObjectSection);
                // Nodes copied from the source are still in its coordinate system and are moved
                // into this one before finishing.
                if (coordSys != curveSegmentList.CoordSys)
                {
                    mCoordSys cs1 = CoordSys.GetInternal();
                    mCoordSys cs2 = curveSegmentList.CoordSys.GetInternal();
                    theGeom.Sys1ToSys2(cs2, cs1);
                }
                theGeom.Finish(true, true);
            }
            SetInternal(theGeom);
            if (!curveSegmentList.IsEmpty)
            {
                m_CurveSegments = new CurveSegment[curveSegmentList.CurveSegmentCount];
                for (int index = 0; index < curveSegmentList.CurveSegmentCount; index++)
                {
                    LineString l = curveSegmentList[index] as LineString;
                    // The source segment's offsets are reused against this object's own section,
                    // which assumes every segment of the source is a LineString.
                    m_CurveSegments[index] = new LineString(this, m_StartingSection, l.GeoObjectNodeOffset, l.ControlPointCount, true);
                }
            }
        }

        /// <summary>
        /// With bCopy true the given section is adopted as is, with no validation and no new nodes
        /// written; otherwise it must be a LineString and is copied into this object's own polyline
        /// section.
        /// </summary>
        internal void InitFromSegment(CurveSegment section, bool bClosed, bool bCopy)
        {
            m_CurveSegments = new CurveSegment[1];
            if (bCopy)
            {
                m_CurveSegments[0] = section;
                return;
            }
            mGeoObject theGeom = GetInternal();
            if (section.CurveSegmentType != CurveSegmentType.LineString)
                throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.OnlyLineString"));
            if (bClosed)
            {
                // A ring must start and end on the same point, with matching Z and M values;
                // values that are NaN at both ends pass.
                if (section.StartPoint != section.EndPoint)
                    throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.RingNotClosed"));
                // Neither firstAndLast nor this call's result is used by the checks below.
                double[] firstAndLast = new double[1];
                section.SampleZValues(0, 1, firstAndLast);
                bool bFirstIsNaN = double.IsNaN(section.SampleZValue(0));
                bool bLastIsNaN = double.IsNaN(section.SampleZValue(section.ControlPointCount - 1));
                if (!bFirstIsNaN && !bLastIsNaN)
                    if (!section.SampleZValue(0).Equals(section.SampleZValue(section.ControlPointCount - 1)))
                        throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.RingNotClosed"));
                if ((bFirstIsNaN && !bLastIsNaN) || (!bFirstIsNaN && bLastIsNaN))
                    throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.RingNotClosed"));

                bFirstIsNaN = double.IsNaN(section.SampleMValue(0));
                bLastIsNaN = double.IsNaN(section.SampleMValue(section.ControlPointCount - 1));
                if (!bFirstIsNaN && !bLastIsNaN)
                    if (!section.SampleMValue(0).Equals(section.SampleMValue(section.ControlPointCount - 1)))
                        throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.RingNotClosed"));
                if ((bFirstIsNaN && !bLastIsNaN) || (!bFirstIsNaN && bLastIsNaN))
                    throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.RingNotClosed"));
            }
            int nSectionNum = 0;
            theGeom.Type(eObjectType.POLYLINE);
            theGeom.AddPoly(section.ControlPointCount, ref nSectionNum);
            LPoint[] points = section.SampleLPoints();
            if (section.CoordSys != CoordSys)
            {
                mCoordSysXForm.InitCXFORM(section.CoordSys.GetInternal(), CoordSys.GetInternal()).Sys1ToSys2(points, points, points.Length);
            }
            double[] zPoints = section.SampleZValues();
            double[] mPoints = section.SampleMValues();
            // The single-section path inserts every node, including the end node, since there is
            // no neighbour to share it with.
            theGeom.InsertNodes(nSectionNum, 0, points, points.Length, zPoints, mPoints, true);
            if (bClosed)
                theGeom.ConvertNodeObject(true);
            m_CurveSegments[0] = new LineString(this, nSectionNum, 0, points.Length, true);
            m_StartingSection = nSectionNum;
        }

        /// <summary>
        /// With bCopy true the array is adopted as is; otherwise every section must be a LineString
        /// that joins its neighbour exactly in position, Z and M.
        /// </summary>
        internal void InitFromSegments(CurveSegment[] sections, bool bClosed, bool bCopy)
        {
            if (bCopy)
            {
                m_CurveSegments = sections;
                return;
            }
            int i;
            // Transforms are cached per source coordinate system, so sections that share a system
            // reuse one transform instead of building a new one.
            mCoordSysXForm[] xforms = new mCoordSysXForm[sections.Length];
            for (i = 0; i < sections.Length; i++)
            {
                xforms[i] = null;
                if (sections[i].CoordSys != CoordSys)
                {
                    for (int j = 0; j < i; j++)
                    {
                        if (sections[j].CoordSys == sections[i].CoordSys)
                        {
                            xforms[i] = xforms[j];
                            break;
                        }
                    }
                    if (xforms[i] == null)
                        xforms[i] = mCoordSysXForm.InitCXFORM(sections[i].CoordSys.GetInternal(), CoordSys.GetInternal());
                }
            }
            int nI = 0;
            for (i = 0; i < sections.Length; i++)
            {
                // Adjacent sections share their joining node, so each contributes
                // ControlPointCount - 1 nodes; the single final node is added by nI++ below. For
                // example, sections of 3 and 4 points give 2 + 3 + 1 = 6 nodes.
                nI += sections[i].ControlPointCount - 1;
                if (sections[i].CurveSegmentType != CurveSegmentType.LineString)
                    throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.OnlyLineString"));
                if (i > 0)
                {
                    LPoint secStart;
                    LPoint otherSecEnd;
                    if (sections[i].CoordSys != CoordSys)
                        secStart = xforms[i].Sys1ToSys2(sections[i].GetStartPoint());
                    else
                        secStart = sections[i].GetStartPoint();
                    if (sections[i - 1].CoordSys != CoordSys)
                        otherSecEnd = xforms[i - 1].Sys1ToSys2(sections[i - 1].GetEndPoint());
                    else
                        otherSecEnd = sections[i - 1].GetEndPoint();
                    // Joins are compared after both ends are moved into this list's coordinate
                    // system, because sections may come from different systems.
                    if (otherSecEnd != secStart)
                        throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.NotContiguous"));
                    // At each join, Z must match exactly or be absent on both sides. A NaN on only
                    // one side is rejected as well, because the merged node can hold only one
                    // value.
                    bool firstIsNaN = double.IsNaN(sections[i].SampleZValue(0));
                    bool lastIsNaN = double.IsNaN(sections[i - 1].SampleZValue(sections[i - 1].ControlPointCount - 1));
                    if (!firstIsNaN && !lastIsNaN)
                    {
                        if (!sections[i].SampleZValue(0).Equals(sections[i - 1].SampleZValue(sections[i - 1].ControlPointCount - 1)))
                            throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.RingNotClosed"));
                    }
                    if ((firstIsNaN && !lastIsNaN) || (!firstIsNaN && lastIsNaN))
                        throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.RingNotClosed"));

                    firstIsNaN = double.IsNaN(sections[i].SampleMValue(0));
                    lastIsNaN = double.IsNaN(sections[i - 1].SampleMValue(sections[i - 1].ControlPointCount - 1));
                    if (!firstIsNaN && !lastIsNaN)
                    {
                        if (!sections[i].SampleMValue(0).Equals(sections[i - 1].SampleMValue(sections[i - 1].ControlPointCount - 1)))
                            throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.RingNotClosed"));
                    }
                    if ((firstIsNaN && !lastIsNaN) || (!firstIsNaN && lastIsNaN))
                        throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.RingNotClosed"));
                }
            }
            // A ring also needs the last section's end to meet the first section's start, with the
            // same rule for Z and M as between neighbours.
            if (bClosed)
            {
                int lastIndex = sections.Length - 1;
                LPoint secStart;
                LPoint otherSecEnd;
                if (sections[0].CoordSys != CoordSys)
                    secStart = xforms[0].Sys1ToSys2(sections[0].GetStartPoint());
                else
                    secStart = sections[0].GetStartPoint();
                if (sections[lastIndex].CoordSys != CoordSys)
                    otherSecEnd = xforms[lastIndex].Sys1ToSys2(sections[lastIndex].GetEndPoint());
                else
                    otherSecEnd = sections[lastIndex].GetEndPoint();
                if (secStart != otherSecEnd)
                    throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.RingNotClosed"));

                bool firstIsNaN = double.IsNaN(sections[0].SampleZValue(0));
                bool lastIsNaN = double.IsNaN(sections[lastIndex].SampleZValue(sections[lastIndex].ControlPointCount - 1));
                if (!firstIsNaN && !lastIsNaN)
                {
                    if (!sections[0].SampleZValue(0).Equals(sections[lastIndex].SampleZValue(sections[lastIndex].ControlPointCount - 1)))
                        throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.RingNotClosed"));
                }
                if ((firstIsNaN && !lastIsNaN) || (!firstIsNaN && lastIsNaN))
                    throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.RingNotClosed"));

                firstIsNaN = double.IsNaN(sections[0].SampleMValue(0));
                lastIsNaN = double.IsNaN(sections[lastIndex].SampleMValue(sections[lastIndex].ControlPointCount - 1));
                if (!firstIsNaN && !lastIsNaN)
                {
                    if (!sections[0].SampleMValue(0).Equals(sections[lastIndex].SampleMValue(sections[lastIndex].ControlPointCount - 1)))
                        throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.RingNotClosed"));
                }
                if ((firstIsNaN && !lastIsNaN) || (!firstIsNaN && lastIsNaN))
                    throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.RingNotClosed"));
            }
            nI++;
            mGeoObject theGeom = GetInternal();
            int nSectionNum = 0;
            int nStartingNode = 0;
            theGeom.Type(eObjectType.POLYLINE);
            theGeom.AddPoly(nI, ref nSectionNum);
            m_CurveSegments = new CurveSegment[sections.Length];
            for (i = 0; i < sections.Length; i++)
            {
                LPoint[] points = sections[i].SampleLPoints();
                if (sections[i].CoordSys != CoordSys)
                    xforms[i].Sys1ToSys2(points, points, points.Length);
                double[] zPoints = sections[i].SampleZValues();
                double[] mPoints = sections[i].SampleMValues();
                // Only points.Length - 1 nodes are inserted per section, leaving out the end node
                // that the next section supplies as its start. The LineString still spans
                // points.Length nodes so it includes that shared node.
                theGeom.InsertNodes(nSectionNum, nStartingNode, points, points.Length - 1, zPoints, mPoints, false);
                m_CurveSegments[i] = new LineString(this, nSectionNum, nStartingNode, points.Length, true);
                nStartingNode += points.Length - 1;
            }
            // The last section's end node was left out by the loop above, so it is appended here
            // with its own Z and M values. It is moved into this list's coordinate system like the
            // other nodes.
            LPoint[] lastPoint = new LPoint[1];
            lastPoint[0] = sections[sections.Length - 1].GetEndPoint();
            if (sections[sections.Length - 1].CoordSys != CoordSys)
                xforms[sections.Length - 1].Sys1ToSys2(lastPoint, lastPoint, 1);
            double[] lastMPoint = null;
            double[] lastZPoint = null;
            if (sections[sections.Length - 1].CurveSegmentType != CurveSegmentType.LineString)
                throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.OnlyLineString"));
            LineString ls = sections[sections.Length - 1] as LineString;
            if (ls == null)
                throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.OnlyLineString"));
            if (ls.GetZValues() != null)
                lastZPoint = ls.GetZValues(ls.ControlPointCount - 1, 1);
            if (ls.GetMValues() != null)
                lastMPoint = ls.GetMValues(ls.ControlPointCount - 1, 1);
            // The final insert passes true, while the per-section inserts above pass false.
            theGeom.InsertNodes(nSectionNum, nStartingNode, lastPoint, 1, lastZPoint, lastMPoint, true);
            // A closed result is converted only after all nodes exist; the first/last match was
            // checked above.
            if (bClosed)
                theGeom.ConvertNodeObject(true);
            m_StartingSection = nSectionNum;
        }
		/// <summary>
		/// Initialises the segment array to contain the specified segment.
		/// </summary>
		/// <param name="segments">The <see cref="TeltaTro.Geometry.CurveSegment"/> to set as the array of segments.</param>
		internal void SetSegments(CurveSegment[] segments)
		{
			m_CurveSegments = segments;
		}

		/// <summary>
		/// Ensures the collection is empty.
		/// </summary>
		internal void SetEmpty()
		{
			m_CurveSegments = null;
		}
		#endregion

		#region properties

		internal int GeoObjectSection { get { return m_StartingSection; } }

		/// <summary>
		/// Keeps this view aligned with the parent's section numbering. Sections removed or added
		/// before ours shift m_StartingSection and bump m_Revision so live enumerators notice; an
		/// edit covering our section invalidates us.
		/// </summary>
		void GeoObjectEditedCallback(object sender, EventArgs e)
		{
			GeoObjectEditEventArgs gEArgs = e as GeoObjectEditEventArgs;
			Geometry geom = sender as Geometry;
			if (geom == this)
				return; // This geometry was the one that was edited, no changes to us

			/*	SectionRemoved
				SectionAdded
				ObjectFinished
				NodesEdited
			*/
			switch (gEArgs.EditReason)
			{
			case eEditReason.SectionRemoved :
				//If we are in removed section
				if (gEArgs.SectionNum <= m_StartingSection &&
					gEArgs.SectionNum + gEArgs.NumSections > m_StartingSection) 
				{
                    SetInvalid();
                    return;
				}
				//if we are earlier
                if (gEArgs.SectionNum + gEArgs.NumSections > m_StartingSection)
                {
                    return;
                }
                //We are later
                m_Revision++;
                // The whole removed range lies before us. For example, removing 2 sections at 1
                // moves a list at 5 to 3.
                m_StartingSection -= gEArgs.NumSections;
                break;
			case eEditReason.SectionAdded:
                // Sections inserted at or after our index do not move us; only earlier insertions
                // shift our section number.
                if (gEArgs.SectionNum >= m_StartingSection)
                {
                    return;
                }
                //We are later
                m_StartingSection += gEArgs.NumSections;
                m_Revision++;	
                break;
			case eEditReason.ObjectFinished:
                //we're ok so far
                if (geom.Type == TeltaTro.Geometry.GeometryType.FeatureGeometryCollection &&
                    HasGeometryParent && RootGeometryParent == sender)
                {
                    //this is fine, our representative geoObject is still present
                    break;
                }
                else
                {
                    SetInvalid();
                    return;
                }
			}			
		}

		internal override void SetInvalid()
		{
			// This runs only once: the callback is detached, then each owned LineString is
			// invalidated so stale child references fail too.
			if (IsValid)
			{
				if (HasGeometryParent)
					RootGeometryParent.GeoObjectEdited -= new Geometry.GeoObjectEditHandler(GeoObjectEditedCallback);
				base.SetInvalid();
				if (m_CurveSegments != null)
				{
					for (int i = 0; i < m_CurveSegments.Length; i++)
					{
						if (m_CurveSegments[i] != null)
						{
							LineString l = m_CurveSegments[i] as LineString;
							if (l != null)
								l.SetInvalid();
							m_CurveSegments[i] = null;
						}
					}
					m_CurveSegments = null;
				}
			}
		}

        /// <summary>
        /// Gets the number of <see cref="TeltaTro.Geometry.CurveSegment"/> in the object.
        /// </summary>
        public int CurveSegmentCount
		{
			get 
			{
				CheckValid();
				if (m_CurveSegments != null)
					return m_CurveSegments.Length;
				else
					return 0;
			}
		}

        internal int GetActualCurveSegmentIndex(int sectionIndex)
        {
            if (m_CurveSegments != null && sectionIndex >= 0 && sectionIndex < m_CurveSegments.Length)
                return sectionIndex + m_StartingSection;
            else
                throw new IndexOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.CurveSegmentIndex"));
        }

		/// <summary>
		/// Gets whether the geometry is an empty set.
		/// </summary>
		public override bool IsEmpty
		{
			get 
			{
				CheckValid();
				mGeoObject theGeom = GetInternal();
                if (theGeom.IsEmpty() || theGeom.NumNodes(m_StartingSection) == 0)	
					return true;
				else
					return false;
			}
		}

        /// <summary>
        /// Gets the closed bounding box of the geometry in <see cref="TeltaTro.Geometry.CoordSys">Coordinate System</see> units.
        /// </summary>
        public override DRect Bounds
        {
            get
            {
                CheckValid();
                LRect boundsRectInternal = LBounds;
                DRect boundsRectUser = new DRect(0, 0, 0, 0);
                CoordSys.GetInternal().SysToUserRect(ref boundsRectInternal, ref boundsRectUser);
                return boundsRectUser;
            }
        }

        internal LRect LBounds
        {
            get
            {
                CheckValid();
                if (!IsBoundsFinished())
                    FinishBounds();
                return GetInternal().PolyMBR(m_StartingSection);
            }
        }


        /// <summary>
        /// Gets the <see cref="TeltaTro.Geometry.CurveSegment"/> contained within the instance associated with the
        /// specified index.
        /// </summary>
        public CurveSegment this[int index]
        {
            get 
            {
                CheckValid();
                // This call only validates the index and throws if it is out of range; its result
                // is ignored.
                GetActualCurveSegmentIndex(index);
                mGeoObject theGeom = GetInternal();
                // Without a segment array, a fresh LineString covering the whole section is
                // returned on each call and never cached.
                if (m_CurveSegments == null)
                    return new LineString(this, m_StartingSection, 0, ControlPointCount, true);
                if (m_CurveSegments[index] == null)
                    m_CurveSegments[index] = new LineString(this, m_StartingSection, 0, ControlPointCount, true);
                return m_CurveSegments[index];
            }
        }
	
		/// <summary>
		/// Gets the number of <see cref="TeltaTro.Geometry.DPoint">DPoints</see> in the object.
		/// </summary>
		public int ControlPointCount
		{
			get
			{
				CheckValid();
                int nNum = 0;
                mGeoObject theGeom = GetInternal();
                nNum = theGeom.NumNodes(m_StartingSection);
    			// Closed regions store the repeated end node only once, so one is added to report
    			// the full ring including the closing point.
    			if (theGeom.Type() == eObjectType.REGION)				
                    nNum ++;
                return nNum;
			}
		}

        /// <summary>
        /// Gets the <see cref="TeltaTro.Geometry.DPoint"/> in the object that falls
        /// at distance zero from the start.
        /// </summary>
        public DPoint StartPoint
        {
            get
            {
                return this[0].StartPoint;
            }
        }
		
		/// <summary>
        /// Gets the <see cref="TeltaTro.Geometry.DPoint"/> in the object that falls
        /// at the full distance from the start.
        /// </summary>
        public DPoint EndPoint
		{
			get
			{
				int nLastSegment = CurveSegmentCount - 1;
				return this[nLastSegment].EndPoint;
			}
		}

		/// <summary>
		/// Returns the distance from the beginning of the <see cref="TeltaTro.Geometry.CurveSegmentList"/> to
		/// the start of this line, given a system of measurement.
		/// </summary>
		/// <param name="units">The system of measurement to use.</param>
		/// <param name="type">The type of measurement to use.</param>
		/// <returns>The distance between the start of the CurveSegmentList and the start of this line.</returns>
		public double StartDistance(DistanceUnit units, DistanceType type)
		{
			CheckValid();
			if (!Enum.IsDefined(typeof(DistanceType), type))
				throw new ArgumentOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));
			if (!Enum.IsDefined(typeof(DistanceUnit), units))
				throw new ArgumentOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));
			// The list starts the distance scale, so this is always 0 once the arguments are
			// valid.
			return 0;
		}

		/// <summary>
		/// Returns the distance from the beginning of the <see cref="TeltaTro.Geometry.CurveSegmentList"/> to
		/// the end of this line, in a given measurement system.
		/// </summary>
		/// <param name="units">The measurement to use.</param>
		/// <param name="type">The type of measurement to use.</param>
		/// <returns>The distance between the beginning of CurveSegmentList and the end of this line.</returns>
		public double EndDistance(DistanceUnit units, DistanceType type)
		{
			CheckValid();
			if (!Enum.IsDefined(typeof(DistanceType), type))
				throw new ArgumentOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));
			if (!Enum.IsDefined(typeof(DistanceUnit), units))
				throw new ArgumentOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));
			return Length(units, type);
		}

		/// <summary>
		/// Returns the <see cref="TeltaTro.Geometry.DPoint"/> on segment that falls exactly a certain distance
		/// from the start of the <see cref="TeltaTro.Geometry.CurveSegmentList"/>, in a given measurement system.
		/// </summary>
		/// <param name="distance">The distance along the line to search for a point.  It must be between StartDistance and EndDistance.</param>
		/// <param name="units">The measurement system to use.</param>
		/// <param name="type">The type of measurement to use.</param> 
		/// <returns>The point at the specified distance along the curve segment list.</returns>
		public DPoint PointForDistance(double distance, DistanceUnit units, DistanceType type)
		{
			CheckValid();
			if (!Enum.IsDefined(typeof(DistanceType), type))
				throw new ArgumentOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));
			if (CoordSys.Type == CoordSysType.LongLat && type == DistanceType.Cartesian)
				throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));
			if (CoordSys.Type == CoordSysType.NonEarth && type == DistanceType.Spherical)
				throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));
			if (!Enum.IsDefined(typeof(DistanceUnit), units))
				throw new ArgumentOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));
			// Distance must lie in [0, Length]; the bounds are computed again for the message.
			if (distance < StartDistance(units, type) || distance > EndDistance(units, type))
				throw new ArgumentOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidCurveDistance", distance, StartDistance(units, type), EndDistance(units, type)));
            return GetInternal().PointAtDistance(m_StartingSection, CoordSys.GetInternal(), distance, units, type);
		}

		/// <summary>
		/// Returns an array of <see cref="TeltaTro.Geometry.DPoint">DPoints</see> from
		/// the <see cref="TeltaTro.Geometry.CurveSegmentList"/> object. The first DPoint will be the same as the
		/// StartPoint property, and the last one will be the same as the EndPoint.
		/// </summary>
        /// <returns>The array of points that represent this line.</returns>
        public DPoint[] SamplePoints()
		{
            int numPoints = ControlPointCount;
			DPoint[] thePoints = new DPoint[numPoints];
            mGeoObject theGeom = GetInternal();
            mCoordSys cs = CoordSys.GetInternal();
            // A failed node fetch means the native object is no longer usable, so this wrapper is
            // invalidated before throwing.
            if (theGeom.GetNodes(m_StartingSection, 0, thePoints, numPoints, cs))
                return thePoints;
            SetInvalid();
			throw new ObjectDisposedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InternalError"));
		}

        internal LPoint[] SampleLPoints()
        {
            int numPoints = ControlPointCount;
            LPoint[] thePoints = new LPoint[numPoints];
            if (GetInternal().GetNodes(m_StartingSection, 0, thePoints, numPoints))
                return thePoints;
            SetInvalid();
            throw new ObjectDisposedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InternalError"));
        }

		/// <summary>
        /// Returns an array of <see cref="DPoint">DPoints</see> given a spacing over a <see cref="TeltaTro.Geometry.CurveSegmentList"/>
		/// in a given measurement system.
		/// </summary>
		/// <param name="spacing">The measurement between points in the system specified.</param>
		/// <param name="units">The <see cref="TeltaTro.Geometry.DistanceUnit"/> in which to measure the spacing.</param>
		/// <param name="type">The <see cref="TeltaTro.Geometry.DistanceType"/> to use.</param>
		/// <returns>The array of points sampled using specified distances.</returns>
		public DPoint[] SamplePoints(double spacing, DistanceUnit units, DistanceType type)
		{
			CheckValid();
			if (!Enum.IsDefined(typeof(DistanceType), type))
				throw new ArgumentOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));
			if (!Enum.IsDefined(typeof(DistanceUnit), units))
				throw new ArgumentOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));
			if (CoordSys.Type == CoordSysType.LongLat && type == DistanceType.Cartesian)
				throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));
			if (CoordSys.Type == CoordSysType.NonEarth && type == DistanceType.Spherical)
				throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));
			double totalLength = Length(units, type);
			// The capacity estimate is about one point per spacing step plus every node. A zero or
			// negative spacing makes this division meaningless.
			ArrayList points = new ArrayList((int)(totalLength / spacing) + ControlPointCount);
			LPoint startPointInternal = new LPoint(0, 0);
			GetInternal().GetNode(m_StartingSection, 0, ref startPointInternal);
			DPoint startPoint = CoordSys.GetInternal().SysToUser(startPointInternal);
			double distanceWanted = 0.0;
			double lastLength = 0.0;
			points.Add(startPoint);
			for (int numPoints = 1; numPoints < ControlPointCount; numPoints++)
			{
				GetInternal().GetNode(m_StartingSection, numPoints, ref startPointInternal);
				DPoint nextPoint = CoordSys.GetInternal().SysToUser(startPointInternal);
				// The leftover distance from the previous edge is carried in, so spacing continues
				// across nodes instead of restarting at each vertex.
				totalLength = CoordSys.Distance(type, units, startPoint, nextPoint) + lastLength;
				// Each interpolated point is found again by distance from the start of the whole
				// line.
				for ( ; totalLength > spacing; totalLength -= spacing )
				{
					distanceWanted += spacing;
					points.Add(PointForDistance(distanceWanted, units, type));
				}
				startPoint = nextPoint;
				lastLength = totalLength;
				points.Add(startPoint);
			}
			DPoint[] thePoints = new DPoint[points.Count];
			points.CopyTo(thePoints);
			return thePoints;
		}

		/// <summary>
		/// Returns the geometry's Z coordinates at all nodes.
		/// </summary>
		/// <returns>Empty if the geometry has no Z coordinates at any node. Null if the geometry has no nodes. Otherwise array of geometry's Z coordinates at all nodes.</returns>
		public double[] SampleZValues()
		{
			CheckValid();
            if (ControlPointCount == 0)
				return null;
			double[] pZValues = new double[ControlPointCount];
            if (!GetInternal().GetZNodes(m_StartingSection, 0, pZValues, ControlPointCount))
				return null;
			return pZValues;
		}

		/// <summary>
		/// Returns the geometry's Z coordinate at the given node or NaN if no Z value exists for the given node.
		/// </summary>
		/// <param name="nNodeIndex">The node for which to return the Z value.</param>
		public double SampleZValue(int nNodeIndex)
		{
			CheckValid();
			if (CheckIndex(nNodeIndex))
				return GetInternal().Z(m_StartingSection, nNodeIndex);
			throw new IndexOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.PointIndex"));
		}

		/// <summary>
		/// Returns the geometry's Z coordinates at the number of nodes specified at the starting index specified.
		/// </summary>
		/// <param name="nStartIndex">The index at which to start.</param>
		/// <param name="nNumNodes">The number of nodes for which to return Z value.</param>
        /// <param name="zValues">Array to hold the resulting z Values.</param>
        public void SampleZValues(int nStartIndex, int nNumNodes, double[] zValues)
		{
			CheckValid();
			if (nNumNodes < 1 || ControlPointCount == 0)
				throw new IndexOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.PointIndex"));
            if (ControlPointCount > 0 && nStartIndex >= 0 && (nStartIndex + nNumNodes) <= ControlPointCount)
			{
				if (zValues == null || zValues.Length < nNumNodes)
					throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.ArrayTooSmall"));
				if (GetInternal().GetZNodes(m_StartingSection, nStartIndex, zValues, nNumNodes))
                {
					return;
				}
				else
				{
					// Assigning null here changes only the local parameter; the caller's array is
					// left with whatever the fetch wrote.
					zValues = null;
					return;
				}
			}
			throw new IndexOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.PointIndex"));
		}

		/// <summary>
		/// Returns the geometry's M coordinates at all nodes.
		/// </summary>
		/// <returns>Empty if the geometry has no M coordinates at any node. Null if the geometry has no nodes. Otherwise array of geometry's M coordinates at all nodes.</returns>
		public double[] SampleMValues()
		{
			CheckValid();
            if (ControlPointCount == 0)
				return null;
			double[] pMValues = new double[ControlPointCount];
			if (!GetInternal().GetMNodes(m_StartingSection, 0, pMValues, ControlPointCount))
				return null;
			return pMValues;
		}

		/// <summary>
		/// Returns the geometry's M coordinate at the given node or NaN if no M value exists for the given node.
		/// </summary>
		/// <param name="nNodeIndex">The node for which to return the M value.</param>
        /// <returns>The M value of the node given.</returns>
		public double SampleMValue(int nNodeIndex)
		{
			CheckValid();
			if (CheckIndex(nNodeIndex))
				return GetInternal().M(m_StartingSection, nNodeIndex);
			throw new IndexOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.PointIndex"));
		}

		/// <summary>
		/// Returns the geometry's M coordinates at the number of nodes specified at the starting index specified.
		/// </summary>
		/// <param name="nStartIndex">The index at which to start.</param>
		/// <param name="nNumNodes">The number of nodes for which to return M values.</param>
		/// <param name="mValues">Array to hold the resulting M Values.</param>
		public void SampleMValues(int nStartIndex, int nNumNodes, double[] mValues)
		{
			CheckValid();
			if (nNumNodes < 1 || ControlPointCount == 0)
				throw new IndexOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.PointIndex"));
            if (ControlPointCount > 0 && nStartIndex >= 0 && (nStartIndex + nNumNodes) <= ControlPointCount)
			{
				if (mValues == null || mValues.Length < nNumNodes)
					throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.ArrayTooSmall"));
				if (GetInternal().GetMNodes(m_StartingSection, nStartIndex, mValues, nNumNodes))
                {
					return;				
				}
				else
				{
					// Assigning null here changes only the local parameter; the caller's array is
					// left with whatever the fetch wrote.
					mValues = null;
					return;
				}
			}
			throw new IndexOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.PointIndex"));
		}

		/// <summary>
		/// Gets the geometry length measured along the line and taking into account the Z coordinates in those patches of the CurveSegmentList which have Z coordinates.
		/// </summary>
		/// <param name="units">The unit of measurement to use.</param>
		/// <returns>The length of the linear geometry.</returns>
		public double Length(DistanceUnit units)
		{
			CheckValid();
			if (!Enum.IsDefined(typeof(DistanceUnit), units))
				throw new ArgumentOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));
            return GetInternal().PolyLength(m_StartingSection, CoordSys.GetInternal(), units);
		}

		/// <summary>
		/// Gets the geometry length measured along the line
		/// </summary>
		/// <param name="units">The unit of measurement to use.</param>
		/// <param name="type">The distance type</param>
		/// <returns>The length of the linear geometry.</returns>
		public double Length(DistanceUnit units, DistanceType type)
		{
			CheckValid();
			if (!Enum.IsDefined(typeof(DistanceType), type))
				throw new ArgumentOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));
			if (!Enum.IsDefined(typeof(DistanceUnit), units))
				throw new ArgumentOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));
			if (CoordSys.Type == CoordSysType.LongLat && type == DistanceType.Cartesian)
				throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));
			if (CoordSys.Type == CoordSysType.NonEarth && type == DistanceType.Spherical)
				throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));
            return GetInternal().PolyLength(m_StartingSection, CoordSys.GetInternal(), units, type);
		}

        /// <summary>
        /// Returns true if the given object is contiguous with this object, that is, the start
        /// point of one is the same as teh end point of the other
        /// </summary>
        /// <param name="genericCurve">An <see cref="TeltaTro.Geometry.IGenericCurve"/></param>
        /// <returns>true if this object is contiguous with the following; false otherwise.</returns>
        public bool IsContiguousWith(IGenericCurve genericCurve)
        {
            ContiguousConnectionType ct = ContiguousConnectionType.NotContiguous;
            return IsContiguousWith(genericCurve, ref ct);
        }

        /// <summary>
        /// Returns true if the given object is contiguous with this object, that is, the start
        /// point of one is the same as teh end point of the other
        /// </summary>
        /// <param name="genericCurve">An <see cref="TeltaTro.Geometry.IGenericCurve"/></param>
        /// <param name="connectionType">The type of connection between the objects, as an enum.</param>
        /// <returns>true if this object is contiguous with the following; false otherwise.</returns>
        public bool IsContiguousWith(IGenericCurve genericCurve, ref ContiguousConnectionType connectionType)
        {
            DPoint genericStartPoint = genericCurve.StartPoint;
            DPoint genericEndPoint = genericCurve.EndPoint;
            if (CoordSys != genericCurve.CoordSys)
            {
                //Transform the genericCurve to this curve's coordinate system
                CoordinateTransform transform = Session.Current.CoordSysFactory.CreateCoordinateTransform(genericCurve.CoordSys, CoordSys);
                genericStartPoint = transform.CoordSys1ToCoordSys2(genericCurve.StartPoint);
                genericEndPoint = transform.CoordSys1ToCoordSys2(genericCurve.EndPoint);
            }
            // The checks run in a fixed order, so the first matching end pair decides the reported
            // connection type. EndToStart wins when several pairs match, as happens with closed
            // curves.
            if (EndPoint == genericStartPoint)
            {
                connectionType = ContiguousConnectionType.EndToStart;
                return true;
            }
            if (StartPoint == genericEndPoint)
            {
                connectionType = ContiguousConnectionType.StartToEnd;
                return true;
            }
            if (EndPoint == genericEndPoint)
            {
                connectionType = ContiguousConnectionType.EndToEnd;
                return true;
            }
            if (StartPoint == genericStartPoint)
            {
                connectionType = ContiguousConnectionType.StartToStart;
                return true;
            }
            connectionType = ContiguousConnectionType.NotContiguous;
            return false;
        }

        /// <summary>
        /// Returns a new instance of <see cref="TeltaTro.Geometry.ICurveSegmentEnumerator"/>
        /// that can be used to enumerate all the <see cref="TeltaTro.Geometry.CurveSegment">CurveSegments</see>
        /// within the <see cref="TeltaTro.Geometry.CurveSegmentList"/>.
        /// </summary>
        /// <returns>An object that can enumerate the <see cref="TeltaTro.Geometry.CurveSegment">CurveSegments</see></returns>
        public ICurveSegmentEnumerator GetEnumerator()
        {
            CheckValid();
            return new CurveSegmentEnumerator(this, m_Revision);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

		internal int Revision
		{
			get 
			{
				CheckValid();
				return m_Revision;		
			}
		}

        internal void Revised()
		{
            m_Revision++;
		}

		/// <summary>
		/// Indicates whether the ends of the curve are the same location.
		/// </summary>
		public virtual bool IsClosed
		{
			get
			{
				CheckValid();
				// With no segment array the list counts as open even when nodes exist.
				if (m_CurveSegments == null)
					return false;	
				return StartPoint == EndPoint;
			}
		}

        
		/// <summary>
		/// Rotates the object around a given point at a set angle.
		/// </summary>
		/// <param name="anchor">The point about which to rotate.</param>
		/// <param name="angle">The angle at which to rotate around rotationPoint (in decimal degrees).</param>
        internal void RotateAtAnchor(DPoint anchor, double angle)
        {
            CheckValid();
            ThrowIfNotEditing();
            // The angle is negated before the sin and cos are taken. Nodes are rotated in user
            // coordinates and converted back to internal units, so some rounding to internal
            // precision may occur.
            double sinAngle = Math.Sin(Angles.DegreesToRadians(-angle));
            double cosAngle = Math.Cos(Angles.DegreesToRadians(-angle));
            mCoordSys sys = CoordSys.GetInternal();
            mGeoObject theGeom = GetInternal();
            if (ControlPointCount > 0)
            {
                LPoint lpPoint = new LPoint(0.0, 0.0);
                DPoint dPoint, newDPoint;
                long nodeCount = theGeom.NumNodes(m_StartingSection);
                for (int x = 0; x < nodeCount; x++)
                {
                    theGeom.GetNode(m_StartingSection, x, ref lpPoint);
                    dPoint = sys.SysToUser(lpPoint);
                    newDPoint = RotatePointFromAnchor(dPoint, anchor, sinAngle, cosAngle);
                    lpPoint = sys.UserToSys(newDPoint);
                    theGeom.SetNode(m_StartingSection, x, lpPoint, false);
                }
                // Listeners are told of the node edit so views sharing this section can react.
                GeoObjectEditEventArgs e = new GeoObjectEditEventArgs(eEditReason.NodesEdited, m_StartingSection, 1, 0, ControlPointCount);
                EditsMade(this, e);
            }
        }
#endregion

		#region methods

        /// <summary>
        /// Indicates whether the specified geometry is a child of this parameter geometry.
        /// ContainsChild is true if and only if the specified geometry is a top-level child of this geometry.
        /// A geometry is never a child of itself.
        /// </summary>
        /// <param name="geometry">The geometry to test.</param>
        /// <returns>True if the geometry is a child of this geometry, false is otherwise.</returns>
        public override bool ContainsChild(Geometry geometry)
        {
            if (geometry.Type == GeometryType.LineString)
            {
                if (m_CurveSegments != null && m_CurveSegments.Length != 0)
                {
                    for (int i = 0; i < m_CurveSegments.Length; i++)
                    {
                        if (m_CurveSegments[i] ==  geometry)
                            return true;
                    }
                }
            }
            return false;
        }

        internal override mGeoObject RepresentativeGeoObject()
        {
            mGeoObject theGeom = GetInternal();
            if (HasGeometryParent)
            {
                // A single-section polyline or region already stands for this list; otherwise only
                // our section is copied into a new object, so callers get just this curve.
                if ((theGeom.Type() == eObjectType.POLYLINE || theGeom.Type() == eObjectType.REGION) &&
                    theGeom.NumPolylines() == 1)
                    return theGeom;

                mGeoObject newGeom = mGeoObject.CreateEmptyObj(theGeom.Type());
                if (!IsEmpty)
                {
                    newGeom.InsertPoly(theGeom, GeoObjectSection);
                    newGeom.Finish(true, true);
                }
                return newGeom;
            }
            else
                return theGeom;
        }

        internal bool CheckIndex(int nodeIndex)
        {
            if (nodeIndex >= 0 && nodeIndex < ControlPointCount)  
                return true;		
            return false;
        }

        #endregion

        #region Fields
        /// <summary>
        /// Index of our section inside a shared parent object; the edit callback keeps it up to
        /// date.
        /// </summary>
        private int m_StartingSection;    //Because we share the section with our parent
        /// <summary>
        /// Bumped on structural shifts so enumerators created earlier can detect changes.
        /// </summary>
        private int m_Revision;
        private CurveSegment[] m_CurveSegments;
        #endregion
    }
}
