using System;
using System.Data;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Printing;


namespace TeltaTro.Geometry
{
	/// <summary>
	/// An Envelope describes the rectangular bounds of a geometry object, 
	/// specified by a lower left and an upper right X, Y coordinate.
	/// </summary>
	///
	public sealed class Envelope : Geometry
	{
		public Envelope(CoordSys coordSys) : base( coordSys )
		{

			// The bounds are set up for merging before the native rectangle is created, so later
			// Merge calls have a starting state to grow from.
			m_Bounds.InitRectForMerging();
			GeoObjectWrapper.mGeoObject geoAddend = GeoObjectWrapper.mGeoObject.Create(GeoObjectWrapper.eObjectType.OBJECT_TYPE_RECT, m_Bounds, 0,0);
			SetInternal(geoAddend);
		}

		public Envelope(CoordSys coordSys, DRect rect) : base (coordSys)
		{
			// The user-unit rectangle is converted into system units, and the native rectangle is
			// built from the converted values.
			coordSys.GetInternal().UserToSysRect(ref rect, ref this.m_Bounds);
			GeoObjectWrapper.mGeoObject geoAddend = GeoObjectWrapper.mGeoObject.Create(GeoObjectWrapper.eObjectType.OBJECT_TYPE_RECT, m_Bounds, 0,0);
			SetInternal(geoAddend);
		}

		
		/// <summary>
		/// The rectangle is already in system units, so it is stored without any conversion.
		/// </summary>
		internal Envelope(CoordSys coordSys, LRect rect) : base (coordSys)
		{
			m_Bounds = rect;
			GeoObjectWrapper.mGeoObject geoAddend = GeoObjectWrapper.mGeoObject.Create(GeoObjectWrapper.eObjectType.OBJECT_TYPE_RECT, m_Bounds,0,0);
			SetInternal(geoAddend);
		}

		#region Geometry Methods

		/// <summary>
		/// Copies Geometry object
		/// </summary>
		/// <returns>A copy the Geometry object with same CoordSys as original</returns>
		public override Geometry Copy () 
		{
			return CopyEnvelope ();
		}

		/// <summary>
		/// Copies Geometry object and projects to supplied CoordSys
		/// </summary>
		/// <param name="coordSys">CoordSys of copy</param>
		/// <returns>A copy the Geometry in coordSys</returns>
		public override Geometry Copy (CoordSys coordSys) 
		{
			return CopyEnvelope (coordSys);
		}

		/// <overloads>
		/// 	<summary>
		/// Makes a copy of the envelope.
		/// </summary>
		/// </overloads>
		///
		/// <summary>
		/// Creates a copy of the envelope.
		/// </summary>
		/// <returns>An output object that is a copy of the envelope.</returns>
		///
		public Envelope CopyEnvelope ()
		{
			// The copy is built from the system-unit bounds, which avoids converting to user units
			// and back.
			return new Envelope(CoordSys, this.LBounds);
		}

		/// <summary>
		/// Copies and projects the envelope to the supplied coordinate system.
		/// </summary>
		/// <param name="coordSys">An input coordinate system to project the copy to.</param>
		/// <returns>An output object that is a copy of the envelope projected to the input coordinate system.</returns>
		///
		public Envelope CopyEnvelope (CoordSys coordSys)
		{
			DRect transformedBounds;
			// The bounds are transformed from this coordinate system into the target one, and a
			// new envelope is built in the target system. The original envelope is not changed.
			TeltaTro.Engine.Session.Current.CoordSysFactory.CreateCoordinateTransform (this.CoordSys, coordSys).
				CoordSys1ToCoordSys2(this.Bounds, out transformedBounds);
			return new Envelope(coordSys, transformedBounds);
		}
        /// <summary>
        /// Provides the type of geometry object.
        /// </summary>
        ///
        public override GeometryType Type 
		{
			get 
			{
				return GeometryType.Envelope;
			}
		}

		/// <summary>
		/// Provides the geometric dimension of the object. 
		/// </summary>
		/// 
		/// <remarks>
		/// For example, in a simple 2-D coordinate system (mapping system) geometric dimension is two.
		/// </remarks>
		///
		public override Int32 GeometryDimension
		{
			get
			{
				return 2; //in an simple 2-D coord sys
			}
		}

		/// <summary>
		/// A flag that indicates if the object is a part of a bigger geometry object. 
		/// </summary>
		///
		public override bool IsGeometryPart
		{
			get
			{
				return false;
			}
		}


		///<summary>
		/// A flag that indicates if the object is editable or not.  
		///</summary>
		///
		///<remarks>
		/// This property will return true for a Envelope
		///</remarks>
		///
		public override bool IsEditable
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the geometry edit implementation on the geometry.  
		/// </summary>
		/// 
		/// <remarks>
		/// To modify the actual geometry, you should make a copy of this geometry object and operate on the copy.
		/// </remarks>
		///
		public override IGeometryEdit GetGeometryEditor ()
		{
			return GetEnvelopeEditor ();
		}

		/// <summary>
		/// Gets the envelope editor on the geometry.  
		/// </summary>
		/// <remarks>
		/// Use this interface to manipulate the envelope. 
		/// To modify the actual geometry, you should make a copy of this geometry object and operate on the copy.
		/// </remarks>
		/// 
		public IEnvelopeEdit GetEnvelopeEditor ()
		{
			// Getting the editor also starts edit mode. The same editor instance is cached and
			// returned on every later call.
			if (IsEditable)
			{
				if (!IsEditing)             
					this.SetEditMode = true; //beginning an editing operation
			
				if(m_EnvelopeEdit == null)
					m_EnvelopeEdit = new EnvelopeEditImpl(this);
			
				return m_EnvelopeEdit;
			}
			// This is reached only when IsEditable is false, which never happens for Envelope
			// because its IsEditable always returns true.
			throw new System.InvalidOperationException (
				TeltaTro.Engine.Session.Current.Resources.GetString ("TeltaTro.Geometry.NotEditable", TypeName));
		}
			
		/// <summary>
		/// Method to indicate that we are done editing this envelope. 
		/// </summary>
		/// 
		public override void EditingComplete ()
		{
			// After this call the editor stays cached, but its guarded members throw until
			// GetEnvelopeEditor is called again.
			if (IsEditing)
				SetEditMode = false;    
		}

		/// <summary>
		/// Determines if envelope is empty.
		/// </summary>
		///
		/// <returns>
		/// (true | false): A flag that is true when this object does not have valid bounds.
        /// </returns>
        ///
		public override Boolean IsEmpty
		{
			get
			{
				// The cached m_Bounds is overwritten with the native bounds here, so even this
				// getter updates the field that later offsets depend on.
				m_Bounds = GetInternal().MBR();
				// An envelope is empty when either axis is inverted. For example, x1=10, x2=5 is
				// empty, while x1=x2=10 is a zero-width envelope that still counts as not empty.
				if(m_Bounds.x1 > m_Bounds.x2 || m_Bounds.y1 > m_Bounds.y2)
					return true;
				return false;
			}
		}
		#endregion

		#region Envelope Properties

		/// <summary>
		/// Provides the type of the geometry object.  
		/// </summary>
		/// 
		/// <remarks>
		/// This is as opposed to the "GeometryType" property.
		/// </remarks>
		///
		public override string TypeName 
		{
			get 
			{
				return "Envelope";
			}
		}

		/// <summary>
		/// Provides a rectangle representing the bounds, the extent of the envelope. 
		/// </summary>
		///
		public override DRect Bounds 
		{
			get 
			{
				DRect rect = new DRect(0,0,0,0);
				this.m_Bounds = GetInternal().MBR();
				// The native bounds are converted from system units into user units of this
				// envelope's coordinate system.
				this.CoordSys.GetInternal().SysToUserRect( ref this.m_Bounds, ref rect);
				return rect;
			}
		}
        
		internal void SetBounds(DRect bounds)
		{
            // The value is converted to system units before it replaces the native rectangle.
            this.CoordSys.GetInternal().UserToSysRect(ref bounds, ref this.m_Bounds);
			GetInternal().Rect(ref m_Bounds);
		}


		internal LRect LBounds
		{
			get
			{
				m_Bounds = GetInternal().MBR();
				return m_Bounds;
			}
		}
		   
		internal void Merge(DPoint point)
		{
			LPoint pt = this.CoordSys.GetInternal().UserToSys(point);			
			m_Bounds = GetInternal().MBR();			
			// The point is converted to system units first, so it is merged in the same units as
			// the stored bounds.
			m_Bounds.MergeRectWithPoint(pt);
			GetInternal().Rect(ref m_Bounds);
		}

		internal void Merge(DRect rectangle)
		{
			LRect lrect = new LRect(0,0,0,0);
			this.CoordSys.GetInternal().UserToSysRect(ref rectangle,ref lrect);
			m_Bounds = GetInternal().MBR();
			m_Bounds.MergeRects(lrect);
			GetInternal().Rect(ref m_Bounds);            
		}

		internal void Merge(Geometry geometry)	
		{
			//operate in the CoordSys of my env
			LRect merger = geometry.LBounds;
			// The other geometry's bounds are in its own system units, so they are converted into
			// this envelope's system before merging. The conversion writes back into the same
			// variable.
			if(this.CoordSys != geometry.CoordSys)
			{
				TeltaTro.CoordSysWrapper.mCoordSysXForm cxForm;
				cxForm = TeltaTro.CoordSysWrapper.mCoordSysXForm.InitCXFORM(geometry.CoordSys.GetInternal(),this.CoordSys.GetInternal());
				// merger is passed as both source and destination, so after this call it holds the
				// rectangle in this envelope's coordinate system.
				cxForm.Sys1ToSys2Rect(ref merger,ref merger);
			}
			// The current bounds are re-read from the native object before merging, so any changes
			// made since the cache was last updated are kept.
			m_Bounds = GetInternal().MBR();
			m_Bounds.MergeRects(merger);
			GetInternal().Rect(ref m_Bounds);
		}

		internal void InitForMerging()
		{
			m_Bounds.InitRectForMerging();
			// The merge-ready bounds are written into the native object, so a following Merge
			// starts from them instead of the old extent.
			GetInternal().MBR(m_Bounds);
		}
        
		internal void OffsetByXY(double deltaX, double deltaY, DistanceUnit unit, DistanceType type)
		{
			// Checking IsEmpty first has two effects: moving an empty envelope throws, and
			// m_Bounds is resynchronised with the native rectangle before it is changed.
			if(IsEmpty)
				throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.EmptyGeometry"));

			// The IsEmpty check above also reloads m_Bounds from the native object, so the shifts
			// below start from the current bounds and not a stale cached copy. For example, bounds
			// (10,20)-(30,40) with a system offset of (5,-5) become (15,15)-(35,35).
			LPoint XYInSys = GetOffsetByXY(deltaX,  deltaY, unit, type); 

			m_Bounds.x1 += XYInSys.x;
			m_Bounds.x2 += XYInSys.x;
			m_Bounds.y1 += XYInSys.y;
			m_Bounds.y2 += XYInSys.y;
			GetInternal().Rect(ref m_Bounds);      
		}

		/// <overloads>
		/// <summary>
		/// Moves the envelope by given angle and distance.
		/// </summary>
		/// </overloads>
		///
		/// <summary>
		/// Moves the envelope by a given angle and distance.
		/// </summary>
		/// 
		/// <remarks>
		/// The original object will be modified.  The original object remains in its own coordinate system.
		/// </remarks>
		///
		/// <param name="angle">Angle (compass degrees) from current envelope location to new location.</param>
		/// <param name="distance">Distance from current envelope location to new location.</param>
		/// <param name="unit">Distance unit.</param>
		/// <param name="type">Distance type.</param>
		///
		internal void OffsetByAngle(double angle, double distance, DistanceUnit unit, DistanceType type)
		{
			if (IsEmpty)
				throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.EmptyGeometry"));

			// As in OffsetByXY, the IsEmpty check has already refreshed m_Bounds from the native
			// object, so the shift is applied to the current extent.
			LPoint XYInSys = GetOffsetByAngle (angle, distance, unit, type);
			
			m_Bounds.x1 += XYInSys.x;
			m_Bounds.x2 += XYInSys.x;
			m_Bounds.y1 += XYInSys.y;
			m_Bounds.y2 += XYInSys.y;
			GetInternal().Rect(ref m_Bounds);      
		}


		internal void ExpandByDistance(double distance, DistanceUnit unit, DistanceType type)
		{
			// The checks run in this order: an undefined type throws before the coordinate-system
			// checks, and an undefined unit is reported only after those checks pass.
			if (!Enum.IsDefined(typeof(DistanceType), type))
				throw new ArgumentOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));
			// Cartesian distances are rejected for longitude/latitude systems, and spherical
			// distances are rejected for non-earth systems.
			if (this.CoordSys.Type == CoordSysType.LongLat && type == DistanceType.Cartesian)
				throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));
			if (this.CoordSys.Type == CoordSysType.NonEarth && type == DistanceType.Spherical)
				throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));
			if (!Enum.IsDefined(typeof(DistanceUnit), unit))
				throw new ArgumentOutOfRangeException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));
						
			GetInternal().ExpandRectByDistance(distance, this.CoordSys.GetInternal(), unit, type);
			// The expansion is done by the native object, so the cached bounds are reloaded
			// afterwards to keep them in step with it.
			m_Bounds = GetInternal().MBR();
		}


		private LRect m_Bounds;
		private EnvelopeEditImpl m_EnvelopeEdit;

		#endregion
	}


	/// <summary>
	/// Implementation of the IEnvelopeEdit interface.
	/// </summary>
	/// 
	internal class EnvelopeEditImpl : IEnvelopeEdit
	{
		private Envelope m_Envelope;
		internal EnvelopeEditImpl(Envelope envelope) 
		{
			m_Envelope = envelope;
		}

		// Throw an exception if methods are called when not editing
		private void ThrowIfNotEditing()
		{
			// Every editor member that changes or reads state through this check fails once
			// EditingComplete has ended edit mode.
			if (!m_Envelope.IsEditing)
				throw new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.OnlyWhileEditing"));
		}

		#region IEnvelopeEdit Members

		/// <summary>
		/// A reference to the actual envelope object, self. 
		/// </summary>
		///
		public Envelope Envelope
		{
			// This property does not check edit mode, so it works even after editing is complete.
			get 
			{
				return m_Envelope;
			}
		}
        
		/// <summary>
		/// Returns a reference to the actual geometry object which underlies the edit implementation.
		/// </summary>
		///
		public Geometry Geometry
		{
			get 
			{
				return m_Envelope;
			}
		}

		/// <summary>
		/// Gets the coordinate system of the geometry being edited.
		/// </summary>
		///
		/// <remarks>
		/// Only callable while editing, i.e. while value of Geometry.IsEditing is true.
		/// </remarks>
		///
		public CoordSys CoordSys
		{
			get 
			{
				ThrowIfNotEditing();
				return m_Envelope.CoordSys;
			}
		}
			
        /// <summary>
        /// Provides the type of the geometry object being edited.
        /// </summary>
        ///
		public GeometryType Type 
		{
			get 
			{
				ThrowIfNotEditing();
				return m_Envelope.Type;
			}
		}

		/// <summary>
		/// Moves an envelope by specified offsets along the x- and y-axes of its coordinate system.
		/// </summary>
		/// 
		/// <remarks>
		/// Use to specify the exact number of map units to move an envelope in any direction, horizontally and vertically. 
		/// The envelope is updated to reflect the new position after the move.
		/// Only callable while editing, i.e. while value of Geometry.IsEditing is true.
		/// </remarks>
		///
		/// <param name="deltaX">The offset distance along the x-axis of the envelope's CoordSys; positive is east.</param>
		/// <param name="deltaY">The offset distance along the y-axis of the envelope's CoordSys; positive is north.</param>
		/// <param name="unit">distance unit. X &amp; Y are in this unit.</param>
		/// <param name="type">distance type. X &amp; Y is calculated in this type.</param>
		///
		public void OffsetByXY(double deltaX, double deltaY, DistanceUnit unit, DistanceType type)
		{
			ThrowIfNotEditing();
			m_Envelope.OffsetByXY(deltaX,  deltaY, unit, type);
		}

		/// <summary>
		/// Moves an envelope by a given angle and distance.
		/// </summary>
		/// 
		/// <remarks>
		/// Only callable while editing, i.e. while value of Geometry.IsEditing is true.
		/// </remarks>
		///
		/// <param name="angle">Angle (compass degrees) from current envelope location to new location.</param>
		/// <param name="distance">Distance from current envelope location to new location.</param>
		/// <param name="unit">Distance unit.</param>
		/// <param name="type">Distance type.</param>
		///
		public void OffsetByAngle(double angle, double distance, DistanceUnit unit, DistanceType type)
		{
			ThrowIfNotEditing();
			m_Envelope.OffsetByAngle(angle, distance, unit, type);
		}

        /// <summary>
        /// Not supported
        /// </summary>
        ///
        public void Rotate(DPoint anchorPoint, double angle)
		{
			// This throws whether or not the envelope is in edit mode.
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// A rectangle representing the bounds, the extent of the object. 
		/// </summary>
		///
		/// <remarks>
		/// Only callable while editing, i.e. while value of Geometry.IsEditing is true
		/// </remarks>
		///
		public DRect Bounds 
		{
			get 
			{
				ThrowIfNotEditing();
				return m_Envelope.Bounds;
			}
			set
			{
				ThrowIfNotEditing();
				this.m_Envelope.SetBounds(value);
			}
		}


		/// <summary>
		/// Increases the bounds so that they encompass the input point.
		/// </summary>
		/// 
		/// <remarks>
		/// Only callable while editing, i.e. while value of Geometry.IsEditing is true.
		/// </remarks>
		///
		/// <param name="point">An input value specifying the point to include in the merge operation.</param>
		///
		public void Merge(DPoint point)
		{
			ThrowIfNotEditing();
			m_Envelope.Merge(point);
		}
        
        
		/// <summary>
		/// Increases the bounds so that they encompass the input rectangle.
		/// </summary>
		/// 
		/// <remarks>
		/// Only callable while editing, i.e. while value of Geometry.IsEditing is true.
		/// </remarks>
		///
		/// <param name="rectangle">An input envelope to include in the merge operation.</param>
		///
		public void Merge(DRect rectangle)
		{
			ThrowIfNotEditing();
			m_Envelope.Merge(rectangle);
		}

		/// <summary>
		/// Increases the bounds so that they encompass the input geometry.
		/// </summary>
		/// 
		/// <remarks>
		/// Only callable while editing, i.e. while value of Geometry.IsEditing is true.
		/// </remarks>
		///
		/// <param name="geometry">An input geometry to include in the envelope bounds merge operation.</param>
		///
		public void Merge(Geometry geometry)
		{
			ThrowIfNotEditing();
			m_Envelope.Merge(geometry);
		}


		/// <summary>
		/// Prepares an empty envelope for merging.
		/// </summary>
		///
		/// <remarks>
		/// Only callable while editing, i.e. while value of Geometry.IsEditing is true.
		/// </remarks>
		///
		public void InitForMerging()
		{
			ThrowIfNotEditing();
			m_Envelope.InitForMerging();
		}


		/// <summary>
		/// Expands the envelope by a given distance on all sides.
		/// </summary>
		/// 
		/// <remarks>
		/// Only callable while editing, i.e. while value of Geometry.IsEditing is true.
		/// </remarks>
		///
		/// <param name="distance">The distance to expand by.</param>
		/// <param name="units">Distance unit.</param>
		/// <param name="type">Distance type.</param>
		///
		public void ExpandByDistance(double distance, DistanceUnit units, DistanceType type)
		{
			ThrowIfNotEditing();
			m_Envelope.ExpandByDistance(distance, units, type);
		}


	#endregion
	}
}
