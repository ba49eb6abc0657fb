/*
 * Gives edit access to one LegacyArc by forwarding each call to it. Every public member except
 * LegacyArc, Geometry and Rotate first checks that the arc's IsEditing is true and throws
 * otherwise. Setting Data, BeginAngle or EndAngle goes through the arc's internal setters, which
 * update the native object and raise EditsMade.
 */
namespace TeltaTro.Geometry
{
    internal class LegacyArcEditImpl : ILegacyArcEdit, IGeometryEdit
    {
        private LegacyArc m_LegacyArc;

        /// <summary>
        /// Holds the arc it was made for; LegacyArc creates one of these and caches it.
        /// </summary>
        internal LegacyArcEditImpl(LegacyArc rectangle) => this.m_LegacyArc = rectangle;

        private void ThrowIfNotEditing()
        {
            if (!this.m_LegacyArc.IsEditing)
                throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.OnlyWhileEditing"));
        }

        public LegacyArc LegacyArc => this.m_LegacyArc;

        public Geometry Geometry => this.m_LegacyArc;

        public CoordSys CoordSys
        {
            get
            {
                this.ThrowIfNotEditing();
                return this.m_LegacyArc.CoordSys;
            }
        }

        public DRect Bounds
        {
            get
            {
                this.ThrowIfNotEditing();
                return this.m_LegacyArc.Bounds;
            }
        }

        public GeometryType Type
        {
            get
            {
                this.ThrowIfNotEditing();
                return this.m_LegacyArc.Type;
            }
        }

        public void OffsetByXY(double deltaX, double deltaY, DistanceUnit unit, DistanceType type)
        {
            this.ThrowIfNotEditing();
            this.m_LegacyArc.OffsetByXY(deltaX, deltaY, unit, type);
        }

        public void OffsetByAngle(double angle, double distance, DistanceUnit unit, DistanceType type)
        {
            this.ThrowIfNotEditing();
            this.m_LegacyArc.OffsetByAngle(angle, distance, unit, type);
        }

        /// <summary>
        /// Always throws, whatever the editing state; the message names CreateMultiCurve as the way
        /// to get a geometry that can be rotated.
        /// </summary>
        public void Rotate(DPoint anchorPoint, double angle) => throw new System.NotSupportedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.RotationNotSupported", new object[] { this.m_LegacyArc.TypeName }) + TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.ConvertToRotate", new object[] { "CreateMultiCurve" }));

        public DRect Data
        {
            get
            {
                this.ThrowIfNotEditing();
                return this.m_LegacyArc.Data;
            }
            set
            {
                this.ThrowIfNotEditing();
                this.m_LegacyArc.SetRect(value);
            }
        }

        public double BeginAngle
        {
            get
            {
                this.ThrowIfNotEditing();
                return this.m_LegacyArc.BeginAngle;
            }
            set
            {
                this.ThrowIfNotEditing();
                // Each angle setter re-reads the other angle in user degrees, so setting one keeps
                // the other as the caller last saw it.
                this.m_LegacyArc.SetBeginAngle(value);
            }
        }

        public double EndAngle
        {
            get
            {
                this.ThrowIfNotEditing();
                return this.m_LegacyArc.EndAngle;
            }
            set
            {
                this.ThrowIfNotEditing();
                this.m_LegacyArc.SetEndAngle(value);
            }
        }
    }
}
