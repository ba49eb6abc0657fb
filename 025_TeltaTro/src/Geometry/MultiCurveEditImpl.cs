/*
 * Exposes a MultiCurve through IMultiCurveEdit by forwarding each call to the wrapped object. Most
 * members first call ThrowIfNotEditing, so they only work while the MultiCurve is in edit mode.
 * Geometry, MultiCurve, Revision and the Z/M members read it without that check. Indexing and
 * enumeration hand out curve editors instead of curves, and the enumerator created here reads back
 * through this wrapper's indexer and Revision.
 */
using System;
using TeltaTro.GeoObjectWrapper;
using TeltaTro.CoordSysWrapper;

namespace TeltaTro.Geometry
{
    internal class MultiCurveEditImpl : IMultiCurveEdit
    {
        /// <summary>
        /// The wrapped MultiCurve. It is set once by the constructor and is the target of every
        /// forwarded call.
        /// </summary>
        private MultiCurve m_MultiCurve;

        internal MultiCurveEditImpl(MultiCurve multiCurve)
        {
            m_MultiCurve = multiCurve;
        }

        public MultiCurve MultiCurve
        {
            get { return m_MultiCurve; }
        }

        #region IMultiCurveEdit Implementation

        public Geometry Geometry
        {
            get
            {
                // Returns the wrapped object without the editing check, so the geometry can be
                // reached outside edit mode.
                return m_MultiCurve;
            }
        }

        public CoordSys CoordSys
        {
            get
            {
                m_MultiCurve.ThrowIfNotEditing();
                return m_MultiCurve.CoordSys;
            }
        }

        public GeometryType Type
        {
            get
            {
                m_MultiCurve.ThrowIfNotEditing();
                return m_MultiCurve.Type;
            }
        }

        public DRect Bounds
        {
            get
            {
                m_MultiCurve.ThrowIfNotEditing();
                return m_MultiCurve.Bounds;
            }
        }

        public void OffsetByXY(double deltaX, double deltaY, DistanceUnit unit, DistanceType type)
        {
            m_MultiCurve.ThrowIfNotEditing();
            m_MultiCurve.OffsetByXY(deltaX, deltaY, unit, type);
        }

        public void OffsetByAngle(double angle, double distance, DistanceUnit unit, DistanceType type)
        {
            m_MultiCurve.ThrowIfNotEditing();
            m_MultiCurve.OffsetByAngle(angle, distance, unit, type);
        }

        public void Rotate(DPoint anchorPoint, double angle)
        {
            m_MultiCurve.ThrowIfNotEditing();
            m_MultiCurve.Rotate(anchorPoint, angle);
        }

        public ICurveEdit CreateCurve()
        {
            m_MultiCurve.ThrowIfNotEditing();
            return m_MultiCurve.CreateCurve();
        }

        public void AddCurve(CurveSegmentType type, DPoint[] Nodes)
        {
            m_MultiCurve.ThrowIfNotEditing();
            // Passes null Z and M arrays and the full array length as the node count. Nodes.Length
            // is read here, so a null Nodes array throws NullReferenceException after the editing
            // check and before MultiCurve.AddCurve runs.
            m_MultiCurve.AddCurve(type, Nodes, null, null, Nodes.Length);
        }

        public void AddCurve(CurveSegmentType type, DPoint[] Nodes, int numNodes)
        {
            m_MultiCurve.ThrowIfNotEditing();
            // Lets the caller add only the first numNodes points of a larger array. No check of
            // numNodes against Nodes.Length is made here.
            m_MultiCurve.AddCurve(type, Nodes, null, null, numNodes);
        }

        public void AddCurve(CurveSegmentType type, DPoint[] Nodes, double[] zValues, double[] mValues)
        {
            m_MultiCurve.ThrowIfNotEditing();
            m_MultiCurve.AddCurve(type, Nodes, zValues, mValues, Nodes.Length);
        }

        public void AddCurve(CurveSegmentType type, DPoint[] Nodes, double[] zValues, double[] mValues, int numNodes)
        {
            m_MultiCurve.ThrowIfNotEditing();
            m_MultiCurve.AddCurve(type, Nodes, zValues, mValues, numNodes);
        }

        public void AddCurve(CurveSegmentList curve)
        {
            m_MultiCurve.ThrowIfNotEditing();
            m_MultiCurve.AddCurve(curve);
        }

        public void AddCurve(CurveSegment section)
        {
            m_MultiCurve.ThrowIfNotEditing();
            m_MultiCurve.AddCurve(section);
        }

        public void RemoveCurve(int iCurve)
        {
            m_MultiCurve.ThrowIfNotEditing();
            m_MultiCurve.RemoveCurve(iCurve);
        }

        public void RemoveCurves(int iCurve, int numCurves)
        {
            m_MultiCurve.ThrowIfNotEditing();
            m_MultiCurve.RemoveCurves(iCurve, numCurves);
        }

        public void Clear()
        {
            // Removes from index 0 through the current count. The count is read from the
            // MultiCurve directly, and the editing check happens inside RemoveCurves. With 3
            // curves this calls RemoveCurves(0, 3).
            RemoveCurves(0, m_MultiCurve.CurveCount);
        }

        public int CurveCount
        {
            get
            {
                m_MultiCurve.ThrowIfNotEditing();
                return m_MultiCurve.CurveCount;
            }
        }

        public int CurveSegmentTotal
        {
            get
            {
                m_MultiCurve.ThrowIfNotEditing();
                return m_MultiCurve.CurveSegmentTotal;
            }
        }

        public ICurveEdit this[int iCurve]
        {
            get
            {
                m_MultiCurve.ThrowIfNotEditing();
                // Returns an editor for the curve at iCurve rather than the curve itself; this is
                // what CurveEditEnumerator.Current yields.
                return m_MultiCurve[iCurve].GetCurveEditor();
            }
        }

        public ICurveEditEnumerator GetEnumerator()
        {
            m_MultiCurve.ThrowIfNotEditing();
            // Passes this wrapper rather than the MultiCurve, so the enumerator's Current goes
            // through the indexer above and yields curve editors. The revision is captured now,
            // and any later mismatch makes MoveNext and Current throw.
            return  new CurveEditEnumerator(this, m_MultiCurve.Revision);
        }

        #endregion

        #region IEnumerable Implementation
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Routes non-generic enumeration through GetEnumerator, so it gets the same editing
            // check.
            return GetEnumerator();
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Forwards the MultiCurve revision without an editing check. CurveEditEnumerator compares
        /// it with its captured value on every MoveNext and Current.
        /// </summary>
        internal int Revision
        {
            get
            {
                return m_MultiCurve.Revision;
            }
        }

        #endregion

        #region IGeometryEdit specific implementation

        /// <summary>
        /// Is object 3D? (has Z values)
        /// </summary>
        public bool Is3D
        {
            // Is3D, IsMeasured, ZRange and MRange query the internal geometry object directly and
            // skip ThrowIfNotEditing.
            get { return m_MultiCurve.GetInternal().HasZ(); }
        }

        /// <summary>
        /// Has object Measures?
        /// </summary>
        public bool IsMeasured
        {
            get { return m_MultiCurve.GetInternal().HasM(); }
        }

        public DRange ZRange
        {
            get
            {
                return m_MultiCurve.GetInternal().ZRange();
            }
        }

        public DRange MRange
        {
            get
            {
                return m_MultiCurve.GetInternal().MRange();
            }
        }

        #endregion
    }
}
