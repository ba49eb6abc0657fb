using System;
using System.Text;

using TeltaTro.Engine;
using TeltaTro.GeoObjectWrapper;
using TeltaTro.CoordSysWrapper;

namespace TeltaTro.Geometry
{
	/// <summary>
	/// Base for every shape that wraps an engine object; each public operation calls CheckValid
	/// first and most refuse to run while a non-point shape is being edited.
	/// </summary>
	public abstract class FeatureGeometry : Geometry
	{
        /// <summary>
        /// Only read when the shape has no parent, because a child takes its transient state from
        /// the root of its parent chain.
        /// </summary>
        private bool m_bTransient;
        /// <summary>
        /// Each subclass checks that the new engine object is of its own kind before swapping it
        /// in.
        /// </summary>
        internal abstract void ReplaceTransient(mGeoObject geoObject);

		#region Constructors

		internal FeatureGeometry(CoordSys coordSys, bool bTransient)
			:base(coordSys)
		{
            m_bTransient = bTransient;
		}

		/// <summary>
		/// A shape built inside a collection leaves the transient flag false and takes its state
		/// from the collection through IsTransient.
		/// </summary>
		internal FeatureGeometry(FeatureGeometryCollection collection)
			:base(collection)
		{
		}

		#endregion

		#region Properties

        public override bool IsTransient
        {
            get
            {
                // A child reports the root's flag, so all shapes in one collection always agree on
                // whether they are transient.
                if (HasGeometryParent)
                    return RootGeometryParent.IsTransient;
                return m_bTransient;
            }
        }

        public override bool IsEmpty
		{
			get
			{
				CheckValid();
				return GetInternal().IsEmpty();
			}
		}

		/// <summary>
		/// Returned in user coordinates: the engine centroid is in system coordinates and is
		/// converted through this shape's coordinate system.
		/// </summary>
		public virtual DPoint Centroid
		{
			get
			{					
				CheckValid();
				
				// we disallow this except for point because can't buffer features being edited as transient
				// this confusing with layer.update flow stuff
				// who buffers a point anyway, for event handling purposes in editor tools
				if (Type != GeometryType.Point && IsEditing)
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));
				
				mCoordSys csys = CoordSys.GetInternal();
				return csys.SysToUser(GetInternal().Centroid());
			}
		}

		#endregion
		
		/// <summary>
		/// The offset is worked out in system coordinates before the shape is moved, and the edit
		/// notice is sent only after the move, so listeners always see the new position.
		/// </summary>
		internal void OffsetByXY(double deltaX, double deltaY, DistanceUnit unit, DistanceType type)
		{
			CheckValid();

			// Returns the offset LPoint in the geometries coordinate system
			LPoint point = GetOffsetByXY(deltaX, deltaY, unit, type);

			// Use the internal call to offset the geometry, and validate that geometry 
			GetInternal().Offset(point.x, point.y);
			// will be updated before the edit event is sent
			EditsMade(this, null);

		}

		/// <summary>
		/// Offsets the geometry by a polar angle and distance.
		/// </summary>
		internal void OffsetByAngle(double angle, double distance, DistanceUnit unit, DistanceType type)
		{
			CheckValid();

			// Returns the offset LPoint in the geometries coordinate system
			LPoint point = GetOffsetByAngle(angle, distance, unit, type);

			// Use the internal call to offset the geometry, and validate that geometry 
			GetInternal().Offset(point.x, point.y);
			// will be updated before the edit event is sent
			EditsMade(this, null);
		}

		#region  Buffer and Convex Hull
		/// <summary>
		/// Calculates the buffer of a given geometry.
		/// </summary>
		/// <param name="width">The amount to offset in the DistanceUnit. If zero then Points are compared.</param>
		/// <param name="units">The unit the distance is to measured in.</param>		
		/// <param name="resolution">The smoothness of the buffered geometry. [3, 100], low =less smooth, faster. A value of 0 generates a buffer consisting of straight line segments</param>
        public virtual FeatureGeometry Buffer(double width, DistanceUnit units, int resolution)
        {
            // Earth systems default to spherical distance and non-earth ones to cartesian, so the
            // checks in the overload below never reject this default.
            DistanceType type = DistanceType.Spherical;
            if (CoordSys.Type == CoordSysType.Nonearth)
                type = DistanceType.Cartesian;
            CheckValid();
            return Buffer(width, units, resolution, type);
        }

		/// <summary>
        /// Calculates the buffer of a given geometry. The coordinate systems of the geometry determines the default distance type.
		/// </summary>
		/// <param name="width">The amount to offset in the DistanceUnit. If zero then Points are compared.</param>
		/// <param name="units">The unit the distance is to measured in.</param>		
		/// <param name="resolution">The smoothness of the buffered geometry. [3, 100], low smooth, faster. A value of 0 generates a buffer consisting of straight line segments</param>
		/// <param name="type">The definition for the Distance: Spherical/Cartesian.</param>
		public virtual FeatureGeometry Buffer(double width, DistanceUnit units, int resolution, DistanceType type)
		{	
			CheckValid();
			
			// we disallow this except for point because can't buffer features being edited as transient
			// this confusing with layer.update flow stuff
			// who buffers a point anyway, for event handling purposes in editor tools
			if (Type != GeometryType.Point && IsEditing )
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));
 
			// Text is not supported in buffers
			if (Type == GeometryType.LegacyText)
				throw new System.NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWithText"));
			
			// Check the parameters are valid
			if (!Enum.IsDefined(typeof(DistanceType), type))
				throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));
			if (!Enum.IsDefined(typeof(DistanceUnit), units))
				throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));

			// A spherical measure has no meaning in a non-earth plane and a cartesian one has none
			// on raw longitude and latitude, so both pairings are refused before the engine is
			// called.
			if (CoordSys.Type == CoordSysType.LongLat && type == DistanceType.Cartesian)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));
			if (CoordSys.Type == CoordSysType.Nonearth && type == DistanceType.Spherical)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));

            // The engine may adjust these limits in place; the adjusted minimum and maximum are
            // the ones shown in the error text.
            int bufferResMin = 3;
            int bufferResMax = 100;
            int bufferResDefault = 12;
            if ( !mGeoObject.CheckBufferResolution(resolution, ref bufferResMin, ref bufferResMax, ref bufferResDefault) )
				throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.BufferResolution", resolution, bufferResMin, bufferResMax));
			
			mGeoObject buffered = GetInternal().Buffer(width, units, type, resolution, CoordSys.GetInternal());
			// The buffer result is never transient, whatever the source is, so it can be kept
			// after any edit session ends.
			return CreateFeatureGeometry(CoordSys, buffered, false);
		}
		#endregion
		
		internal virtual void Rotate (DPoint anchorPoint, double angle)
		{
			CheckValid();
			// Rotation is asked of the engine object rather than decided by type, and the edit
			// notice is sent only when a rotation really happened.
			if (GetInternal().CanRotate())
			{
				// The anchor comes in user coordinates and must be changed to system coordinates,
				// the space the engine rotates in.
				LPoint rotationCenterInLocal = CoordSys.GetInternal().UserToSys(anchorPoint);
				GetInternal().Rotate(CoordSys.GetInternal(), rotationCenterInLocal, angle);
				EditsMade(this, null);
			}
			else
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.RotationNotSupported", TypeName));
		}
		
		#region  Distances, ConvexHull, and Set Ops ops


		/// <summary>
        /// Calculates the distance between two geometries. The coordinate systems of the geometries determines the default distance type.
		/// </summary>
		/// <param name="featureGeometry">The other geometry to compare to.</param>
		/// <param name="units">The unit the distance is to measured in.</param>
		/// <param name="type">The definition for the Distance: Spherical/Cartesian.</param>
		/// <param name="minimum">Specifies if the minimum distance between the two points should be returned. [True: minimum or  False: maximum]</param>
		/// <returns>The distance between the two geometries.</returns>
		public virtual double Distance(FeatureGeometry featureGeometry, DistanceUnit units, DistanceType type, bool minimum)
		{
			CheckValid();

			if (!featureGeometry.IsValid)
				throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", featureGeometry.TypeName));

			// Points are exempt from the editing check on either side, so editor tools can measure
			// from a point while it is being moved.
			if ((Type != GeometryType.Point && IsEditing)
				|| (featureGeometry.Type != GeometryType.Point && featureGeometry.IsEditing)
				)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));

			// Text is not supported in distance calculations
			if (Type == GeometryType.LegacyText || featureGeometry.Type == GeometryType.LegacyText)
				throw new System.NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWithText"));

			// Check the parameters are valid
			if (!Enum.IsDefined(typeof(DistanceType), type))
				throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));
			if (!Enum.IsDefined(typeof(DistanceUnit), units))
				throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));

			if (CoordSys.Type == CoordSysType.LongLat && type == DistanceType.Cartesian)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));
			if (CoordSys.Type == CoordSysType.Nonearth && type == DistanceType.Spherical)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));

			mGeoObject mGeoObject = featureGeometry.GetInternal();
			mCoordSys mCoordSys1 = CoordSys.GetInternal();
			mCoordSys mCoordSys2 = featureGeometry.CoordSys.GetInternal();
			// Each shape passes its own coordinate system, so the engine can measure between
			// shapes in different systems without reprojecting here.
			return mGeoObject.DistanceBetweenObjects(GetInternal(), mCoordSys1, mGeoObject, mCoordSys2, minimum, units, type);
		}

		/// <summary>
		/// Calculates the convex hull for the set of points that make up this geometry, the smallest convex polygon containing them
		/// </summary>
		/// <returns>The convex hull of the geometry, represented as a Polygon.</returns>
		public virtual FeatureGeometry ConvexHull()
		{	
			CheckValid();
			
			// Text is not supported in convexhulls
			if (Type == GeometryType.LegacyText)
				throw new System.NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWithText"));
						
			// we disallow this because can't buffer features being edited as transient
			// this confusing with layer.update flow stuff
			if (Type != GeometryType.Point && IsEditing )
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));
			
			// A hull needs at least three control points; a collection adds up its point, curve
			// and polygon parts, so three points spread across parts still pass.
			int pointCount=0;
			switch(Type)
			{
				// simple cases, fall out and create convex hull
				case GeometryType.Point: 
					pointCount = 1;
					break;
				case GeometryType.MultiPolygon: 
					pointCount = (this as MultiPolygon).ControlPointTotal;
					break;
				case GeometryType.MultiCurve: 
					pointCount = (this as MultiCurve).ControlPointTotal;
					break;
				case GeometryType.MultiPoint: 
					pointCount = (this as MultiPoint).PointCount;
					break;
                case GeometryType.FeatureGeometryCollection:
                    {
                        FeatureGeometryCollection col = this as FeatureGeometryCollection;
                        if (col.ContainsMultiPoint)
                            pointCount += col.MultiPoint.PointCount;
                        if (col.ContainsMultiCurve)
                            pointCount += col.MultiCurve.ControlPointTotal;
                        if (col.ContainsMultiPolygon)
                            pointCount += col.MultiPolygon.ControlPointTotal;
                    }
                    break;

				// just return this
				case GeometryType.Rectangle:
				case GeometryType.RoundedRectangle:
				case GeometryType.Ellipse:
				case GeometryType.LegacyArc:
					return CopyFeatureGeometry();				
			}
			
			// Types not named above keep a count of zero, so they always end up here and throw.
			if (pointCount < 3)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.ConvexHullPoints"));

			
			mGeoObject convex = GetInternal().ConvexHull(CoordSys.GetInternal());			
			return CreateFeatureGeometry(CoordSys, convex, false);
		}

		/// <summary>
		/// Finds the union for a set of polygons or lines.
		/// </summary>
		/// <param name="featureGeometry">The other object to combine with.</param>
		/// <returns>The combination of the two geometries.</returns>
		public virtual FeatureGeometry Combine (FeatureGeometry featureGeometry)
		{	
			CheckValid();

			if (!featureGeometry.IsValid)
				throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", featureGeometry.TypeName));

			if ((Type != GeometryType.Point && IsEditing)
				|| (featureGeometry.Type != GeometryType.Point && featureGeometry.IsEditing)
				)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));

			// Text is not supported in boolean operations
			if (Type == GeometryType.LegacyText || featureGeometry.Type == GeometryType.LegacyText)
				throw new System.NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWithText"));

			mGeoObject other = featureGeometry.GetInternal();
			mCoordSys csys = this.CoordSys.GetInternal();

			// Reference comparison of the wrapper objects: two equal systems held in different
			// objects still take the reprojection path, which costs time but gives the same
			// result.
			if (this.CoordSys != featureGeometry.CoordSys)
			{
				// need to reproject geometry to this coordinate system
				mCoordSys csys1 = featureGeometry.CoordSys.GetInternal();
				// The other shape is copied before reprojecting so the caller's geometry keeps its
				// own coordinates.
				other = new mGeoObject(featureGeometry.GetInternal());
				other.Sys1ToSys2(csys1, csys);
			}

			mGeoObject result = mGeoObject.CombineObjects(GetInternal(), other, csys);
			return CreateFeatureGeometry(this.CoordSys, result, false);
		}

		/// <summary>
		/// Finds the difference for a set of polygons or lines.
		/// </summary>
		/// <param name="geometry">The other object to subtract with.</param>
		/// <returns>The difference of the two geometries.</returns>
		public virtual FeatureGeometry Difference(FeatureGeometry geometry)
		{	
			CheckValid();
			if (!geometry.IsValid)
				throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", geometry.TypeName));

			// Unlike Combine and Distance, the cutter is refused while editing even when it is a
			// point.
			if ((Type != GeometryType.Point && IsEditing)
				|| geometry.IsEditing
				)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));

			// Text is not supported in boolean operations
			if (Type == GeometryType.LegacyText)
				throw new System.NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWithText"));

			//If linear cutter is target of Difference, regionizes the target feature, incl. Arcs.
			if (geometry.Type == GeometryType.FeatureGeometryCollection)
			{
				FeatureGeometryCollection col = geometry as FeatureGeometryCollection;
				//If collection, then it must contain only one MultiPolygon
				if (col != null)
				{
					// Only the first member of a collection is used as the cutter, and it must be
					// a region.
					geometry = col[0];
					if (geometry.Type != GeometryType.MultiPolygon)
						throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Geometry.LinearCutterObject"));
				}
			}
			//Arcs cannot be used as cutter objects at all.
			if (geometry.Type == GeometryType.MultiCurve || geometry.Type == GeometryType.LegacyArc)
				throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Geometry.LinearCutterObject"));


			mGeoObject other = geometry.GetInternal();
			mCoordSys csys = this.CoordSys.GetInternal();
			if (this.CoordSys != geometry.CoordSys)
			{
				// need to reproject geometry to this coordinate system
				mCoordSys csys1 = geometry.CoordSys.GetInternal();
				other = new mGeoObject(geometry.GetInternal());
				other.Sys1ToSys2(csys1, csys);
			}

			mGeoObject result = mGeoObject.DifferenceObjects(GetInternal(), other, csys);
			return CreateFeatureGeometry(this.CoordSys, result, false);
		}

		/// <summary>
		/// Finds the symmetric difference for a set of polygons or lines. 
		/// </summary>
		/// <param name="geometry">The other object to do the operation with.</param>
		/// <returns>The symmetric difference of the two feature geometries.</returns>
		public FeatureGeometry SymmetricDifference(FeatureGeometry geometry)
		{	
			CheckValid();
			if (!geometry.IsValid)
				throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", geometry.TypeName));

			// No point exemption here: either shape being edited blocks the operation, points
			// included.
			if (IsEditing || geometry.IsEditing)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));

			mGeoObject other = geometry.GetInternal();
			mCoordSys csys = this.CoordSys.GetInternal();
			if (this.CoordSys != geometry.CoordSys)
			{
				// need to reproject geometry to this coordinate system
				mCoordSys csys1 = geometry.CoordSys.GetInternal();
				other = new mGeoObject(geometry.GetInternal());
				other.Sys1ToSys2(csys1, csys);
			}

			mGeoObject result = mGeoObject.SymmetricDifference(GetInternal(), other, csys);
			return CreateFeatureGeometry(this.CoordSys, result, false);
		}
		#endregion
		
		#region Internal Bounds for recycle-lite performance
		public override DRect Bounds
		{
			get
			{
				CheckValid();
				// The bounds are finished before the engine's bounding rectangle is read, so the
				// rectangle matches any edits still pending.
				if (!IsBoundsFinished())
					FinishBounds();

				LRect l = GetInternal().MBR();
				mCoordSys csys = CoordSys.GetInternal();

				// The system rectangle is converted in place into a new user rectangle, so the
				// engine rectangle is never changed.
				DRect result = new DRect();
				csys.SysToUserRect(ref l, ref result);
				return result;
			}
		}
		#endregion  Internal Bounds for recycle-lite performance
		
		public override Geometry Copy()
		{
			CheckValid();
			
			// we disallow this because can't buffer features being edited as transient
			// this confusing with layer.update flow stuff
			if (Type != GeometryType.Point && IsEditing )
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));

			return CopyFeatureGeometry();
		}

		/// <summary>
		/// Returns a copy of this geometry in the same coordinate system.
		/// </summary>
		/// <returns>Returns the copied geometry.</returns>
		public virtual FeatureGeometry CopyFeatureGeometry()
		{	
			CheckValid();
			
			// we disallow this because can't buffer features being edited as transient
			// this confusing with layer.update flow stuff
			if (Type != GeometryType.Point && IsEditing )
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));

			mGeoObject mGeoObject = new mGeoObject(GetInternal());			
			return CreateFeatureGeometry(CoordSys, mGeoObject, false);
		}
		
		public override Geometry Copy(CoordSys coordSys)
		{	
			CheckValid();           
			// we disallow this because can't buffer features being edited as transient
			// this confusing with layer.update flow stuff
			if (Type != GeometryType.Point && IsEditing )
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));

			return CopyFeatureGeometry(coordSys);
		}

		/// <summary>
		/// Gets the geometry which represents the same in a different coordinate system 
		/// </summary>
		/// <param name="coordSys">The new coordinate system.)</param>
		/// <returns>Returns the geometry in other coordsys.</returns>
		public virtual FeatureGeometry CopyFeatureGeometry(CoordSys coordSys)
		{	
			CheckValid();           
			// we disallow this because can't buffer features being edited as transient
			// this confusing with layer.update flow stuff
			if (Type != GeometryType.Point && IsEditing )
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));

			mCoordSys csys1 = this.CoordSys.GetInternal();
			mCoordSys csys2 = coordSys.GetInternal();
			// The engine object is copied before reprojecting so this shape keeps its own
			// coordinates.
			mGeoObject  mGeoObject = new mGeoObject(GetInternal());
			// project to required cooordinate system
			mGeoObject.Sys1ToSys2(csys1, csys2);
			return CreateFeatureGeometry(coordSys,	mGeoObject,	 false);
		}
		
		/// <summary>
		/// Returns null for a missing or invalid engine object, so callers such as Buffer, Combine
		/// and Difference may return null and their callers must check for it.
		/// </summary>
		internal static FeatureGeometry CreateFeatureGeometry(CoordSys CoordSys, mGeoObject OldGeoObject, bool bTransient)
		{
			if (OldGeoObject == null || OldGeoObject.IsValidObject() == false)
				return null;
			else
			{
				switch (OldGeoObject.Type())
				{
                    case eObjectType.Point:
						return new TeltaTro.Geometry.Point(CoordSys, OldGeoObject, bTransient);
                    case eObjectType.MultiPoint:
                        return new TeltaTro.Geometry.MultiPoint(CoordSys, OldGeoObject, bTransient);
                    case eObjectType.Polyline:
                    // Both engine polyline kinds map to MultiCurve, and regions map to
                    // MultiPolygon.
                    case eObjectType.Pline:
						return new MultiCurve(CoordSys, OldGeoObject, bTransient);
                    case eObjectType.Arc:
						return new TeltaTro.Geometry.LegacyArc(CoordSys, OldGeoObject, bTransient);
                    case eObjectType.Rectangle:
						return new TeltaTro.Geometry.Rectangle(CoordSys, OldGeoObject, bTransient);
                    case eObjectType.RoundedRectangle:
						return new RoundedRectangle(CoordSys, OldGeoObject, bTransient);
                    case eObjectType.Ellipse:
						return new TeltaTro.Geometry.Ellipse(CoordSys, OldGeoObject, bTransient);
                    case eObjectType.Region:
						return new MultiPolygon(CoordSys, OldGeoObject, bTransient);
                    case eObjectType.FeatureGeometryCollection:
                        return new FeatureGeometryCollection(CoordSys, OldGeoObject, bTransient);
                    case eObjectType.Text:
                        return new LegacyText(CoordSys, OldGeoObject, bTransient);
                    // A glyph has no shape of its own, so it is stood in for by a new rectangle
                    // over its bounding box, always non-transient whatever was asked for.
                    case eObjectType.Glyph:
                        mGeoObject m = mGeoObject.CreateEmptyObj( eObjectType.Rectangle);
						LRect r =OldGeoObject.MBR();
						m.Rect(ref r);
						return new Rectangle(CoordSys, m, false);
					default: 					
						throw new  NotSupportedException();						
				}
			}
		}
		#region Internal Properties
		internal LRect LBounds
		{
			get 	
			{
				CheckValid();
				return GetInternal().MBR();
			}
		}
		internal int ID
		{
			get
			{ 
				CheckValid();
				return GetInternal().ID();
			}
		}
		#endregion
		public override int GetHashCode()
		{
			CheckValid();
			// Mixes in the bounds and the engine ID, so the hash changes when the shape is moved
			// or reshaped; a shape used as a dictionary key must not be edited.
			return base.GetHashCode() ^ Bounds.GetHashCode() ^ ID;
		}

		#region Backwards Compatibility.
		/// <summary>
		/// Defaults for shapes without height or measure: false and a range of NaN to NaN; Point
		/// overrides them.
		/// </summary>
		public virtual bool Is3D {
			get
			{
				return false;
			}
		}
		public virtual bool IsMeasured
		{
			get
			{
				return false;
			}
		}
		public virtual DRange ZRange
		{
			get
			{
				DRange range;
				range.min = Double.NaN;
				range.max = Double.NaN;
				return range;
			}
		}

		public virtual DRange MRange
		{
			get
			{
				DRange range;
				range.min = Double.NaN;
				range.max = Double.NaN;
				return range;
			}
		}
		/// <summary>
		/// Calculates the minimum or maximum distance between itself (Feature Geometry) and another geometry in the coordinate system of one (callers) of the geometries. 
		/// If this Geometry Coordinate system is different than that of the other geometry, the other geometry is projected into the Coordinate system of this Geometry.
		/// </summary>
		/// <param name="featureGeometry">The geometry to calculate the distance between it and this geometry in a the coordinate system of this geometry</param>
		/// <param name="type">The DistanceType to calculate:Cartesian or Spherical</param>
		/// <param name="minimumDistance">true if minimum distance is to be calculated and returned, false otherwise</param>
		/// <returns>Returns the distance between the two geometries as a geometry in the coordinate system of the invoking geometry</returns>
		public virtual FeatureGeometry Distance(FeatureGeometry featureGeometry, DistanceType type, bool minimumDistance)
		{
			CheckValid();

			if (!featureGeometry.IsValid)
				throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", featureGeometry.TypeName));

			if ((Type != GeometryType.Point && IsEditing)
				|| (featureGeometry.Type != GeometryType.Point && featureGeometry.IsEditing)
				)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));

			// Text is not supported in distance calculations
			if (Type == GeometryType.LegacyText || featureGeometry.Type == GeometryType.LegacyText)
				throw new System.NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWithText"));

			// Check the parameters are valid
			if (!Enum.IsDefined(typeof(DistanceType), type))
				throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));

			if (CoordSys.Type == CoordSysType.LongLat && type == DistanceType.Cartesian)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));
			if (CoordSys.Type == CoordSysType.Nonearth && type == DistanceType.Spherical)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));

			// Unlike the numeric overload, this one returns the engine's distance result as a new
			// shape in this shape's coordinate system, and no unit is checked.
			mGeoObject object2 = mGeoObject.DistanceToObject(GetInternal(), CoordSys.GetInternal(),
						featureGeometry.GetInternal(), featureGeometry.CoordSys.GetInternal(), minimumDistance, type);
			return CreateFeatureGeometry(CoordSys, object2, false);
		}

		internal FeatureGeometry ConvertToPoly(bool bRegion)
		{
			CheckValid();
			switch (GetInternal().Type())
			{
                case eObjectType.Polyline:
                case eObjectType.Arc:
                case eObjectType.Pline:
                case eObjectType.Region:
                case eObjectType.Rectangle:
                case eObjectType.RoundedRectangle:
                case eObjectType.Ellipse:
                    // Curved and boxed shapes are turned into nodes with a resolution of 100;
                    // bRegion picks a closed region over an open polyline.
                    mGeoObject pgn = mGeoObject.CreateNodeObject(GetInternal(), bRegion, 100);
					return CreateFeatureGeometry(CoordSys, pgn, false);
                case eObjectType.Point:
                    throw new System.NotSupportedException( Session.Current.Resources.GetString("TeltaTro.Geometry.NotPointConvertToPoly"));
                case eObjectType.MultiPoint:
                    throw new System.NotSupportedException( Session.Current.Resources.GetString("TeltaTro.Geometry.NotMultiPointConvertToPoly"));
                case eObjectType.Text:
                    throw new System.NotSupportedException( Session.Current.Resources.GetString("TeltaTro.Geometry.NotTextConvertToPoly"));
                case eObjectType.FeatureGeometryCollection:
                    throw new System.NotSupportedException( Session.Current.Resources.GetString("TeltaTro.Geometry.NotCollectionConvertToPoly"));
				default:
				throw new System.NotSupportedException( Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidTypeConvertToPoly"));
			}
		}
		public FeatureGeometry ConvertToRegion()
		{
			return ConvertToPoly(true);
		}

		public  FeatureGeometry ConvertToPolyline()
		{
			return ConvertToPoly(false);
		}
		#endregion
	}	
}
