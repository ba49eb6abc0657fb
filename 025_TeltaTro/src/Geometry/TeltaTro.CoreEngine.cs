/*
 * Represents an elliptical arc as a native arc object that stores a bounding rectangle in integer
 * system coordinates and begin and end angles in tenths of a degree, while callers see
 * user-coordinate rectangles and angles in degrees. The public constructors and the setters
 * convert user values to system form, refuse rectangles that collapse to one point, and pass the
 * angles through GetAngles, which mirrors and reorders them to match how the coordinate system
 * orients each axis. The getters run that same step to turn stored angles back into user angles.
 * Editing goes through one cached LegacyArcEditImpl, and each setter raises EditsMade after the
 * native object is updated.
 */
namespace TeltaTro.Geometry
{
    public sealed class LegacyArc : FeatureGeometry
    {
        /// <summary>
        /// Editor handed out by GetLegacyArcEditor; it is created on the first call made while the
        /// arc is editable and then reused, so every caller shares one instance.
        /// </summary>
        private LegacyArcEditImpl m_LegacyArcEdit;

        /// <summary>
        /// Wraps an existing native object rather than building one, and throws unless that object
        /// is an arc; the transient flag goes straight to the base class, and ReplaceTransient
        /// later depends on it.
        /// </summary>
        internal LegacyArc(CoordSys coordSys, TeltaTro.GeoObjectWrapper.mGeoObject geoObject, bool bTransient) : base(coordSys, bTransient)
        {
            if (geoObject.IsArc())
                this.SetInternal(geoObject);
            else
                throw new System.ArgumentException((TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", new object[] { TypeName }) + TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeoObject")));
        }

        public LegacyArc(CoordSys coordSys, DRect rectangle, double beginAngle, double endAngle) : base(coordSys, false)
        {
            LRect lRect = new LRect(0, 0, 0, 0);
            coordSys.GetInternal().UserToSysRect(ref rectangle, ref lRect);
            // Only a rectangle that collapses to a single system point is refused; one that is
            // flat in just x or just y passes this check.
            if ((lRect.x1 == lRect.x2 && lRect.y1 == lRect.y2))
                throw new System.ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.DegenDRect"));
            // Angles are kept as short tenths of a degree reduced with the remainder operator,
            // which keeps the sign: 450.5° gives 4505 % 3600 = 905, -45° gives -450 for
            // FlipArcAngles to bring into range, and anything finer than a tenth is truncated by
            // the cast.
            short beginTenths = (short)(beginAngle * 10.0 % 3600.0);
            short endTenths = (short)(endAngle * 10.0 % 3600.0);
            // Must run before CreateArc so the stored angles follow the system axes' orientation
            // rather than the user's.
            LegacyArc.GetAngles(ref beginTenths, ref endTenths, rectangle, coordSys);
            TeltaTro.GeoObjectWrapper.mGeoObject mGeoObject = TeltaTro.GeoObjectWrapper.mGeoObject.CreateArc(lRect, beginTenths, endTenths);
            this.SetInternal(mGeoObject);
        }

        /// <summary>
        /// Builds the arc from a centre and two radii given as distances, so the bounding rectangle
        /// is derived here before the arc follows the same path as the rectangle constructor.
        /// </summary>
        public LegacyArc(CoordSys coordSys, DPoint center, double xRadius, double yRadius, DistanceUnit unit, DistanceType type, double beginAngle, double endAngle) : base(coordSys, false)
        {
            // The enum values must be defined, Cartesian distances are refused in a LongLat system
            // and Spherical ones in a NonEarth system; each failure throws before any conversion
            // is done.
            if (!System.Enum.IsDefined(typeof(DistanceType), type))
                throw new System.ArgumentOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));
            if (coordSys.Type == CoordSysType.LongLat && type == DistanceType.Cartesian)
                throw new System.ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));
            if (coordSys.Type == CoordSysType.NonEarth && type == DistanceType.Spherical)
                throw new System.ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));
            if (!System.Enum.IsDefined(typeof(DistanceUnit), unit))
                throw new System.ArgumentOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));
            TeltaTro.CoordSysWrapper.mCoordSys internalSys = this.CoordSys.GetInternal();
            DPoint radiusOffset = new DPoint(0.0, 0.0);
            double unusedOffset = 0.0;
            // Each call converts one radius into coordinate offsets from the centre; only the x
            // offset of the first call and the y offset of the second are kept, and the other
            // output is discarded through unusedOffset.
            internalSys.DistToXYFromPnt(ref center, xRadius, ref radiusOffset.x, ref unusedOffset, unit, type);
            internalSys.DistToXYFromPnt(ref center, yRadius, ref unusedOffset, ref radiusOffset.y, unit, type);
            // The rectangle spans the centre plus and minus the offsets, e.g. centre (10, 20) with
            // offsets 3 and 2 gives corners (7, 18) and (13, 22).
            DPoint minCorner = new DPoint(center.x - radiusOffset.x, center.y - radiusOffset.y);
            DPoint maxCorner = new DPoint(center.x + radiusOffset.x, center.y + radiusOffset.y);
            DRect rectangle = new DRect(minCorner, maxCorner);
            LRect lRect = new LRect(0, 0, 0, 0);
            coordSys.GetInternal().UserToSysRect(ref rectangle, ref lRect);
            if ((lRect.x1 == lRect.x2 && lRect.y1 == lRect.y2))
                throw new System.ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.DegenDRect"));
            short beginTenths = (short)(beginAngle * 10.0 % 3600.0);
            short endTenths = (short)(endAngle * 10.0 % 3600.0);
            LegacyArc.GetAngles(ref beginTenths, ref endTenths, rectangle, coordSys);
            TeltaTro.GeoObjectWrapper.mGeoObject mGeoObject = TeltaTro.GeoObjectWrapper.mGeoObject.CreateArc(lRect, beginTenths, endTenths);
            this.SetInternal(mGeoObject);
        }

        /// <summary>
        /// Copies an arc into a given coordinate system; the conversion below runs on a new native
        /// object constructed from the source's.
        /// </summary>
        public LegacyArc(CoordSys coordSys, LegacyArc arc) : base(coordSys, false)
        {
            if (!arc.IsValid) throw new System.ArgumentException((TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", new object[] { TypeName }) + TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", new object[] { arc.TypeName })));
            TeltaTro.CoordSysWrapper.mCoordSys sourceSys = arc.CoordSys.GetInternal();
            TeltaTro.CoordSysWrapper.mCoordSys targetSys = coordSys.GetInternal();
            TeltaTro.GeoObjectWrapper.mGeoObject mGeoObject = new TeltaTro.GeoObjectWrapper.mGeoObject(arc.GetInternal());
            // Conversion runs only when the two internal systems compare unequal; otherwise the
            // new object is used as constructed.
            if (sourceSys != targetSys)
                mGeoObject.Sys1ToSys2(sourceSys, targetSys);
            // The single-point test here reads the MBR of the converted object instead of a user
            // rectangle, and the IsArc check after it also runs on the converted object.
            LRect lRect = mGeoObject.MBR();
            if ((lRect.x1 == lRect.x2 && lRect.y1 == lRect.y2))
                throw new System.ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.DegenDRect"));
            if (mGeoObject.IsArc())
                this.SetInternal(mGeoObject);
            else
                throw new System.ArgumentException((TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", new object[] { TypeName }) + TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeoObject")));
        }

        /// <summary>
        /// Accepts resolutions from 4 to 1048568 and passes resolution + 2 to CreateNodeObject,
        /// e.g. 4 becomes 6; the result is a new MultiCurve in this arc's coordinate system.
        /// </summary>
        public MultiCurve CreateMultiCurve(int resolution)
        {
            if (resolution < 4 || resolution > 1048568) throw new System.ArgumentOutOfRangeException();
            TeltaTro.GeoObjectWrapper.mGeoObject mGeoObject = TeltaTro.GeoObjectWrapper.mGeoObject.CreateNodeObject(this.GetInternal(), false, resolution + 2);
            return new MultiCurve(this.CoordSys, mGeoObject, false);
        }

        /// <summary>
        /// The rectangle in user coordinates, read with EllipseMBR rather than the MBR the copy
        /// constructor uses; SetRect and the constructors write this same rectangle.
        /// </summary>
        public DRect Data
        {
            get
            {
                this.CheckValid();
                LRect lRect = this.GetInternal().EllipseMBR();
                DRect result = new DRect(0.0, 0.0, 0.0, 0.0);
                this.CoordSys.GetInternal().SysToUserRect(ref lRect, ref result);
                return result;
            }
        }

        /// <summary>
        /// Replaces the rectangle while leaving the stored angles as they are, then raises
        /// EditsMade as a node edit; the same single-point check as the constructors applies.
        /// </summary>
        internal void SetRect(DRect rect)
        {
            this.CheckValid();
            LRect lRect = new LRect(0, 0, 0, 0);
            this.CoordSys.GetInternal().UserToSysRect(ref rect, ref lRect);
            if (lRect.x1 == lRect.x2 && lRect.y1 == lRect.y2)
                throw new System.ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.DegenDRect"));
            this.GetInternal().EllipseMBR(ref lRect);
            GeoObjectEditEventArgs e = new GeoObjectEditEventArgs(eEditReason.NodesEdited, 0, 0);
            this.EditsMade(this, e);
        }

        public DPoint Center
        {
            get
            {
                this.CheckValid();
                // Centre of the Data rectangle, so it does not depend on the begin or end angle.
                return this.Data.Center();
            }
        }

        /// <summary>
        /// Measured from the centre to the midpoint of the right edge (x2 at the centre's y) with
        /// the requested distance type; the checks match the constructor's, except that a distance
        /// type the system can't use raises InvalidOperationException.
        /// </summary>
        public double XRadius(DistanceUnit unit, DistanceType type)
        {
            this.CheckValid();
            if (!System.Enum.IsDefined(typeof(DistanceType), type))
                throw new System.ArgumentOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));
            if (this.CoordSys.Type == CoordSysType.LongLat && type == DistanceType.Cartesian)
                throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));
            if (this.CoordSys.Type == CoordSysType.NonEarth && type == DistanceType.Spherical)
                throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));
            if (!System.Enum.IsDefined(typeof(DistanceUnit), unit))
                throw new System.ArgumentOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));
            DRect data = this.Data;
            DPoint center = data.Center();
            DPoint edgePoint = new DPoint(data.x2, center.y);
            return this.CoordSys.Distance(type, unit, center, edgePoint);
        }

        /// <summary>
        /// Like XRadius but measured to the point on edge y2 straight above or below the centre,
        /// e.g. Data (0,0)-(4,2) gives centre (2,1) and edge point (2,2).
        /// </summary>
        public double YRadius(DistanceUnit unit, DistanceType type)
        {
            this.CheckValid();
            if (!System.Enum.IsDefined(typeof(DistanceType), type))
                throw new System.ArgumentOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));
            if (this.CoordSys.Type == CoordSysType.LongLat && type == DistanceType.Cartesian)
                throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));
            if (this.CoordSys.Type == CoordSysType.NonEarth && type == DistanceType.Spherical)
                throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));
            if (!System.Enum.IsDefined(typeof(DistanceUnit), unit))
                throw new System.ArgumentOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));
            DRect data = this.Data;
            DPoint center = data.Center();
            DPoint edgePoint = new DPoint(center.x, data.y2);
            return this.CoordSys.Distance(type, unit, center, edgePoint);
        }

        /// <summary>
        /// Reads the stored tenths and runs GetAngles on them again; the mirroring it applies is
        /// its own inverse modulo 3600, so this recovers the user angle. Only the begin value is
        /// kept and turned into degrees, e.g. 905 tenths gives 90.5.
        /// </summary>
        public double BeginAngle
        {
            get
            {
                this.CheckValid();
                short beginTenths = this.GetInternal().BegAngle();
                short endTenths = this.GetInternal().EndAngle();
                LegacyArc.GetAngles(ref beginTenths, ref endTenths, this.Data, this.CoordSys);
                return (double)(beginTenths % 3600) / 10.0;
            }
        }

        /// <summary>
        /// Reads the current EndAngle in user degrees first, so both angles pass through GetAngles
        /// together; both are written back because GetAngles may swap them and may move the end
        /// past the begin.
        /// </summary>
        internal void SetBeginAngle(double angle)
        {
            this.CheckValid();
            short beginTenths = (short)(angle * 10.0 % 3600.0);
            short endTenths = (short)(this.EndAngle * 10.0 % 3600.0);
            LegacyArc.GetAngles(ref beginTenths, ref endTenths, this.Data, this.CoordSys);
            this.GetInternal().BegAngle(beginTenths);
            this.GetInternal().EndAngle(endTenths);
            GeoObjectEditEventArgs e = new GeoObjectEditEventArgs(eEditReason.NodesEdited, 0, 0);
            this.EditsMade(this, e);
        }

        /// <summary>
        /// Mirror of SetBeginAngle: the begin angle is read in user degrees before either value is
        /// written.
        /// </summary>
        internal void SetEndAngle(double angle)
        {
            this.CheckValid();
            short beginTenths = (short)(this.BeginAngle * 10.0 % 3600.0);
            short endTenths = (short)(angle * 10.0 % 3600.0);
            LegacyArc.GetAngles(ref beginTenths, ref endTenths, this.Data, this.CoordSys);
            this.GetInternal().BegAngle(beginTenths);
            this.GetInternal().EndAngle(endTenths);
            GeoObjectEditEventArgs e = new GeoObjectEditEventArgs(eEditReason.NodesEdited, 0, 0);
            this.EditsMade(this, e);
        }

        /// <summary>
        /// Same round trip as BeginAngle; the end can be stored up to 3600 tenths above the begin,
        /// so the remainder brings it back under 360°, e.g. begin 900 with end 4050 reads 45.0.
        /// </summary>
        public double EndAngle
        {
            get
            {
                this.CheckValid();
                short beginTenths = this.GetInternal().BegAngle();
                short endTenths = this.GetInternal().EndAngle();
                LegacyArc.GetAngles(ref beginTenths, ref endTenths, this.Data, this.CoordSys);
                return (double)(endTenths % 3600) / 10.0;
            }
        }

        /// <summary>
        /// Point on the ellipse with the begin angle used as a parametric angle: centre plus
        /// half-width times cosine and half-height times sine. For Data (0,0)-(4,2) at 90° this is
        /// (2,2); on a non-circular ellipse it differs from the point whose direction from the
        /// centre is that angle.
        /// </summary>
        public DPoint StartPoint
        {
            get
            {
                this.CheckValid();
                DRect data = this.Data;
                DPoint result = data.Center();
                double angleRadians = TeltaTro.Engine.Angles.DegreesToRadians(this.BeginAngle);
                double halfWidth = (data.x2 - data.x1) / 2.0;
                double halfHeight = (data.y2 - data.y1) / 2.0;
                result.x += halfWidth * System.Math.Cos(angleRadians);
                result.y += halfHeight * System.Math.Sin(angleRadians);
                return result;
            }
        }

        /// <summary>
        /// Same construction as StartPoint, using the end angle.
        /// </summary>
        public DPoint EndPoint
        {
            get
            {
                this.CheckValid();
                DRect data = this.Data;
                DPoint result = data.Center();
                double angleRadians = TeltaTro.Engine.Angles.DegreesToRadians(this.EndAngle);
                double halfWidth = (data.x2 - data.x1) / 2.0;
                double halfHeight = (data.y2 - data.y1) / 2.0;
                result.x += halfWidth * System.Math.Cos(angleRadians);
                result.y += halfHeight * System.Math.Sin(angleRadians);
                return result;
            }
        }

        /// <summary>
        /// Finds how the coordinate system orients each axis by converting the rectangle's two
        /// corners: if x1 maps to a larger system x than x2, the x axis counts as reversed, and
        /// likewise for y, e.g. a system whose y grows downward sets bFlipY for a rectangle with y1
        /// &lt; y2.
        /// </summary>
        private static void GetAngles(ref short beginAngle, ref short endAngle, DRect rectangle, CoordSys coordSys)
        {
            DPoint[] user = new DPoint[2]
            {
                new DPoint(rectangle.x1, rectangle.y1),
                new DPoint(rectangle.x2, rectangle.y2)
            };
            LPoint[] sysPoints = new LPoint[2]
            {
                new LPoint(0, 0),
                new LPoint(0, 0)
            };
            coordSys.GetInternal().UserToSys(user, sysPoints, 2);
            bool bFlipX = sysPoints[0].x > sysPoints[1].x;
            bool bFlipY = sysPoints[0].y > sysPoints[1].y;
            LegacyArc.FlipArcAngles(ref beginAngle, ref endAngle, bFlipX, bFlipY);
        }

        /// <summary>
        /// Mirrors the angles for each reversed axis, θ becoming 180° − θ for x and 360° − θ for y,
        /// in tenths. One mirror reverses the direction of travel, so begin and end are swapped;
        /// two mirrors together make a half turn and keep the order.
        /// </summary>
        private static void FlipArcAngles(ref short begAngle, ref short endAngle, bool bFlipX, bool bFlipY)
        {
            if (bFlipX)
            {
                begAngle = (short)(1800 - begAngle);
                endAngle = (short)(1800 - endAngle);
            }

            if (bFlipY)
            {
                begAngle = (short)(3600 - begAngle);
                endAngle = (short)(3600 - endAngle);
            }

            if (bFlipX != bFlipY)
            {
                short oldBegin = begAngle;
                begAngle = endAngle;
                endAngle = oldBegin;
            }

            // Leaves begin in [0, 3600) and end in (begin, begin + 3600], which fits a short, and
            // turns equal angles into a full turn. Trace with only y reversed, begin 900 and end
            // 450: mirrored to 2700 and 3150, swapped to 3150 and 2700, then end grows to 6300.
            while (begAngle < 0)
                begAngle = (short)(begAngle + 3600);

            while (begAngle >= 3600)
                begAngle = (short)(begAngle - 3600);

            while (endAngle >= 3600)
                endAngle = (short)(endAngle - 3600);

            while (endAngle <= begAngle)
                endAngle = (short)(endAngle + 3600);
        }

        /// <summary>
        /// Copies into the same coordinate system through the copy constructor, so its validity and
        /// single-point checks apply to the copy.
        /// </summary>
        public LegacyArc CopyLegacyArc()
        {
            this.CheckValid();
            return new LegacyArc(this.CoordSys, this);
        }

        public LegacyArc CopyLegacyArc(CoordSys coordSys)
        {
            this.CheckValid();
            return new LegacyArc(coordSys, this);
        }

        /// <summary>
        /// Returns the same cached editor as GetLegacyArcEditor, with the same side effect of
        /// entering edit mode.
        /// </summary>
        public override IGeometryEdit GetGeometryEditor()
        {
            this.CheckValid();
            return this.GetLegacyArcEditor();
        }

        /// <summary>
        /// Asking for the editor puts the arc into edit mode as a side effect; an arc that isn't
        /// editable throws instead.
        /// </summary>
        public ILegacyArcEdit GetLegacyArcEditor()
        {
            this.CheckValid();
            if (this.IsEditable)
            {
                if (!this.IsEditing)
                    this.SetEditMode = true;
                if (this.m_LegacyArcEdit == null)
                    this.m_LegacyArcEdit = new LegacyArcEditImpl(this);
                return this.m_LegacyArcEdit;
            }
            throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.NotEditable", new object[] { TypeName }));
        }

        /// <summary>
        /// Does nothing outside edit mode; otherwise it clears the mode before finishing the native
        /// object.
        /// </summary>
        public override void EditingComplete()
        {
            this.CheckValid();
            if (!this.IsEditing)
                return;
            this.SetEditMode = false;
            this.GetInternal().Finish(true, false);
        }

        public override GeometryType Type => GeometryType.LegacyArc;

        public override string TypeName => "LegacyArc";

        /// <summary>
        /// Always 1, but an invalid arc still throws through CheckValid.
        /// </summary>
        public override int GeometryDimension
        {
            get
            {
                this.CheckValid();
                return 1;
            }
        }

        /// <summary>
        /// Measured on a node object built from the arc with a fixed argument of 100, so it doesn't
        /// depend on any resolution chosen for CreateMultiCurve; this overload passes no distance
        /// type.
        /// </summary>
        public double Length(DistanceUnit unit)
        {
            this.CheckValid();
            if (!System.Enum.IsDefined(typeof(DistanceUnit), unit))
                throw new System.ArgumentOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));
            TeltaTro.CoordSysWrapper.mCoordSys internalSys = this.CoordSys.GetInternal();
            return TeltaTro.GeoObjectWrapper.mGeoObject.CreateNodeObject(this.GetInternal(), false, 100).Length(internalSys, unit);
        }

        /// <summary>
        /// Same measurement with an explicit distance type, checked the same way as in XRadius.
        /// </summary>
        public double Length(DistanceUnit unit, DistanceType type)
        {
            this.CheckValid();
            if (!System.Enum.IsDefined(typeof(DistanceType), type))
                throw new System.ArgumentOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));
            if (this.CoordSys.Type == CoordSysType.LongLat && type == DistanceType.Cartesian)
                throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));
            if (this.CoordSys.Type == CoordSysType.NonEarth && type == DistanceType.Spherical)
                throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));
            if (!System.Enum.IsDefined(typeof(DistanceUnit), unit))
                throw new System.ArgumentOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));
            TeltaTro.GeoObjectWrapper.mGeoObject mGeoObject = TeltaTro.GeoObjectWrapper.mGeoObject.CreateNodeObject(this.GetInternal(), false, 100);
            TeltaTro.CoordSysWrapper.mCoordSys internalSys = this.CoordSys.GetInternal();
            return mGeoObject.Length(internalSys, unit, type);
        }

        /// <summary>
        /// Installs a new native arc in a transient geometry: the geometry is invalidated first if
        /// it is still valid, then revalidated with the new object and taken out of edit mode.
        /// </summary>
        internal override void ReplaceTransient(TeltaTro.GeoObjectWrapper.mGeoObject geoObject)
        {
            if (!this.IsTransient)
                throw new System.InvalidOperationException();
            if (!geoObject.IsArc())
                throw new System.ArgumentException((TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.ReplaceTransient", new object[] { TypeName }) + TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeoObject")));
            if (this.IsValid)
                this.SetInvalid();
            this.ReValidate(geoObject);
            this.SetEditMode = false;
        }
    }
}
