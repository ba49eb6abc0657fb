/*
 * Wraps one Rectangle and forwards edit calls to it. Rectangle.GetRectangleEditor turns on edit
 * mode, then creates this wrapper once and reuses it. Most members check edit mode on every call,
 * so after EditingComplete they throw InvalidOperationException.
 */
using System;
using TeltaTro.GeoObjectWrapper;
using TeltaTro.Engine;

namespace TeltaTro.Geometry
{
    class RectangleEditImpl : IRectangleEdit
    {
        private Rectangle m_Rectangle;

        internal RectangleEditImpl(Rectangle rectangle)
        {
            m_Rectangle = rectangle;
        }

        /// <summary>
        /// Reads IsEditing on every call, so a wrapper kept after editing ends throws instead of
        /// changing the rectangle.
        /// </summary>
        private void ThrowIfNotEditing()
        {
            if (!m_Rectangle.IsEditing)
                throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.OnlyWhileEditing"));
        }

        public Rectangle Rectangle
        {
            get { return m_Rectangle; }
        }

        #region IRectangleEdit Members

        /// <summary>
        /// Geometry and Rectangle skip the edit check and stay readable outside an editing session.
        /// </summary>
        public Geometry Geometry
        {
            get { return m_Rectangle; }
        }

        public CoordSys CoordSys
        {
            get
            {
                ThrowIfNotEditing();
                return m_Rectangle.CoordSys;
            }

        }

        public DRect Bounds
        {
            get
            {
                ThrowIfNotEditing();
                return m_Rectangle.Bounds;
            }
        }

        public GeometryType Type
        {
            get
            {
                ThrowIfNotEditing();
                return m_Rectangle.Type;
            }
        }

        public void OffsetByXY(double deltaX, double deltaY, DistanceUnit unit, DistanceType type)
        {
            ThrowIfNotEditing();
            m_Rectangle.OffsetByXY(deltaX, deltaY, unit, type);
        }

        public void OffsetByAngle(double angle, double distance, DistanceUnit unit, DistanceType type)
        {
            ThrowIfNotEditing();
            m_Rectangle.OffsetByAngle(angle, distance, unit, type);
        }

        /// <summary>
        /// Always throws, even while editing. The message points callers to CreateMultiPolygon,
        /// whose result can be rotated.
        /// </summary>
        public void Rotate(DPoint anchorPoint, double angle)
        {
            throw new NotSupportedException(
                Session.Current.Resources.GetString("TeltaTro.Geometry.RotationNotSupported", m_Rectangle.TypeName) +
                Session.Current.Resources.GetString("TeltaTro.Geometry.ConvertToRotate", "CreateMultiPolygon"));
        }

        public DRect Data
        {
            get
            {
                ThrowIfNotEditing();
                return m_Rectangle.Bounds;
            }
            set
            {
                ThrowIfNotEditing();
                // SetRect converts the rectangle to internal coordinates and throws
                // ArgumentException when both corners map to one point. Otherwise it raises
                // EditsMade with NodesEdited.
                m_Rectangle.SetRect(value);
            }
        }
        #endregion
    }
}
