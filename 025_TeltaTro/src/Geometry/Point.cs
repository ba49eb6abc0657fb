using System;
using TeltaTro.Engine;
using TeltaTro.GeoObjectWrapper;
using TeltaTro.CoordSysWrapper;

namespace TeltaTro.Geometry
{
    /// <summary>
    /// Represents a Point in two-dimensional space defined by a pair of coordinates.
    /// </summary>
	public sealed class Point: FeatureGeometry
	{			
		/// <summary>
		/// Created on first request for an editor and then reused, so every caller edits through
		/// the same object.
		/// </summary>
		private PointEditImpl m_PointEdit;
		#region Constructors

		/// <summary>
        /// Constructs a new Point geometry, initialized to the given coordinates
		/// </summary>
		public Point (CoordSys coordSys, DPoint point)
			:base( coordSys, false )
		{
			LPoint modelPt = coordSys.GetInternal().UserToSys(point);
			SetInternal(mGeoObject.CreatePoint(modelPt));
			m_PointEdit = null;
		}
		
		/// <summary>
		/// Constructs a new Point geometry, initialized to the given coordinates
		/// </summary>
		public Point (CoordSys coordSys,double x, double y)
			:base(coordSys, false)
		{
			mCoordSys csys = coordSys.GetInternal();
			DPoint dPoint = new DPoint(x, y);
			LPoint lPoint = csys.UserToSys(dPoint);
			SetInternal(mGeoObject.CreatePoint(lPoint));
			m_PointEdit = null;
		}

		/// <summary>
		/// Construct a new point by copying an existing one
		/// </summary>
		public Point (CoordSys coordSys,Point point)
			:base(coordSys,false)
		{
			if (!point.IsValid)
				throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName)+
					Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", point.TypeName));

			mCoordSys csys1 = coordSys.GetInternal();
			mCoordSys csys2 = point.CoordSys.GetInternal();

			DPoint pt = point.Data;
			// Built in the source's system coordinates first, keeping its Z and M, and only then
			// reprojected into the target system.
			mGeoObject pc = mGeoObject.CreatePoint(csys2.UserToSys(pt), point.Z, point.M);

			//need to reproject geometry to new coordsys if required
            if (point.CoordSys != coordSys)
                pc.Sys1ToSys2(csys2, csys1);
			
			SetInternal(pc);			
			m_PointEdit = null;
		}
		
		/// <summary>
		/// Constructs a new Point geometry, initialized to the given coordinates
        /// This constructor takes and assumes the Point is already in the system coordinates.
		/// </summary>
		internal Point (CoordSys coordSys, LPoint point)
			:base(coordSys, false)
		{
			SetInternal(mGeoObject.CreatePoint(point));
			m_PointEdit = null;
		}

		internal Point(CoordSys coordSys, mGeoObject geoObject, bool bTransient)
			:base(coordSys, bTransient)
		{
			// Only a point engine object is accepted, so a wrong type fails here rather than in a
			// later getter.
			if (geoObject.IsPoint())
			{
				SetInternal(geoObject);
				m_PointEdit = null;
			}
			else
			{
				throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName)+
					Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeoObject"));

			}
		}

		/// <summary>
		/// Constructs a new Point geometry, initialized to the given coordinates
		/// </summary>
		public Point (CoordSys coordSys, DPoint point, double z, double m)
			:base( coordSys, false )
		{
			LPoint modelPt = coordSys.GetInternal().UserToSys(point);
			SetInternal(mGeoObject.CreatePoint(modelPt, z, m));
			m_PointEdit = null;
		}
		
		/// <summary>
		/// Constructs a new Point geometry, initialized to the given coordinates
		/// </summary>
		public Point (CoordSys coordSys,double x, double y, double z, double m)
			:base(coordSys,false)
		{
			mCoordSys csys = coordSys.GetInternal();
			DPoint dPoint = new DPoint(x, y);
			LPoint lPoint = csys.UserToSys(dPoint);
			SetInternal(mGeoObject.CreatePoint(lPoint,z,m));
			m_PointEdit = null;
		}

		/// <summary>
		/// Construct a new point by copying an existing one
		/// </summary>
		/// <param name="coordSys">the coordinate system to create the point in</param>
		/// <param name="srcPoint">the point to copy from, which may be in another coordinate system</param>
		public Point (CoordSys coordSys, Point srcPoint, double z, double m)
			:base(coordSys,false)
		{
			if (!srcPoint.IsValid)
				throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName)+
					Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", srcPoint.TypeName));

			mCoordSys csys1 = coordSys.GetInternal();
			mCoordSys csys2 = srcPoint.CoordSys.GetInternal();

			DPoint pt = srcPoint.Data;
			// The given Z and M replace any held by srcPoint.
			mGeoObject pc = mGeoObject.CreatePoint(csys2.UserToSys(pt), z, m);

			//need to reproject geometry to new coordsys if required
			if (srcPoint.CoordSys != coordSys)
				pc.Sys1ToSys2(csys2, csys1);
			
			SetInternal(pc);			
			m_PointEdit = null;
		}
		#endregion Constructors

		#region TeltaTro.Geometry.Geometry Overrides
		/// <summary>
		/// Returns a copy of this point.
		/// </summary>
		public TeltaTro.Geometry.Point CopyPoint()
		{	
			CheckValid();
			return new Point ( CoordSys, this );
		}
		/// <summary>
		/// Returns a copy of this point in the specified Coordinate System.
		/// </summary>
		public TeltaTro.Geometry.Point CopyPoint(CoordSys coordSys)
		{		
			CheckValid();
			return new Point ( coordSys, this );
		}

      
		/// <summary>
		/// Performs a final validation of the geometry.
		/// </summary>
		public override void EditingComplete()
		{
			CheckValid();
			if ( IsEditing )
				this.SetEditMode = false;
		}
        /// <summary>
        /// Get a geometry editor for traversing the geometry and making any changes.
        /// </summary>
        /// <returns>A geometry editor.</returns>
        public override IGeometryEdit GetGeometryEditor()
        {
            CheckValid();
            return GetPointEditor();
        }

		/// <summary>
        /// Get an point editor for making any changes to this point.
		/// </summary>
		/// <returns>An point editor.</returns>
        public IPointEdit GetPointEditor()
        {
            CheckValid();
            // Edit mode is switched on only when an editor is handed out, and EditingComplete
            // switches it off again.
            if (IsEditable)
            {
                if (m_PointEdit == null)
                    m_PointEdit = new PointEditImpl(this);

                if (!IsEditing)
                    SetEditMode = true;

                return m_PointEdit;
            }
            else
            {
                throw new System.InvalidOperationException(
                    Session.Current.Resources.GetString("TeltaTro.Geometry.NotEditable", TypeName));
            }
        }
		#endregion

        /// <summary>
        /// Type property associated with this point
        /// </summary>
		public override GeometryType Type
		{
			get { return GeometryType.Point; }
		}

		/// <summary>
		/// Type Name property associated with this point
		/// </summary>
		public override string TypeName
		{
			get
			{ return "Point";}
		}

		/// <summary>
		/// Returns the topological dimension of the Point, which is identically zero
		/// </summary>
		public override int GeometryDimension
		{
			get
			{ 
				CheckValid();
				return 0;
			}
		}

		public DPoint Data
		{
			
			get
			{ 
				CheckValid();
				mCoordSys csys = CoordSys.GetInternal();
				return csys.SysToUser(LData);
			}
		}

		internal void SetData(DPoint point)
		{
			CheckValid();
			// The notice names section 1 of 1 and node 1 of 1, because a point has one node only.
			LPoint internalPoint = CoordSys.GetInternal().UserToSys(point);
			GetInternal().Point(internalPoint);
			GeoObjectEditEventArgs e = new GeoObjectEditEventArgs(eEditReason.NodesEdited, 1, 1, 1, 1);
			// will be updated before the edit event is send
			EditsMade(this, e);		
		}
				
		internal LPoint LData
		{			
			get
			{
				CheckValid();
				return GetInternal().Point();
			}
			set
			{
				CheckValid();
				GetInternal().Point(value);
			}
		}

		/// <summary>
		/// Gets X coordinate in object's cordinate system.
		/// </summary>
		public double X
		{
			get
			{
				CheckValid();
				return Data.x;
			}
		}

		/// <summary>
		/// Gets Y coordinate in object's cordinate system.
		/// </summary>
		public double Y
		{
			get
			{
				CheckValid();
				return Data.y;
			}
		}

		/// <summary>
		/// Gets Z coordinate in object's cordinate system.
		/// </summary>
		public double Z
		{
			get
			{
				CheckValid();
				return GetInternal().Z();
			}
		}

		/// <summary>
		/// Gets M attribute in object's cordinate system.
		/// </summary>
		public double M
		{
			get
			{
				CheckValid();
				return GetInternal().M();
			}
		}

        /// <summary>
        /// Is this point 3d.
        /// </summary>
        public override bool Is3D
        {
            get
            {
                CheckValid();
                return GetInternal().HasZ();
            }
        }

        /// <summary>
        /// Does this point have a Measure value.
        /// </summary>
        public override bool IsMeasured
        {
            get
            {
                CheckValid();
                return GetInternal().HasM();
            }
        }

        /// <summary>
        /// The minimum and maximum values in the Z dimension.
        /// </summary>
        /// <returns>min==max if this point only has one z value.</returns>
        public override DRange ZRange
        {
            get
            {
                CheckValid();
                DRange test;
                test.min = Double.NaN;
                test.max = Double.NaN;
                
                // A point with no Z gives NaN for both ends; otherwise min and max are the same
                // single value.
                if(!Double.IsNaN(GetInternal().Z())) 
                {
                    test.min = GetInternal().Z();
                    test.max = GetInternal().Z();
                }
                return test;
            }
        }

        /// <summary>
        /// The minimum and maximum values in the M dimension.
        /// </summary>
        /// <returns>min==max if this point only has one m value.</returns>
        public override DRange MRange
        {
            get
            {
                CheckValid();
                DRange test;
                test.min = Double.NaN;
                test.max = Double.NaN;

                if (!Double.IsNaN(GetInternal().M()))
                {
                    test.min = GetInternal().M();
                    test.max = GetInternal().M();
                }
                return test;
            }
        }
        internal override void ReplaceTransient(mGeoObject geoObject)
		{
			if (!IsTransient)
				throw new InvalidOperationException();

			if (!geoObject.IsPoint())
				throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.ReplaceTransient", this.TypeName) +
					Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeoObject"));


			// The old engine object is dropped before the new one is validated, so the shape never
			// holds both at once.
			if (IsValid)
				SetInvalid();
			// Edit mode must be off after the swap, or the shapes handed on for storage cannot be
			// built correctly.
			ReValidate(geoObject);
			//This call is really touchy, if we don't turn off edit mode the objects
			// going into the df won't be able to construct correctly
			SetEditMode = false;
		}
	}
}
