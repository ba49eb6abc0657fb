using TeltaTro.CoordSysWrapper;
using TeltaTro.Engine;
using TeltaTro.GeoObjectWrapper;

namespace TeltaTro.Geometry
{
    /// <summary>
    /// Represents an ellipse or circle.
    /// </summary>
    /// <remarks>
    /// <p>The smallest bounding rectangle of the ellipse is defined by a pair of diagonal opposite points.</p>
    /// <p>An ellipse is a planar geometry.</p>
    /// <p>Ellipse only supports a standard edit in <c>Graphic</c> layers.</p>
    /// <p>Ellipse geometries may be collected in a <see cref="Collection"/> geometry.</p>
    /// </remarks>
    /// <seealso cref="Circle"/>
    /// <seealso cref="IGenericSurface"/>
    public sealed class Ellipse : FeatureGeometry, IGenericSurface
    {
        private EllipseEditImpl m_EllipseEdit;

        #region Constructors

        /// <summary>
        /// This accepts only a geo object that is already an ellipse. Any other object throws
        /// before SetInternal is called.
        /// </summary>
        internal Ellipse(CoordSys coordSys, mGeoObject geoObject, bool bTransient)
            : base(coordSys, bTransient)
        {
            // Throws the appropriate exception if the geoobject
            // is not an ellipse.
            if (geoObject.IsEllipse())
            {
                SetInternal(geoObject);
            }
            else
            {
                throw new System.ArgumentException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) +
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeoObject"));
            }
        }

        /// <summary>
        /// Initializes a new instance of the Ellipse class
        /// with a coordinate system and rectangle.
        /// </summary>
        /// <param name="coordSys"><see cref="CoordSys"/></param>
        /// <param name="rectangle"><see cref="DRect"/></param>
        public Ellipse(CoordSys coordSys, DRect rectangle)
            : base(coordSys, false)
        {
            LRect sysRect = new LRect(0, 0, 0, 0);

            coordSys.GetInternal().UserToSysRect(ref rectangle, ref sysRect);
            // Only a rectangle collapsed in both x and y is rejected. One that is flat in a single
            // direction still passes.
            if ((sysRect.x1 == sysRect.x2) && (sysRect.y1 == sysRect.y2))
            {
                throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.DegenDRect"));
            }
            mGeoObject geoObject = mGeoObject.Create(eObjectType.FancyEllipse, sysRect, 0, 0);
            SetInternal(geoObject);
        }

        /// <summary>
        /// Initalizes a new instance of the Ellipse class using a coordinate system
        /// and a set of cartesian or spherical distances.
        /// </summary>
        /// <param name="coordSys"><see cref="CoordSys"/></param>
        /// <param name="center"><see cref="DPoint"/>The center of the ellipse</param>
        /// <param name="xRadius">The distance of the East-West axis of the ellipse.</param>
        /// <param name="yRadius">The distance of the North-South axis of the ellipse.</param>
        /// <param name="unit">The unit of distance for the arguments.</param>
        /// <param name="type">The type of distance for the arguments.</param>
        public Ellipse(CoordSys coordSys, DPoint center, double xRadius, double yRadius, DistanceUnit unit, DistanceType type) 
            : base(coordSys, false)
        {
            // The distance type is validated before it is compared against the coordinate system
            // type. An undefined value therefore reports as out of range rather than as an
            // incompatible combination.
            if (!System.Enum.IsDefined(typeof(DistanceType), type))
            {
                throw new System.ArgumentOutOfRangeException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));
            }

            // Long/lat systems accept only spherical distances, and NonEarth systems accept only
            // cartesian ones. The unit is checked after both of these rules.
            if (coordSys.Type.Equals(CoordSysType.LongLat) && type.Equals(DistanceType.Cartesian))
            {
                // This throws ArgumentException because coordSys is a caller argument here. The
                // methods that check this ellipse's own system throw InvalidOperationException
                // instead.
                throw new System.ArgumentException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));
            }

            if (coordSys.Type.Equals(CoordSysType.NonEarth) && type.Equals(DistanceType.Spherical))
            {
                throw new System.ArgumentException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));
            }

            if (!System.Enum.IsDefined(typeof(DistanceUnit), unit))
            {
                throw new System.ArgumentOutOfRangeException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));
            }

            mCoordSys csInternal = this.CoordSys.GetInternal();

            // now get the radii of the ellipse (half of bounding rectangle)
            DPoint rectRadius = new DPoint(0, 0);
            double yPointOffset = 0;

            // Converts the East-West distance at the center into coordinate offsets. Only the x
            // offset is kept in rectRadius.x. The y result goes into the scratch variable
            // yPointOffset and is discarded.
            csInternal.DistToXYFromPnt(ref center, xRadius, ref rectRadius.x, ref yPointOffset,
                unit, type);

            // The same scratch variable now takes the x result, so only the North-South offset
            // reaches rectRadius.y. Swapping the ref arguments would mix the two axes.
            csInternal.DistToXYFromPnt(ref center, yRadius, ref yPointOffset, ref rectRadius.y,
                unit, type);

            // now we have the sides of the rectangle that defines the ellipse
            DPoint p1 = new DPoint(center.x - rectRadius.x, center.y - rectRadius.y);
            // The center plus or minus the offsets gives opposite corners. For example, center
            // (10, 20) with offsets 3 and 2 gives corners (7, 18) and (13, 22).
            DPoint p2 = new DPoint(center.x + rectRadius.x, center.y + rectRadius.y);
            // internally an ellipse is defined by a LRect
            DRect rectangle = new DRect(p1, p2);

            LRect sysRect = new LRect(0, 0, 0, 0);

            coordSys.GetInternal().UserToSysRect(ref rectangle, ref sysRect);
            // The radii have just been converted, so even nonzero distances can round to a single
            // system point. The same degenerate test as the rectangle constructor is applied here.
            if ((sysRect.x1 == sysRect.x2) && (sysRect.y1 == sysRect.y2))
            {
                throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.DegenDRect"));
            }
            mGeoObject geoObject = mGeoObject.Create(eObjectType.FancyEllipse, sysRect, 0, 0);
            SetInternal(geoObject);
        }

        /// <summary>
        /// Initializes a new instance of the Ellipse class as a copy of another ellipse
        /// in the given coordinate system.
        /// </summary>
        /// <param name="coordSys"><see cref="CoordSys"/></param>
        /// <param name="ellipse">The ellipse to copy.</param>
        public Ellipse(CoordSys coordSys, Ellipse ellipse)
            : base(coordSys, false)
        {
            // An invalid source is rejected before its coordinate system or internal object is
            // read.
            if (!ellipse.IsValid)
            {
                throw new System.ArgumentException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) +
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", ellipse.TypeName));                    
            }

            mCoordSys csSource = ellipse.CoordSys.GetInternal();
            mCoordSys csTarget = coordSys.GetInternal();
            mGeoObject geoObject = new mGeoObject(ellipse.GetInternal());
            // Reprojection runs only when the internal systems differ. A copy into the same system
            // keeps its coordinates as they are.
            if (csSource != csTarget)
            {
                geoObject.Sys1ToSys2(csSource, csTarget);
            }

            // When converting from source to target coordinate system it is possible
            // to get a degenerate object.
  
            LRect geoObjectRect = geoObject.MBR();
            // This runs after reprojection because the converted object, not the source, must have
            // a non-degenerate bounding rectangle.
            if ((geoObjectRect.x1 == geoObjectRect.x2) && (geoObjectRect.y1 == geoObjectRect.y2))
            {
                throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.DegenDRect"));
            }

            // This type check also follows conversion, so the object stored is whatever Sys1ToSys2
            // produced.
            if (geoObject.IsEllipse())
            {
                SetInternal(geoObject);
            }
            else
            {
                throw new System.ArgumentException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) +
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeoObject"));
            }
        }
        #endregion

        #region methods

        /// <summary>
        /// Creates a MultiPolygon geometry which has polygon parts which are as 
        /// close a possible to circles with a specified radius resolution.
        /// </summary>
        /// <param name="resolution">The radius in segments.  The radius value range
        /// is from 4 - 1048568.  The larger the radius value then the more the
        /// MultiPolygon portions will bear resemblance to circles.
        /// </param>
        /// <returns><see cref="MultiPolygon"/>A MultiPolygon geometry that should
        /// approximate this ellipse.
        /// </returns>
        public MultiPolygon CreateMultiPolygon(int resolution)
        {
            // Both bounds are inclusive, so 4 and 1048568 are accepted. Anything outside throws
            // before any geo object is built.
            if (resolution < 4 || resolution > 1048568)
                throw new System.ArgumentOutOfRangeException();

            // Since resolution is an n-gon segment resolution param we must
            // make sure to change the value by 2 since our convenience call below
            // uses LBoundINFOs to use LRects to get the Polygon shape.
            int radius = resolution + 2;

            // The radius passed on is resolution + 2, so the smallest accepted resolution of 4
            // becomes 6 and the largest, 1048568, becomes 1048570. The resulting geo object is
            // wrapped as a non-transient MultiPolygon in this ellipse's coordinate system.
            mGeoObject geoObject = mGeoObject.CreateNodeObject(this.GetInternal(), true, radius);
            return new MultiPolygon(this.CoordSys, geoObject, false);
        }

        #endregion // methods

        #region properties

        // IGenericSurface properties

        /// <summary>
        /// The bounding rectangle of the object.
        /// </summary>
        public DRect Data
        {
            get
            { 
                CheckValid();
                return this.Bounds;
            }
        }

        internal void SetRect(DRect rect)
        {
            // This is called through the editor's Data setter. It requires a valid ellipse but
            // does not check edit mode itself.
            CheckValid();
            LRect sysRect = new LRect(0, 0, 0, 0);
            this.CoordSys.GetInternal().UserToSysRect(ref rect, ref sysRect);
            // Like the constructors, this rejects only a rectangle that collapses to a single
            // system point. In that case the internal object is left unchanged.
            if ((sysRect.x1 == sysRect.x2) && (sysRect.y1 == sysRect.y2))
            {
                throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.DegenDRect"));
            }
            // The rectangle is applied to the internal object first. The NodesEdited event is
            // raised only afterwards, so listeners see the new shape.
            this.GetInternal().Rect(ref sysRect);
            GeoObjectEditEventArgs e = new GeoObjectEditEventArgs(eEditReason.NodesEdited, 0, 0);
            this.EditsMade(this, e);
        }

        /// <summary>
        /// The center of the ellipse.
        /// </summary>
        public DPoint Center
        {
            get
            {
                CheckValid();
                // The center is always the center of the bounding rectangle. Nothing separate is
                // stored.
                return this.Bounds.Center();
            }
        }

        /// <summary>
        /// The distance of the X axis of the ellipse.
        /// </summary>
        /// <param name="unit">The unit of distance.</param>
        /// <param name="type">The type of distance.</param>
        public double XRadius(DistanceUnit unit, DistanceType type)
        {
            CheckValid();
            if (!System.Enum.IsDefined(typeof(DistanceType), type))
            {
                throw new System.ArgumentOutOfRangeException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));
            }

            // This is the ellipse's own coordinate system, so an incompatible type is treated as
            // an invalid state rather than a bad argument.
            if (this.CoordSys.Type.Equals(CoordSysType.LongLat) && type.Equals(DistanceType.Cartesian))
            {
                throw new System.InvalidOperationException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));
            }

            if (this.CoordSys.Type.Equals(CoordSysType.NonEarth) && type.Equals(DistanceType.Spherical))
            {
                throw new System.InvalidOperationException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));
            }

            if (!System.Enum.IsDefined(typeof(DistanceUnit), unit))
            {
                throw new System.ArgumentOutOfRangeException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));
            }
            
            DRect r = this.Bounds;
            DPoint center = r.Center();
            // The radius is measured from the center to the right edge at the center's y. With a
            // spherical type this is the distance along that horizontal line, not half the
            // bounding width in degrees.
            DPoint xPoint = new DPoint(r.x2, center.y);
            
            return this.CoordSys.Distance(type, unit, center, xPoint);
        }

        /// <summary>
        /// The distance of the Y axis of the ellipse.
        /// </summary>
        /// <param name="unit">The unit of distance.</param>
        /// <param name="type">The type of distance.</param>
        public double YRadius(DistanceUnit unit, DistanceType type)
        {
            CheckValid();
            if (!System.Enum.IsDefined(typeof(DistanceType), type))
            {
                throw new System.ArgumentOutOfRangeException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));
            }

            if (this.CoordSys.Type.Equals(CoordSysType.LongLat) && type.Equals(DistanceType.Cartesian))
            {
                throw new System.InvalidOperationException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));
            }

            if (this.CoordSys.Type.Equals(CoordSysType.NonEarth) && type.Equals(DistanceType.Spherical))
            {
                throw new System.InvalidOperationException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));
            }

            if (!System.Enum.IsDefined(typeof(DistanceUnit), unit))
            {
                throw new System.ArgumentOutOfRangeException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));
            }

            DRect r = this.Bounds;
            DPoint center = r.Center();
            // The radius is measured from the center to the top edge at the center's x, so it is
            // the North-South half-axis.
            DPoint yPoint = new DPoint(center.x, r.y2);
            
            return this.CoordSys.Distance(type, unit, center, yPoint);
        }

        /// <summary>
        /// Creates a copy of the ellipse.
        /// </summary>
        /// <returns><see cref="Ellipse"/>Ellipse.</returns>
        public Ellipse CopyEllipse()
        {
            CheckValid();

            return new Ellipse(this.CoordSys, this);
        }

        /// <summary>
        /// Creates a copy of the ellipse in a new coordinate system.
        /// </summary>
        /// <param name="coordSys"><see cref="CoordSys"/></param>
        /// <returns><see cref="Ellipse"/>Ellipse.</returns>
        public Ellipse CopyEllipse(CoordSys coordSys)
        {
            CheckValid();

            return new Ellipse(coordSys, this);
        }

        /// <summary>
        /// Gets an interface for editing a Generic geometry.
        /// </summary>
        /// <returns><see cref="IGeometryEdit"/></returns>
        public override IGeometryEdit GetGeometryEditor()
        {
            CheckValid();

            return this.GetEllipseEditor();
        }

        /// <summary>
        /// Gets an interface for editing an Ellipse geometry.
        /// </summary>
        /// <returns><see cref="IEllipseEdit"/></returns>
        public IEllipseEdit GetEllipseEditor()
        {
            CheckValid();
            if (IsEditable)
            {
                // Asking for an editor switches the ellipse into edit mode as a side effect.
                if (!IsEditing)
                {
                    this.SetEditMode = true;
                }
                // The editor is created once and cached. Later calls, including ones after
                // EditingComplete and a new edit, return the same instance.
                if (m_EllipseEdit == null)
                {
                    m_EllipseEdit = new EllipseEditImpl(this);
                }                
                return m_EllipseEdit;
            }
            else
            {
                // A non-editable ellipse throws here before edit mode is touched.
                throw new System.InvalidOperationException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.NotEditable", this.TypeName));
            }
        }

        /// <summary>
        /// Set the geometry being edited to false.
        /// </summary>
        /// <remarks>
        /// <p>You cannot make any more changes to edit once you call this method. 
        /// Nor can you access any edit members after calling this method.</p>
        /// </remarks>
        public override void EditingComplete()
        {
            CheckValid();

            // Calling this again when not editing does nothing. The cached editor stays, but its
            // edit-only members throw until edit mode is entered again.
            if (IsEditing)
            {
                SetEditMode = false;
            }
        }
        #endregion // properties

        #region derived class properties / methods / overrides / operators!

        /// <summary>
        /// Gets the GeometryType, programmatically faster than Type.
        ///</summary>
        public override GeometryType Type
        {
            get
            {
                // This does not call CheckValid, so the type can be read even from an invalid
                // ellipse.
                return GeometryType.Ellipse;
            }
        }

        /// <summary>
        /// Gets a string representing the GeometryType.
        ///</summary>
        public override string TypeName
        {
            get
            {
                return "Ellipse";
            }
        }

        /// <summary>
        /// The number of dimensions in the geometry.
        ///</summary>
        /// <returns>2</returns>
        public override int GeometryDimension
        {
            get
            {
                CheckValid();
                // This calls CheckValid even though the result is constant, so an invalid ellipse
                // throws here.
                return 2;
            }
        }
        /// <summary>
        /// Calculates the area using a cartesian distance metric for the specified unit of measurement.
        ///</summary>
        /// <param name="unit"><see cref="AreaUnit"/></param>
        /// <returns>The area of the ellipse.</returns>
        public double Area(AreaUnit unit)
        {
            CheckValid();
            if (!System.Enum.IsDefined(typeof(AreaUnit), unit))
            {
                throw new System.ArgumentOutOfRangeException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidAreaUnit"));
            }

            mCoordSys internalCoordSys = this.CoordSys.GetInternal();
            // This overload takes no distance type and leaves the metric to the internal Area
            // call. It therefore skips the coordinate-system compatibility checks.
            return this.GetInternal().Area(internalCoordSys, unit);
        }

        /// <summary>
        /// Calculates the area for the specified unit of measurement
        /// and distance metrics.
        ///</summary>
        ///<param name="unit"><see cref="AreaUnit"/></param>
        ///<param name="type"><see cref="DistanceType"/></param>
        /// <returns>The area of the ellipse.</returns>
        public double Area(AreaUnit unit, DistanceType type)
        {
            CheckValid();
            if (!System.Enum.IsDefined(typeof(DistanceType), type))
            {
                throw new System.ArgumentOutOfRangeException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));
            }

            if (this.CoordSys.Type.Equals(CoordSysType.LongLat) && type.Equals(DistanceType.Cartesian))
            {
                throw new System.InvalidOperationException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));
            }

            if (this.CoordSys.Type.Equals(CoordSysType.NonEarth) && type.Equals(DistanceType.Spherical))
            {
                throw new System.InvalidOperationException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));
            }

            if (!System.Enum.IsDefined(typeof(AreaUnit), unit))
            {
                throw new System.ArgumentOutOfRangeException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidAreaUnit"));
            }

            mCoordSys internalCoordSys = this.CoordSys.GetInternal();
            return this.GetInternal().Area(internalCoordSys, unit, type);
        }

        /// <summary>
        /// Calculates the perimeter using a cartesian distance metric for the specified unit of measurement.
        ///</summary>
        /// <param name="unit"><see cref="DistanceUnit"/></param>
        /// <returns>The perimeter.</returns>
        public double Perimeter(DistanceUnit unit)
        {
            CheckValid();
            if (!System.Enum.IsDefined(typeof(DistanceUnit), unit))
            {
                throw new System.ArgumentOutOfRangeException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));
            }

            mCoordSys internalCoordSys = this.CoordSys.GetInternal();
            // Like the one-argument Area, this passes no distance type and performs no
            // coordinate-system compatibility check.
            return this.GetInternal().Perimeter(internalCoordSys, unit);
        }

        /// <summary>
        /// Calculates the perimeter using the distance metrics for the specified distance unit.
        ///</summary>
        ///<param name="unit"><see cref="DistanceUnit"/></param>
        ///<param name="type"><see cref="DistanceType"/></param>
        /// <returns>The perimeter.</returns>
        public double Perimeter(DistanceUnit unit, DistanceType type)
        {
            CheckValid();
            if (!System.Enum.IsDefined(typeof(DistanceType), type))
            {
                throw new System.ArgumentOutOfRangeException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));
            }

            if (this.CoordSys.Type.Equals(CoordSysType.LongLat) && type.Equals(DistanceType.Cartesian))
            {
                throw new System.InvalidOperationException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));
            }

            if (this.CoordSys.Type.Equals(CoordSysType.NonEarth) && type.Equals(DistanceType.Spherical))
            {
                throw new System.InvalidOperationException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));
            }

            if (!System.Enum.IsDefined(typeof(DistanceUnit), unit))
            {
                throw new System.ArgumentOutOfRangeException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));
            }

            mCoordSys internalCoordSys = this.CoordSys.GetInternal();
            return this.GetInternal().Perimeter(internalCoordSys, unit, type);
        }


        internal override void ReplaceTransient(mGeoObject geoObject)
        {
            // Only transient ellipses may have their data replaced.
            if (!IsTransient)
            {
                throw new System.InvalidOperationException();
            }
            // The replacement is checked before anything is released. A wrong object type
            // therefore leaves the current data intact.
            if (!geoObject.IsEllipse())
            {
                throw new System.ArgumentException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.ReplaceTransient", TypeName) +
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeoObject"));

            }
            // The old data is released only if still held. ReValidate then attaches the new
            // object, and edit mode is cleared last.
            if (IsValid)
            {   // release intrinsic reference to original data
                SetInvalid();
            }
            ReValidate(geoObject);   // create a new one.
            SetEditMode = false;            
        }
        #endregion // properties
    }

    internal class EllipseEditImpl : IEllipseEdit, IGeometryEdit
    {
        Ellipse m_Ellipse;
        /// <summary>
        /// The argument is the ellipse to edit, despite its parameter name. The editor holds it for
        /// its whole lifetime.
        /// </summary>
        internal EllipseEditImpl(Ellipse rectangle)
        {
            m_Ellipse = rectangle;
        }

        private void ThrowIfNotEditing()
        {
            // Most editor members funnel through this check, so they throw whenever the ellipse is
            // not in edit mode.
            if (!m_Ellipse.IsEditing)
            {
                throw new System.InvalidOperationException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.OnlyWhileEditing"));
            }
        }

        #region IEllipseEdit Members

        /// <summary>
        /// Gets the <see cref="Ellipse"/> object being edited.
        /// </summary>
        public Ellipse Ellipse
        {
            // This has no edit-mode check and stays readable after editing completes.
            get
            {
                return m_Ellipse;
            }
        }

        #endregion

        #region IGeometryEdit Members

        /// <summary>
        /// Gets the <see cref="Geometry"/> object being edited.
        /// </summary>
        public Geometry Geometry
        {
            // Like the Ellipse getter, this has no edit-mode check.
            get
            {
                return m_Ellipse;
            }
        }

        /// <summary>
        /// The <see cref="CoordSys"/>. This is always the same as the geometry being edited.
        /// </summary>
        public CoordSys CoordSys
        {
            get
            {
                ThrowIfNotEditing();
                return m_Ellipse.CoordSys;
            }
        }

        /// <summary>
        /// Provides access to a geometry's bounds while engaged in an edit.
        /// </summary>
        public DRect Bounds
        {
            get
            {
                ThrowIfNotEditing();
                return m_Ellipse.Bounds;
            }
        }

        /// <summary>
        /// The <see cref="GeometryType"/>.
        /// </summary>
        public GeometryType Type
        {
            get
            {
                ThrowIfNotEditing();
                return m_Ellipse.Type;
            }
        }

        /// <summary>
        /// Move the Generic geometry either a linear distance or an angle and distance from
        /// it's origin.
        /// </summary>
        /// <param name="deltaX">A distance on the Chord between the two lines formed from 0 degree and deltaY angles, if deltaY is non-zero.</param>
        /// <param name="deltaY">An angular offset from 0 degrees.  The deltaX angle is the chord distance between the two lines
        /// formed from 0 degree angle and from this angle.  deltaY's meaning on a Cartesian CSys is in degrees,
        /// on a spherical CSys means decimal hours of longitude.</param>
        /// <param name="unit">The source unit of measurement as defined by the DistanceUnit enumeration.</param>
        ///<param name="type"><see cref="DistanceType"/></param>
        /// <remarks>This only works in edit mode.</remarks>
        public void OffsetByXY(double deltaX, double deltaY, DistanceUnit unit, DistanceType type)
        {
            ThrowIfNotEditing();
            m_Ellipse.OffsetByXY(deltaX, deltaY, unit, type);
        }

        /// <summary>
        /// Moves the geometry along a great circle in a given direction for a given distance.
        /// </summary>
        /// <param name="angle">An angular offset, in degrees, from 0 degrees.</param>
        /// <param name="unit">The distance unit, if the coordinate system is spherical.</param>
        /// <param name="distance">The distance to move along the path.</param>
        /// <param name="type">The <see cref="DistanceType"/>; 
        /// spherical returns a value based on the surface of the earth, cartesian returns a value from a simple formula,</param>
        /// <remarks>This only works in edit mode.</remarks>
        /// <exception cref="System.InvalidOperationException">The coordinate system is nonearth.</exception>
        public void OffsetByAngle(double angle, double distance, DistanceUnit unit, DistanceType type)
        {
            ThrowIfNotEditing();
            m_Ellipse.OffsetByAngle(angle, distance, unit, type);
        }

        /// <summary>
        /// Always throws a <see cref="System.NotSupportedException"/> since an Ellipse cannot be rotated
        /// and retain the same shape.  To create a similar ellipse see <see cref="Ellipse.CreateMultiPolygon"/>.
        /// </summary>
        /// <param name="anchorPoint">Not used.</param>
        /// <param name="angle">Not used.</param>
        public void Rotate(DPoint anchorPoint, double angle)
        {
            // This throws NotSupportedException whether or not the ellipse is in edit mode.
            throw new System.NotSupportedException(
                Session.Current.Resources.GetString("TeltaTro.Geometry.RotationNotSupported", m_Ellipse.TypeName) +
                Session.Current.Resources.GetString("TeltaTro.Geometry.ConvertToRotate", "CreateMultiPolygon"));
        }
        #endregion

        #region IGenericSurface Members

        /// <summary>
        /// The bounding rectangle of the geometry for the duration of the edit. 
        /// </summary>
        public DRect Data
        {
            get
            {
                ThrowIfNotEditing();
                return m_Ellipse.Bounds;
            }
            set
            {
                ThrowIfNotEditing();
                // Setting the data reshapes the ellipse through SetRect, which raises the edit
                // event.
                m_Ellipse.SetRect(value);
            }
        }
        #endregion
    }
}
