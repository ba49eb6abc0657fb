using System;

using TeltaTro.CoordSysWrapper;
using TeltaTro.GeoObjectWrapper;

namespace TeltaTro.Geometry 
{
	#region RoundedRectangle

	/// <summary>
	/// A rectangle with rounded corners.
	/// </summary>
	public sealed class RoundedRectangle: FeatureGeometry, IGenericSurface
	{
		/// <summary>
		/// Internal API - Constructor that takes wrapped object - bTransient indicates it is just about to be edited.
		/// </summary>
		/// <param name="coordSys"></param>
		/// <param name="geoObject"></param>
		/// <param name="bTransient"></param>
		internal RoundedRectangle(CoordSys coordSys, mGeoObject geoObject, bool bTransient) : base(coordSys,bTransient)
		{
			// The wrapped object is taken as it is, with no degeneracy or radius checks; only its
			// shape type is enforced.
			if (!geoObject.IsRoundRect())
			{
				throw new ArgumentException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor",TypeName) + Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeoObject"));
			}

			// SetInternal stores the given native object without a copy here, so this geometry
			// shares it with the caller.
			SetInternal(geoObject);
		}

		private RoundedRectangleEditImpl m_RoundedRectangleEdit;
		#region Constructors

		/// <summary>
		/// Create a new RoundedRectangle with the specified parameters.
		/// </summary>
		/// <param name="coordSys">The coordinate system of the RoundedRectangle.</param>
		/// <param name="rectangle">A rectangle that defines the bounds of the RoundedRectangle.</param>
		/// <param name="cornerRadius">Corner radius of the RoundedRectangle that governs the curvature of the rounded corners.</param>
		/// <param name="unit">The unit of measure in which to interpret <paramref name="cornerRadius"/>.</param>
		/// <param name="type">How to calculate <paramref name="cornerRadius"/>.</param>
		public RoundedRectangle(CoordSys coordSys, DRect rectangle, double cornerRadius, DistanceUnit unit, DistanceType type):base(coordSys,false)
		{
			Initialize(rectangle, cornerRadius, unit, type);
		}

		/// <summary>
		/// Create a new RoundedRectangle with the specified parameters.
		/// </summary>
		/// <param name="coordSys">The coordinate system of the RoundedRectangle.</param>
		/// <param name="anchor">The anchor point of the RoundedRectangle - the lower left corner point.</param>
		/// <param name="width">Offset from the anchor point in the x direction that defines the bounds of the RoundedRectangle.</param>
		/// <param name="height">Offset from the anchor point in the y direction that defines the bounds of the RoundedRectangle.</param>
		/// <param name="cornerRadius">Corner radius of the RoundedRectangle that governs the curvature of the rounded corners.</param>
		/// <param name="unit">The unit of measure in which to interpret <paramref name="cornerRadius"/>.</param>
		/// <param name="type">How to calculate <paramref name="cornerRadius"/>.</param>
		public RoundedRectangle(CoordSys coordSys, DPoint anchor, double width, double height, double cornerRadius, DistanceUnit unit, DistanceType type) : base(coordSys, false)
		{
			if (!Enum.IsDefined(typeof(DistanceType), type))
				throw new ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));

			if ((CoordSys.Type == CoordSysType.LongLat) && (type == DistanceType.Cartesian))
				throw new ArgumentException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));

			if ((CoordSys.Type == CoordSysType.NonEarth) && (type == DistanceType.Spherical))
				throw new ArgumentException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));

			if (!Enum.IsDefined(typeof(DistanceUnit), unit))
				throw new ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));

			// Circle radius has to be smaller than half the width or the height.
			if (cornerRadius < 0 || cornerRadius > Math.Max(width, height)/2)
				throw new ArgumentException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.RoundedRectangleRadius"));

			mCoordSys wrappedSys = CoordSys.GetInternal();

			DPoint dPt = new DPoint(0, 0);
			// This receives the unused axis from each DistToXYFromPnt call. It is never read.
			double junk = 0.0;

			// The width and height are measured separately from the anchor. Each call keeps only
			// the axis it needs and discards the other into junk, so the x offset comes only from
			// the width and the y offset only from the height.
			wrappedSys.DistToXYFromPnt(ref anchor, width, ref dPt.x, ref junk, unit, type);
			wrappedSys.DistToXYFromPnt(ref anchor, height, ref junk, ref dPt.y, unit, type);

			// String them together to get the bounds rectangle:
			DPoint xyDist = new DPoint(anchor.x + dPt.x, anchor.y + dPt.y);
			DRect rect = new DRect(anchor, xyDist);
			Initialize(rect, cornerRadius, unit, type);
		}

		private void Initialize(DRect rectangle, double cornerRadius, DistanceUnit unit, DistanceType type)
		{
			if (!Enum.IsDefined(typeof(DistanceType), type))
				throw new ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));

			if ((CoordSys.Type == CoordSysType.LongLat) && (type == DistanceType.Cartesian))
				throw new ArgumentException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));

			if ((CoordSys.Type == CoordSysType.NonEarth) && (type == DistanceType.Spherical))
				throw new ArgumentException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));

			if (!Enum.IsDefined(typeof(DistanceUnit), unit))
				throw new ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));

			LRect sysRect = new LRect(0, 0, 0, 0);

			mCoordSys wrappedSys = CoordSys.GetInternal();

			// All later size checks use the integer system rectangle, so a rectangle smaller than
			// one system unit collapses here and is rejected as degenerate.
			wrappedSys.UserToSysRect(ref rectangle, ref sysRect);

			// A rectangle is rejected only when both axes collapse to one system point. A
			// zero-width or zero-height strip still passes.
			if ((sysRect.x1 == sysRect.x2) && (sysRect.y1 == sysRect.y2))
				throw new ArgumentException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.DegenDRect"));

			DPoint center = rectangle.Center();

			// Circle radius has to be smaller than half the width or the height.
			DPoint circle = new DPoint(0, 0);
			// The radius is measured from the rectangle's center, so in a LongLat system with
			// spherical distance the resulting x and y offsets depend on where the rectangle sits;
			// the same radius can give different oval sizes at different latitudes.
			wrappedSys.DistToXYFromPnt(ref center, cornerRadius, ref circle.x, ref circle.y, unit, type);
			
			// We need a diameter:
			circle.x = circle.x * 2;
			circle.y = circle.y * 2;
			
			// The doubled offsets are converted as a point, not as a rectangle, because only their
			// magnitudes are kept as the oval width and height.
			LPoint sysCircle = wrappedSys.UserToSys(circle);

			// The diameter in system units must fit inside the system-unit rectangle on each axis
			// separately, so a radius that fits the width but not the height is still rejected
			// here.
			if (sysCircle.x > Math.Abs(sysRect.x2 - sysRect.x1) || sysCircle.y > Math.Abs(sysRect.y2 - sysRect.y1))
				throw new ArgumentException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.RoundedRectangleRadius"));

			// The native object holds the system-unit bounds and the oval diameters; the requested
			// unit and distance type are not stored.
			mGeoObject geoObject = mGeoObject.Create(eObjectType.ROUND_RECT, sysRect, sysCircle.x, sysCircle.y);

			SetInternal(geoObject);
		}

		/// <summary>
		/// Create a copy of the specified <paramref name="roundedRectangle"/> in the specified
		/// <paramref name="coordSys"/>.
		/// </summary>
		/// <param name="coordSys">The coordinate system of the new RoundedRectangle.</param>
		/// <param name="roundedRectangle">The RoundedRectangle to copy.</param>
		public RoundedRectangle(CoordSys coordSys, RoundedRectangle roundedRectangle)
			:base(coordSys, false)
		{
			if (!roundedRectangle.IsValid)
			{
				throw new ArgumentException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor",TypeName) + Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry",roundedRectangle.TypeName));
			}
			
			mCoordSys sourceCS = roundedRectangle.CoordSys.GetInternal();
			mCoordSys destCS = coordSys.GetInternal();
			// The source's native object is copied before any reprojection, so Sys1ToSys2 never
			// changes the original geometry.
			mGeoObject Geo = new mGeoObject(roundedRectangle.GetInternal());

			// Reprojection runs only when the two native systems differ; otherwise the copy keeps
			// the same system coordinates.
			if(sourceCS != destCS)
				Geo.Sys1ToSys2(sourceCS, destCS);

			LRect rect = Geo.MBR();

			// Reprojection can collapse the bounds to a single point, for example when a very
			// small shape is moved into a coarser system, so the copy is checked again for
			// degeneracy.
			if((rect.x1 == rect.x2) && (rect.y1 == rect.y2))
				throw new ArgumentException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.DegenDRect"));

			// The reprojected object must still be a rounded rectangle; if it is not, the copy
			// fails instead of storing another shape type.
			if(Geo.IsRoundRect())
				SetInternal(Geo);
			else
				throw new ArgumentException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor",TypeName) + Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeoObject"));
		}


		#endregion

		#region Public API

		/// <summary>
		/// Create a MultiPolygon object based on this RoundedRectangle.
		/// </summary>
		/// <returns>A newly created MultiPolygon object. It is a disconnected copy of this RoundedRectangle.</returns>
		public MultiPolygon CreateMultiPolygon()
		{
			CheckValid();
			// The rounded corners are turned into polygon nodes. The value 100 is passed through
			// to the native conversion as given.
			mGeoObject multiPolygon = mGeoObject.CreateNodeObject(GetInternal(), true, 100);
			return new MultiPolygon(CoordSys, multiPolygon, false);
		}

		/// <summary>
		/// Gets the data (bounds) in the RoundedRectangle.
		/// </summary>
		public DRect Data
		{
			get
			{
				CheckValid();
				return Bounds;
			}
		}

		internal void SetRect(DRect rect)
		{
			CheckValid();

			LRect sysRect = new LRect(0, 0, 0, 0);

			mCoordSys wrappedSys = CoordSys.GetInternal();

			// New bounds go through the same system-unit conversion and degeneracy rule as
			// construction.
			wrappedSys.UserToSysRect(ref rect, ref sysRect);
			
			if ((sysRect.x1 == sysRect.x2) && (sysRect.y1 == sysRect.y2))
				throw new ArgumentException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.DegenDRect"));

			// Only the bounds change. The oval size stays the same in system units, and it is not
			// checked again against the new, possibly smaller, rectangle.
			GetInternal().Rect(ref sysRect);

			// This must be a geometry edit event, since Data is a settable property. All we do here
			// in terms of notifications is raise the event

			GeoObjectEditEventArgs e = new GeoObjectEditEventArgs(eEditReason.NodesEdited, 0, 0);
			// Listeners are notified after the native object has been updated, so handlers already
			// see the new bounds.
			this.EditsMade(this, e);
		}

		/// <summary>
		/// Gets the anchor point of the RoundedRectangle.
		/// The anchor point is the lower left-hand corner of the rectangle.
		/// </summary>
		public DPoint Anchor
		{
			get
			{
				CheckValid();
				DRect rect = Bounds;
				// The anchor is taken from the x1 and y1 corner of the bounds, which the
				// documentation describes as the lower left corner.
				return new DPoint(rect.x1, rect.y1);
			}
		}

		/// <summary>
		/// Gets the width of the RoundedRectangle along its x axis.
		/// </summary>
		/// <param name="unit">The unit of measure in which to interpret the distance.</param>
		/// <param name="type">How to calculate the distance.</param>
		/// <returns></returns>
		public double Width(DistanceUnit unit, DistanceType type)
		{ 
			CheckValid();
			if (!Enum.IsDefined(typeof(DistanceType), type))
				throw new ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));

			if ((CoordSys.Type == CoordSysType.LongLat) && (type == DistanceType.Cartesian))
				throw new InvalidOperationException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));

			if ((CoordSys.Type == CoordSysType.NonEarth) && (type == DistanceType.Spherical))
				throw new InvalidOperationException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));

			if (!Enum.IsDefined(typeof(DistanceUnit), unit))
				throw new ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));

			DPoint[] corners = Bounds.Corners();
			// Width is the distance between corners 0 and 3 of the bounds, using the given
			// distance type. In a LongLat system this spherical distance depends on the latitude
			// of that edge.
			return CoordSys.Distance(type, unit, corners[0], corners[3]);
		}

		/// <summary>
		/// Gets the height of the RoundedRectangle along its y axis.
		/// </summary>
		/// <param name="unit">The unit of measure in which to interpret the distance.</param>
		/// <param name="type">How to calculate the distance.</param>
		/// <returns></returns>
		public double Height(DistanceUnit unit, DistanceType type)
		{
			CheckValid();
			if (!Enum.IsDefined(typeof(DistanceType), type))
				throw new ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));

			if ((CoordSys.Type == CoordSysType.LongLat) && (type == DistanceType.Cartesian))
				throw new InvalidOperationException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));

			if ((CoordSys.Type == CoordSysType.NonEarth) && (type == DistanceType.Spherical))
				throw new InvalidOperationException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));

			if (!Enum.IsDefined(typeof(DistanceUnit), unit))
				throw new ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));

			DPoint[] corners = Bounds.Corners();
			// Height is the distance between corners 0 and 1, the other edge that starts at the
			// same corner as the width.
			return CoordSys.Distance(type, unit, corners[0], corners[1]);
		}

		/// <summary>
		/// Gets the corner radius that governs the curvature of the rounded corners of the RoundedRectangle.
		/// </summary>
		/// <param name="unit">The unit of measure in which to interpret the radius.</param>
		/// <param name="type">How to calculate the radius.</param>
		/// <returns></returns>
		public double CornerRadius(DistanceUnit unit, DistanceType type)
		{
			CheckValid();
			if (!Enum.IsDefined(typeof(DistanceType), type))
				throw new ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));

			if ((CoordSys.Type == CoordSysType.LongLat) && (type == DistanceType.Cartesian))
				throw new InvalidOperationException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));

			if ((CoordSys.Type == CoordSysType.NonEarth) && (type == DistanceType.Spherical))
				throw new InvalidOperationException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));

			if (!Enum.IsDefined(typeof(DistanceUnit), unit))
				throw new ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));

			mGeoObject wrapped = GetInternal();
			LPoint sys = new LPoint(0, 0);
			sys.x = wrapped.OvalWidth();
			sys.y = wrapped.OvalHeight();
			// This reverses the storage step: the oval size is converted from system units back to
			// user units and halved. For example, a stored diameter of 1.0 by 0.8 becomes a
			// half-extent of 0.5 by 0.4.
			DPoint circleD = CoordSys.GetInternal().SysToUser(sys);
			circleD.x = circleD.x / 2;
			circleD.y = circleD.y / 2;

			// The corner radius assumes that this is a cartesian coordinate system and there
			// is domination by neither the X nor the Y axes. We have to find the radius as a 
			// function of either the x and y axis arbitrarily, so use X.

			DPoint center = Bounds.Center();
			// Only the x half-extent is measured, starting at the center. The y half-extent is
			// ignored, so a corner stored with unequal axes reports the radius along x.
			DPoint byX = new DPoint(center.x + circleD.x, center.y);

			// The distance depends on the type and on the center point, so the reported radius may
			// differ slightly from the value passed at construction when the rectangle is far from
			// its center or uses spherical distance.
			return CoordSys.Distance(type, unit,  center, byX);
		}

		internal void SetCornerRadius(double cornerRadius, DistanceUnit unit, DistanceType type)
		{
			CheckValid();
			if (!Enum.IsDefined(typeof(DistanceType), type))
				throw new ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));

			if ((CoordSys.Type == CoordSysType.LongLat) && (type == DistanceType.Cartesian))
				throw new InvalidOperationException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));

			if ((CoordSys.Type == CoordSysType.NonEarth) && (type == DistanceType.Spherical))
				throw new InvalidOperationException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));

			if (!Enum.IsDefined(typeof(DistanceUnit), unit))
				throw new ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));

			DPoint center = Bounds.Center();

			DPoint circle = new DPoint(0, 0);

			mCoordSys wrappedSys = CoordSys.GetInternal();

			// The new radius is converted and checked the same way as at construction.
			wrappedSys.DistToXYFromPnt(ref center, cornerRadius, ref circle.x, ref circle.y, unit, type);
			// We need a diameter:
			circle.x = circle.x * 2;
			circle.y = circle.y * 2;
			LPoint sysCircle = wrappedSys.UserToSys(circle);

			mGeoObject wrapped = GetInternal();
			LRect sysRect = wrapped.MBR();
			if (cornerRadius < 0 || sysCircle.x > Math.Abs(sysRect.x2 - sysRect.x1) || sysCircle.y > Math.Abs(sysRect.y2 - sysRect.y1))
				throw new ArgumentException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.RoundedRectangleRadius"));
			// Both oval axes are written straight to the native object; no edit event is raised
			// here, unlike SetRect.
			wrapped.OvalWidth(sysCircle.x);
			wrapped.OvalHeight(sysCircle.y);
		}

		/// <summary>
		/// Create a copy of this RoundedRectangle.
		/// </summary>
		/// <returns>The newly created copy of the RoundedRectangle.</returns>
		public RoundedRectangle CopyRoundedRectangle()
		{
			CheckValid();
			// The copy goes through the reprojecting constructor, so it gets its own native object
			// even when the system is unchanged.
			return new RoundedRectangle(CoordSys, this);
		}

		/// <summary>
		/// Create a copy of this RoundedRectangle in the specified CoordSys.
		/// </summary>
		/// <param name="coordSys">The coordinate system to transform to.</param>
		/// <returns>A newly created copy of the RoundedRectangle in the specified coordinate system.</returns>
		public RoundedRectangle CopyRoundedRectangle(CoordSys coordSys)
		{
			CheckValid();
			return new RoundedRectangle(coordSys, this);
		}

		#endregion

		#region IEditableGeometry

		/// <summary>
		/// Gets a geometry editor for the RoundedRectangle, providing a capability to alter it or its parts.
		/// </summary>
		/// <returns>A IGeometryEdit.</returns>
		public override IGeometryEdit GetGeometryEditor()
		{
			CheckValid();
			return GetRoundedRectangleEditor();
		}

		/// <summary>
		/// Gets a RoundedRectangle editor for the RoundedRectangle, providing a capability to alter it or its parts.
		/// </summary>
		/// <returns>A IRoundedRectangleEdit.</returns>
		public IRoundedRectangleEdit GetRoundedRectangleEditor()
		{
			CheckValid();

			// An editor is handed out only for editable geometries; otherwise
			// InvalidOperationException is thrown.
			if (IsEditable)
			{
				// Asking for an editor turns edit mode on, so callers must later call
				// EditingComplete.
				if (!IsEditing)
					SetEditMode = true;

				// One editor instance is created lazily and reused for the lifetime of this
				// geometry.
				if (m_RoundedRectangleEdit == null)
					m_RoundedRectangleEdit = new RoundedRectangleEditImpl(this);

				return m_RoundedRectangleEdit;
			}

			throw new InvalidOperationException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.NotEditable", TypeName));
		}

		/// <summary>
		/// Stop editing this RoundedRectangle. This method must be called directly when you are owner
		/// of the geometry.
		/// </summary>
		public override void EditingComplete()
		{
			CheckValid();

			// This does nothing when the geometry is not in edit mode, so calling it twice is
			// harmless.
			if (IsEditing)
				SetEditMode = false;
		}

		#endregion

		#region RoundedRectangle Properties

		/// <summary>
		/// Returns the object type of this geometry.
		/// </summary>
		public override GeometryType Type
		{
			get { return GeometryType.RoundedRectangle; }
		}

		/// <summary>
		/// The type name of the RoundedRectangle as a string: RoundedRectangle.
		/// </summary>
		public override string TypeName
		{
			get { return "RoundedRectangle"; }
		}

		/// <summary>
		/// Returns dimension of this geometry - always 2 - indicates closed region.
		/// </summary>
		public override int GeometryDimension
		{
			get { CheckValid(); return 2; }
		}

		/// <summary>
		/// Calculates the area of the RoundedRectangle, acknowledging the curvature of the rounded corners.
		/// </summary>
		/// <param name="unit"></param>
		/// <returns>The area of the RoundedRectangle. The value is given in the square of the specified <paramref name="unit"/>.</returns>
		public double Area(AreaUnit unit)
		{
			CheckValid();
			if (!Enum.IsDefined(typeof(AreaUnit), unit))
				throw new ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidAreaUnit"));

			mCoordSys cs = CoordSys.GetInternal();

			// Area without a distance type is left entirely to the native object's default
			// calculation for this system.
			return GetInternal().Area(cs, unit);
		}

		/// <summary>
		/// Calculates the area of the RoundedRectangle, acknowledging the curvature of the rounded corners,
		/// using the specified distance calculation.
		/// </summary>
		/// <param name="unit"></param>
		/// <param name="type"></param>
		/// <returns>The area of the RoundedRectangle. The value is given in the square of the specified <paramref name="unit"/>.</returns>
		public double Area(AreaUnit unit, DistanceType type)
		{
			CheckValid();
			if (!Enum.IsDefined(typeof(DistanceType), type))
				throw new ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));

			if ((CoordSys.Type == CoordSysType.LongLat) && (type == DistanceType.Cartesian))
				throw new InvalidOperationException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));

			if ((CoordSys.Type == CoordSysType.NonEarth) && (type == DistanceType.Spherical))
				throw new InvalidOperationException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));

			if (!Enum.IsDefined(typeof(AreaUnit), unit))
				throw new ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidAreaUnit"));

			mCoordSys cs = CoordSys.GetInternal();
			return GetInternal().Area(cs, unit, type);
		}

		/// <summary>
		/// Calculates the perimeter of the RoundedRectangle, acknowledging the curvature of the rounded corners.
		/// </summary>
		/// <param name="unit"></param>
		/// <returns>The perimeter of the RoundedRectangle. The value is given in the units specified by <paramref name="unit"/>.</returns>
		public double Perimeter(DistanceUnit unit)
		{
			CheckValid();
			if (!Enum.IsDefined(typeof(DistanceUnit), unit))
				throw new ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));

			mCoordSys cs = CoordSys.GetInternal();

			// Perimeter without a distance type likewise uses the native object's default
			// calculation for this system.
			return GetInternal().Perimeter(cs, unit);
		}

		/// <summary>
		/// Calculates the perimeter of the RoundedRectangle, acknowledging the curvature of the rounded corners,
		/// using the specified distance calculation.
		/// </summary>
		/// <param name="unit"></param>
		/// <param name="type"></param>
		/// <returns>The perimeter of the RoundedRectangle. The value is given in the units specified by <paramref name="unit"/>.</returns>
		public double Perimeter(DistanceUnit unit, DistanceType type)
		{
			CheckValid();
			if (!Enum.IsDefined(typeof(DistanceType), type))
				throw new ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));

			if ((CoordSys.Type == CoordSysType.LongLat) && (type == DistanceType.Cartesian))
				throw new InvalidOperationException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));

			if ((CoordSys.Type == CoordSysType.NonEarth) && (type == DistanceType.Spherical))
				throw new InvalidOperationException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));

			if (!Enum.IsDefined(typeof(DistanceUnit), unit))
				throw new ArgumentOutOfRangeException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));

			mCoordSys cs = CoordSys.GetInternal();
			return GetInternal().Perimeter(cs, unit, type);
		}

		#endregion

		#region Internal Overrides

		/// <summary>
		/// Internal API
		/// </summary>
		/// <param name="geoObject"></param>
		internal override void ReplaceTransient(mGeoObject geoObject)
		{
			if (!IsTransient)
				throw new InvalidOperationException();

			// We need to replace with the same Type.

			if (!geoObject.IsRoundRect())
				throw new ArgumentException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.ReplaceTransient",TypeName) + Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeoObject"));

			// The old native state is invalidated before ReValidate attaches the replacement, so
			// the geometry is never left holding both.
			if (IsValid)
				SetInvalid();

			ReValidate(geoObject);
			// Replacing a transient object also ends the edit session that the transient
			// constructor started.
			SetEditMode = false;
		}

		#endregion

	}
	#endregion RoundedRectangle

	#region RoundedRectangleEditImpl

	/// <summary>
	/// RoundedRectangleEditImpl is used to edit the RoundedRectangle.
	/// </summary>
	internal class RoundedRectangleEditImpl: IRoundedRectangleEdit, IGeometryEdit
	{
		private RoundedRectangle m_RoundedRectangle;

		internal RoundedRectangleEditImpl(RoundedRectangle rectangle)
		{
			m_RoundedRectangle = rectangle;
		}

		private void ThrowIfNotEditing()
		{
			// Every editor member except Rotate and the two geometry getters requires an active
			// edit session, so an editor kept after EditingComplete starts throwing.
			if (!m_RoundedRectangle.IsEditing)
				throw new InvalidOperationException (Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.OnlyWhileEditing"));
		}

		#region IEditableGeometry

		/// <summary>
		/// Returns the RoundedRectangle that we are editing.
		/// </summary>
		public RoundedRectangle RoundedRectangle
		{
			// This getter does not check edit mode, so the owning geometry can be read at any
			// time.
			get {return m_RoundedRectangle;}
		}

		/// <summary>
		/// Returns the Geometry that we are editing.
		/// </summary>
		public Geometry Geometry
		{
			// This getter also skips the edit check, for the same reason as RoundedRectangle.
			get { return m_RoundedRectangle; }
		}

		/// <summary>
		/// Gets the coordinate system of this geometry.
		/// </summary>
		public CoordSys CoordSys
		{
			get { ThrowIfNotEditing(); return m_RoundedRectangle.CoordSys; }
		}

		/// <summary>
		/// Returns the data bounding rectangle of this RoundedRectangle. This value is based on
		/// whatever is set via Data.
		/// </summary>
		public DRect Bounds
		{
			get { ThrowIfNotEditing(); return m_RoundedRectangle.Bounds; }
		}

		/// <summary>
		/// Returns the object type of this geometry.
		/// </summary>
		public GeometryType Type
		{
			get { ThrowIfNotEditing(); return m_RoundedRectangle.Type; }
		}
		/// <summary>
		/// Translates (moves by an offset) this RoundedRectangle in both axes.
		/// </summary>
		/// <param name="deltaX">The RoundedRectangle offset in the x axis.</param>
		/// <param name="deltaY">The RoundedRectangle offset in the y axis.</param>
		/// <param name="unit">The unit in which the offset is given.</param>
		/// <param name="type">How to calculate the offset.</param>
		public void OffsetByXY(double deltaX, double deltaY, DistanceUnit unit, DistanceType type)
		{
			ThrowIfNotEditing(); 
			// The move is delegated to the geometry's own offset logic, which uses the given unit
			// and distance type.
			m_RoundedRectangle.OffsetByXY(deltaX, deltaY, unit, type); 
		}
		/// <summary>
		/// Translates (moves by an offset) this RoundedRectangle in both axes.
		/// </summary>
		/// <param name="angle">The bearing angle in degrees.</param>
		/// <param name="distance">The RoundedRectangle offset along the bearing.</param>
		/// <param name="unit">The unit in which the offset is given.</param>
		/// <param name="type">How to calculate the offset.</param>
		public void OffsetByAngle(double angle, double distance, DistanceUnit unit, DistanceType type)
		{
			ThrowIfNotEditing(); 
			m_RoundedRectangle.OffsetByAngle(angle, distance, unit, type); 
		}

		/// <summary>
		/// Not supported by Rounded Rectangle. If you want to rotate a RoundedRectangle, you must first convert it to
		/// an MultiPolygon.
		/// </summary>
		/// <param name="anchorPoint"></param>
		/// <param name="angle"></param>
		public void Rotate(DPoint anchorPoint, double angle)
		{
			// Rotation is always refused, because the native rounded rectangle only stores
			// axis-aligned bounds; CreateMultiPolygon gives a shape that can be rotated.
			throw (new NotSupportedException(Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.RotationNotSupported",m_RoundedRectangle.TypeName) + 
				Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.ConvertToRotate","CreateMultiPolygon")));
		}
		#endregion

		#region IRoundedRectangleEdit Members

		/// <summary>
		/// Gets or sets the data in the RoundedRectangle.
		/// </summary>
		public DRect Data
		{
			get { ThrowIfNotEditing(); return m_RoundedRectangle.Bounds; }
			// Setting Data goes through SetRect, which rejects degenerate bounds and raises the
			// edit event.
			set { ThrowIfNotEditing(); m_RoundedRectangle.SetRect(value); }
		}
		/// <summary>
		/// Gets the corner radius that governs the curvature of the rounded corners of the RoundedRectangle.
		/// </summary>
		/// <param name="unit">The unit of measure in which to interpret the radius.</param>
		/// <param name="type">How to calculate the radius.</param>
		/// <returns></returns>
		public double CornerRadius(DistanceUnit unit, DistanceType type)
		{
			ThrowIfNotEditing(); 
			return m_RoundedRectangle.CornerRadius(unit, type);
		}
		/// <summary>
		/// Sets the corner radius that governs the curvature of the rounded corners of the RoundedRectangle.
		/// </summary>
		/// <param name="radius">The new corner radius value.</param>
		/// <param name="unit">The unit of measure in which to interpret the radius.</param>
		/// <param name="type">How to calculate the radius.</param>
		public void CornerRadius(double radius, DistanceUnit unit, DistanceType type)
		{
			ThrowIfNotEditing(); 
			// Setting the radius goes through SetCornerRadius, which does not raise an edit event.
			m_RoundedRectangle.SetCornerRadius(radius, unit, type);
		}
		#endregion
	}

	#endregion RoundedRectangleEditImpl
}
