using System;
using TeltaTro.GeoObjectWrapper;
using TeltaTro.CoordSysWrapper;
using TeltaTro.Engine;

namespace TeltaTro.Geometry
{
	/// <summary>
	/// An object that represents a TeltaTro MapBasic Rectangle.
	/// Rectangle is a Method Collection Object (MCO).
	/// </summary>
	public sealed class Rectangle : FeatureGeometry, IGenericSurface
	{
		private RectangleEditImpl m_RectangleEdit;

		internal Rectangle(CoordSys coordSys, mGeoObject geoObject, bool bTransient) : base(coordSys, bTransient)
		{
            // Only a rect-type geo object is accepted, so every Rectangle wraps a rect, whichever
            // constructor built it.
            if (geoObject.IsRect())
                SetInternal(geoObject);
            else
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) +
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeoObject"));
		}




		/// <summary>
		/// Construct a Rectangle object from a DRect.
		/// </summary>
		/// <param name="coordSys">The CoordSys for this rectangle stored as a Bounding Rectangle.</param>
		/// <param name="rectangle">A user space rectangle that represents the rectangle's MBR.</param>
		public Rectangle(CoordSys coordSys, DRect rectangle) : base(coordSys, false)
		{
			// Filled in by UserToSysRect; the zero start value is never read as bounds.
			LRect sysDRect = new LRect(0, 0, 0, 0);

            // Convert to internal representation.
            coordSys.GetInternal().UserToSysRect(ref rectangle, ref sysDRect);

            // Check for degenerate rectangle.
            if (sysDRect.x1 == sysDRect.x2 && sysDRect.y1 == sysDRect.y2)
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.DegenDRect"));

            // Create the rectangle
            mGeoObject geoObject = mGeoObject.Create(eObjectType.Rect, sysDRect, 0, 0);

            // The degenerate check runs before this, so a rect whose two corners map to the same
            // system point is never stored.
            SetInternal(geoObject);
		}

		internal Rectangle(CoordSys coordSys, LRect rectangle) : base(coordSys, false)
		{
			// No degenerate check here, unlike the public constructors; the caller supplies
			// system-space bounds as they are.
			mGeoObject geoObject = mGeoObject.Create(eObjectType.Rect, rectangle, 0, 0);
			SetInternal(geoObject);
		}




		/// <summary>
		/// Construct a Rectangle object from DPoint.
		/// </summary>
		/// <param name="coordSys">The CoordSys for this rectangle stored as a Bounding Rectangle.</param>
		/// <param name="anchor">A user space point that represents the rectangle's lower left corner.</param>
		/// <param name="width">The width of the rectangle.</param>
		/// <param name="height">The height of the rectangle.</param>
        /// <param name="unit">Single unit to use for both width and height</param>
        /// <param name="type">Whether distance is to be measured using Spherical or Cartesian distance.</param>

		public Rectangle(CoordSys coordSys, DPoint anchor, double width, double height, DistanceUnit unit, DistanceType type) : base(coordSys, false)
		{
            // The checks run in order: distance type, then type against the CoordSys kind, then
            // unit, so an invalid type is reported before an invalid unit.
            if (!Enum.IsDefined(typeof(DistanceType), type))
                throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));

            // Cartesian distance is refused in a LongLat CoordSys and spherical distance in a
            // NonEarth one; this constructor throws ArgumentException, while the measuring methods
            // throw InvalidOperationException for the same mismatch.
            if (coordSys.Type == CoordSysType.LongLat && type == DistanceType.Cartesian)
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));

            if (coordSys.Type == CoordSysType.NonEarth && type == DistanceType.Spherical)
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));

            if (!Enum.IsDefined(typeof(DistanceUnit), unit))
                throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));

            mCoordSys geocoordSys = CoordSys.GetInternal();
            DPoint deltaDPoint = new DPoint(0.0, 0.0);
            // Each call yields both X and Y offsets; the unwanted one goes into this scratch value
            // and is overwritten by the next call.
            double dummy = 0.0;

            // Compute the offset in x and y.
            geocoordSys.DistToXYFromPnt(ref anchor, width, ref deltaDPoint.x, ref dummy, unit, type);
            // Height gives only the Y offset. With anchor (10, 20), width giving dx 5 and height
            // giving dy 3, the far corner is (15, 23).
            geocoordSys.DistToXYFromPnt(ref anchor, height, ref dummy, ref deltaDPoint.y, unit, type);

            // Add the delta to our anchor point.
            DPoint drectPt = new DPoint(anchor.x + deltaDPoint.x, anchor.y + deltaDPoint.y);

            // Convert into DRect in user space.
            DRect drectBounds = new DRect(anchor, drectPt);

            // The degenerate test only fails when both x and y collapse, so a zero width with a
            // nonzero height still makes a rect.
            LRect sysDRect = new LRect(0, 0, 0, 0);

            // Convert to internal representation.
            coordSys.GetInternal().UserToSysRect(ref drectBounds, ref sysDRect);

            // Check for degenerate rectangle.
            if (sysDRect.x1 == sysDRect.x2 && sysDRect.y1 == sysDRect.y2)
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.DegenDRect"));

            // Create the rectangle
            mGeoObject geoObject = mGeoObject.Create(eObjectType.Rect, sysDRect, 0, 0);
            SetInternal(geoObject);
		}




		/// <summary>
		/// Copy Constructor that takes another Rectangle.
		/// It will convert to the new CoordSys, if they differ.
		/// </summary>
		/// <param name="coordSys">The destination CoordSys to convert to.</param>
		/// <param name="rectangle">A valid existing rectangle.</param>
        public Rectangle(CoordSys coordSys, Rectangle rectangle) : base(coordSys, false)
        {
            // The source must be valid before its internal object is read and cloned.
            if (!rectangle.IsValid)
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) +
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", rectangle.TypeName));

            mCoordSys fromCoordSys = rectangle.CoordSys.GetInternal();
            mCoordSys toCoordSys = coordSys.GetInternal();
            // The clone is converted and stored, so the source rectangle is left unchanged.
            mGeoObject clonedRect = new mGeoObject(rectangle.GetInternal());

            // We may need to convert before adding.
            if (fromCoordSys != toCoordSys)
                clonedRect.Sys1ToSys2(fromCoordSys, toCoordSys);

            // Check for degenerate rectangle.
            LRect srcMBR = clonedRect.MBR();
            // Conversion can collapse the bounds, so the degenerate check is done after Sys1ToSys2
            // and not before.
            if (srcMBR.x1 == srcMBR.x2 && srcMBR.y1 == srcMBR.y2)
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.DegenDRect"));

            // Conversion can also give a non-rect object; that is refused instead of being stored
            // in a Rectangle.
            if (clonedRect.IsRect())
                SetInternal(clonedRect);
            else
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) +
                    Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeoObject"));
        }

		/// <summary>
		/// Create a MultiPolygon from the Rectangle.
		/// The CoordSys of the MultiPolygon will be the same as the parent geometry.
		/// This method is equivalent to the MapBasic Rectangle Object.
		/// </summary>
		public MultiPolygon CreateMultiPolygon()
		{
			CheckValid();
			// The rect is converted to a node object so it can be used where a rect cannot, for
			// example when rotating.
			mGeoObject geoObject = mGeoObject.CreateNodeObject(this.GetInternal(), true, 100);
			return new MultiPolygon(this.CoordSys, geoObject, false);
		}




        /// <summary>
        /// Get a Rectangle's Data property.
        /// </summary>
        public DRect Data
		{
			get
			{
				CheckValid();
				return Bounds;
			}
		}

        /// <summary>
        /// Replaces the bounds in place and is reached through the editor's Data setter, so the
        /// edit-mode check is done by the caller.
        /// </summary>
        internal void SetRect(DRect rect)
        {
            CheckValid();

            // Convert point in users space to internal representation.
            LRect sysDRect = new LRect(0, 0, 0, 0);
            CoordSys.GetInternal().UserToSysRect(ref rect, ref sysDRect);

            // Check for degenerate rectangle.
            if (sysDRect.x1 == sysDRect.x2 && sysDRect.y1 == sysDRect.y2)
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.DegenDRect"));

            mGeoObject mRect = GetInternal();
            // The stored object is changed directly, so listeners are told through EditsMade
            // afterwards and not before.
            mRect.Rect(ref sysDRect);

            GeoObjectEditEventArgs args = new GeoObjectEditEventArgs(eEditReason.NodesEdited, 0, 0);
            EditsMade(this, args);
        }




        /// <summary>
        /// Get the corner point of the rectangle with the lowest values of X and Y.
        /// This method is equivalent to the MapBasic Rectangle Object AnchorX and AnchorY functions.
        /// </summary>
        public DPoint Anchor
		{
			get
			{
				CheckValid();
				// Find the MBR and return the appropriate quantities
				DRect drectBounds = Bounds;
				// Bounds x1, y1 is taken as the lowest X and Y corner, as the summary states.
				return new DPoint(drectBounds.x1, drectBounds.y1);
			}
		}




        /// <summary>
        /// Get the width (X axis) of the rectangle.
        /// This method is equivalent to the MapBasic Rectangle Object Width function.
        /// </summary>
        /// <param name="unit">Whether to determine the width in meters, kilometers, miles, feet, etc</param>
        /// <param name="type">Whether distance is to be measured using Spherical or Cartesian distance.</param>
        public double Width(DistanceUnit unit, DistanceType type)
        {
            CheckValid();

            if (!Enum.IsDefined(typeof(DistanceType), type))
                throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));

            if (CoordSys.Type == CoordSysType.LongLat && type == DistanceType.Cartesian)
                throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));

            if (CoordSys.Type == CoordSysType.NonEarth && type == DistanceType.Spherical)
                throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));

            if (!Enum.IsDefined(typeof(DistanceUnit), unit))
                throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));


            DRect geometryBounds = Bounds;
            // Width uses corners 0 and 3 and Height uses corners 0 and 1, so the result depends on
            // the corner order of DRect.Corners.
            DPoint[] corners = geometryBounds.Corners();

            // The distance follows the given type, so a spherical width in a LongLat system is a
            // surface distance and not a difference of X values.
            return (CoordSys.Distance(type, unit, corners[0], corners[3]));
        }




        /// <summary>
        /// Get the height (Y axis) of the rectangle.
        /// This method is equivalent to the MapBasic Rectangle Object Height function.
        /// </summary>
        /// <param name="unit">Whether to determine the height in meters, kilometers, miles, feet, etc</param>
        /// <param name="type">Whether distance is to be measured using Spherical or Cartesian distance.</param>
        public double Height(DistanceUnit unit, DistanceType type)
        {
            CheckValid();

            if (!Enum.IsDefined(typeof(DistanceType), type))
                throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));

            if (CoordSys.Type == CoordSysType.LongLat && type == DistanceType.Cartesian)
                throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));

            if (CoordSys.Type == CoordSysType.NonEarth && type == DistanceType.Spherical)
                throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));

            if (!Enum.IsDefined(typeof(DistanceUnit), unit))
                throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));

            DRect geometryBounds = Bounds;
            DPoint[] corners = geometryBounds.Corners();

            // Corner indices 0 and 1 are taken to share an X value, so this is the vertical side.
            return (CoordSys.Distance(type, unit, corners[0], corners[1]));
        }

        /// <summary>
        /// Create a copy of the Rectangle with the same CoordSys as the existing rectangle.
        /// This method is equivalent to the MapBasic Rectangle Object RectangleObj function.
        /// </summary>
        public Rectangle CopyRectangle()
		{
			CheckValid();
			// Goes through the copy constructor, so the same validity and degenerate checks apply,
			// even though the CoordSys is the same.
			return new Rectangle(this.CoordSys, this);
		}




        /// <summary>
        /// Create a copy of the Rectangle in the new CoordSys.
        /// This method is equivalent to the MapBasic Rectangle Object RectangleObj function.
        /// </summary>
        public Rectangle CopyRectangle(CoordSys coordSys)
		{
			CheckValid();
			return new Rectangle(coordSys, this);
		}




        /// <summary>
        /// Returns a rectangle type geometry editor.
        /// </summary>
        /// <returns>Returns <see cref="IRectangleEdit"/>.</returns>
		public override IGeometryEdit GetGeometryEditor()
		{
			CheckValid();
			return GetRectangleEditor();
		}




        /// <summary>
        /// Returns a rectangle strong typed edit interface.
        /// You can only call this method when IsEditable is true.
        /// </summary>
        /// <returns>A valid <see cref="IRectangleEdit"/>.</returns>
		public IRectangleEdit GetRectangleEditor()
		{
			CheckValid();

			// Editing turns on edit mode and reuses one editor per rectangle, so every caller gets
			// the same RectangleEditImpl.
			if (IsEditable)
			{
                if (!IsEditing)
					SetEditMode = true;
				if (m_RectangleEdit == null)
					m_RectangleEdit = new RectangleEditImpl(this);
				return m_RectangleEdit;
			}

			// Reached only when IsEditable is false.
			throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotEditable", TypeName)); 

		}




        /// <summary>
        /// Marks the geometry editing session complete.
        /// </summary>
		public override void EditingComplete()
		{
			CheckValid();
			// The editor stays cached; a later GetRectangleEditor call turns edit mode back on and
			// returns it again.
			if (IsEditing)
				SetEditMode = false;
		}




        /// <summary>
        /// Override to <see cref="Geometry.Type"/>.
        /// </summary>
        public override GeometryType Type
		{
			get{ return GeometryType.Rectangle;}
		}





        /// <summary>
        /// Override to <see cref="Geometry.TypeName"/>.
        /// </summary>
        public override string TypeName
		{
			get{ return "Rectangle";}
		}




        
        /// <summary>
        /// <see cref="IGenericSurface.GeometryDimension"/>.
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
        /// Returns the area of the rectangle in the area units provided.
        /// This method is equivalent to the MapBasic Rectangle Object Area function.
        /// </summary>
        /// <param name="unit">A valid <see cref="TeltaTro.CoordSys.AreaUnit"/>.</param>
        /// <seealso cref="Area(AreaUnit, DistanceType)"/>
		public double Area(AreaUnit unit)
		{
			CheckValid();
			// Checked as an int because Enum.IsDefined rejects values cast to the enum that have
			// no named member.
			if (!Enum.IsDefined(typeof(AreaUnit), (int)unit))
				throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidAreaUnit"));
			mCoordSys mapCoordSys = this.CoordSys.GetInternal();
			return GetInternal().Area(mapCoordSys, unit);
		}




        /// <summary>
        /// Returns the area in the area units provided and distance type.
        /// </summary>
        /// <param name="unit"><see cref="Area(AreaUnit)"/>.</param>
        /// <param name="type">A valid <see cref="TeltaTro.CoordSys.DistanceType"/>.</param>
        /// <exception cref="ArgumentOutOfRangeException">To <see cref="Area(AreaUnit)"/>, <see cref="InvalidOperationException"/> To <see cref="Area(AreaUnit)"/>.</exception>
        public double Area(AreaUnit unit, DistanceType type)
		{
			CheckValid();
			if (!Enum.IsDefined(typeof(DistanceType), (int)type))
				throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));

			// Here the CoordSys mismatch is a state problem of this geometry, so it throws
			// InvalidOperationException and not ArgumentException.
			if ((this.CoordSys.Type == CoordSysType.LongLat) && (type == DistanceType.Cartesian))
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));

			if ((this.CoordSys.Type == CoordSysType.NonEarth) && (type == DistanceType.Spherical))
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));
			
			if (!Enum.IsDefined(typeof(AreaUnit), (int)unit))
				throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidAreaUnit"));

			mCoordSys mapCoordSys = this.CoordSys.GetInternal();
			return  GetInternal().Area(mapCoordSys, unit, type);
		}




        /// <summary>
        /// Returns the length of the rectangle perimeter in the distance units provided.
        /// </summary>
        /// <param name="unit">A valid <see cref="TeltaTro.CoordSys.DistanceUnit"/>.</param>
		public double Perimeter(DistanceUnit unit)
		{
			CheckValid();
			if(!Enum.IsDefined(typeof(DistanceUnit), (int) unit)) 
				throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit")); 
			mCoordSys mapCoordSys = this.CoordSys.GetInternal();
			return GetInternal().Perimeter(mapCoordSys, unit);
		}




        /// <summary>
        /// Returns the perimeter of the rectangle in the units provided and distance type.
        /// </summary>
        /// <param name="unit"><seealso cref="Perimeter(DistanceUnit)"/>.</param>
        /// <param name="type">A valid <see cref="TeltaTro.CoordSys.DistanceType"/>.</param>
		public double Perimeter(DistanceUnit unit, DistanceType type)
		{
			CheckValid();
			if(!Enum.IsDefined(typeof(DistanceType), (int)type)) 
				throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));

			if((this.CoordSys.Type == CoordSysType.LongLat) && (type == DistanceType.Cartesian))
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));

			if((this.CoordSys.Type == CoordSysType.NonEarth) && (type == DistanceType.Spherical))
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));
			
			if(!Enum.IsDefined(typeof(DistanceUnit), (int) unit)) 
				throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit")); 

			mCoordSys mapCoordSys = this.CoordSys.GetInternal();
			return GetInternal().Perimeter(mapCoordSys, unit, type);
		}




        internal override void ReplaceTransient(mGeoObject geoObject)
        {
            // Only transient rectangles may have their internal object swapped.
            if (!IsTransient)
                throw new InvalidOperationException();

            if (!geoObject.IsRect())
                throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.ReplaceTransient", TypeName) + Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeoObject"));

            // The old object is invalidated before ReValidate takes the new one.
            if (IsValid)
                SetInvalid();

            ReValidate(geoObject);
            // Any edit session open on the old object ends with the replacement.
            SetEditMode = false;
        }
    }
}
