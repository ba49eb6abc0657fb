/*
 * Gives editing access to a Ring through IRingEdit and calls ThrowIfNotEditing before most
 * operations. Offsets and rotation take one of two paths. A ring that has a geometry parent is
 * moved through Ring's own methods, while a ring without one transforms its whole internal object
 * at once. Enumeration hands the ring and a revision to a segment-editor enumerator.
 */
using System;
using TeltaTro.GeoObjectWrapper;

namespace TeltaTro.Geometry
{
    /// <summary>
    /// This class provides the editing interface for the ring geometry.
    /// </summary>
    internal class RingEditImpl : IRingEdit
    {
        private Ring m_Ring;

        internal RingEditImpl(Ring ring)
        {
            m_Ring = ring;
        }

        /// <summary>
        /// Interface for the Ring geometry.
        /// </summary>
        public Ring Ring
        {
            get { return m_Ring; }
        }

        #region IRingEdit Implementation

        public Geometry Geometry
        {
            get
            {
                return m_Ring;
            }
        }

        public CoordSys CoordSys
        {
            get
            {
                m_Ring.ThrowIfNotEditing();
                return m_Ring.CoordSys;
            }
        }

        public DRect Bounds
        {
            get
            {
                m_Ring.ThrowIfNotEditing();
                return m_Ring.Bounds;
            }
        }

        public GeometryType Type
        {
            get
            {
                m_Ring.ThrowIfNotEditing();
                return m_Ring.Type;
            }
        }

        public void OffsetByXY(double deltaX, double deltaY, DistanceUnit unit, DistanceType type)
        {
            m_Ring.ThrowIfNotEditing();

            // The requested distance is turned into an LPoint delta in internal coordinates, and
            // the same delta is applied on either path below.
            LPoint pDelta = m_Ring.GetOffsetByXY(deltaX, deltaY, unit, type);

            // With a parent, Ring.Offset shifts the nodes of this ring's own section and raises
            // EditsMade. Without one, the whole internal object is offset.
            if (m_Ring.HasGeometryParent)
                m_Ring.Offset(pDelta.x, pDelta.y);
            else
                m_Ring.GetInternal().Offset(pDelta.x, pDelta.y);
        }

        public void OffsetByAngle(double angle, double distance, DistanceUnit unit, DistanceType type)
        {
            m_Ring.ThrowIfNotEditing();

            LPoint pDelta = m_Ring.GetOffsetByAngle(angle, distance, unit, type);

            if (m_Ring.HasGeometryParent)
                m_Ring.Offset(pDelta.x, pDelta.y);
            else
                m_Ring.GetInternal().Offset(pDelta.x, pDelta.y);
        }

        public void Rotate(DPoint anchorPoint, double angle)
        {
            m_Ring.ThrowIfNotEditing();

            if (m_Ring.HasGeometryParent)
                m_Ring.RotateAtAnchor(anchorPoint, angle);
            else
            {
                // The anchor arrives in user coordinates and is converted through this.CoordSys
                // before the internal rotate. That property repeats the editing check.
                LPoint lanchorPoint = CoordSys.GetInternal().UserToSys(anchorPoint);
                m_Ring.GetInternal().Rotate(this.CoordSys.GetInternal(), lanchorPoint, angle);
            }
        }

        public ICurveSegmentEdit this[int iSection]
        {
            // There is no editing check here; the segment editor comes from the ring's indexer.
            get { return m_Ring[iSection].GetCurveSegmentEditor(); }
        }

        public int CurveSegmentCount
        {
            get
            {
                m_Ring.ThrowIfNotEditing();
                return m_Ring.CurveSegmentCount;
            }
        }

        public int ControlPointCount
        {
            get
            {
                m_Ring.ThrowIfNotEditing();
                return m_Ring.ControlPointCount;
            }
        }

        internal int Revision
        {
            get
            {
                m_Ring.ThrowIfNotEditing();
                return m_Ring.Revision;
            }
        }

        public ICurveSegmentEditEnumerator GetEnumerator()
        {
            m_Ring.ThrowIfNotEditing();
            // The revision is read through the property above, so enumeration also requires edit
            // mode. The enumerator is given the ring, not this wrapper.
            return new CurveSegmentEditEnumerator(m_Ring, Revision);
        }

        #endregion

        #region IEnumerable Implementation
        
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion
    }
}
