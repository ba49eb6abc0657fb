using System;
using System.Text;
using TeltaTro.Engine;
using TeltaTro.GeoObjectWrapper;
using TeltaTro.CoordSysWrapper;

namespace TeltaTro.Geometry
{
	/// <summary>
	/// Base for every shape. A geometry is either a root that owns an engine object or a part that
	/// reads its parent's object, and once it is marked invalid every checked member throws
	/// ObjectDisposedException.
	/// </summary>
	public abstract class Geometry : ICloneable
	{
		#region Fields

		private mGeoObject m_InternalGeoObject;
		private bool m_bFinished;
		private bool m_bBoundsFinished;
		private CoordSys m_CoordSys;
		private bool m_bValid;
		// Validity of this geometry.
		private Geometry m_GeometryParent; // FeatureGeometry of which this Geometry is sub-part
		private bool m_bEditMode;
		#endregion // Fields

		#region abstract method & property declarations

		/// <summary>
		/// Returns a deep copy of this object.
		/// </summary>
		/// <returns>A copy of this object.</returns>
		public abstract Geometry Copy();

		/// <summary>
		/// Returns a deep copy of this geometry in the specified coordinate system.
		/// </summary>
		/// <param name="coordSys">A coordinate system for the copy.</param>
		/// <returns>A copy of this geometry in the specified coordinate system.</returns>
		/// <exception cref="System.ArgumentNullException"> is thrown if the coordinate system is null.</exception>
		/// <exception cref="System.NotSupportedException">is thrown if the coordinate system is Nonearth and the geometry is an Ellipse, LegacyArc, or RoundedRectangle.</exception>
		/// <example>This example makes a copy that is a Mercator version of the original geometry,
		/// assuming that the original geometry is not in Mercator.
		/// <code>
		/// CoordSys mercatorCoordSys = CoordSysFactory.CreateCoordSys( CoordSysType.Earth, EarthProjection.Mercator, 0, CoordUnits.Degree, false, Ellipsoid.WGS84 );
		/// Geometry mercatorGeometry = geometry.Copy( mercatorCoordSys );
		/// </code>
		/// </example>
		public abstract Geometry Copy(CoordSys coordSys);

		/// <summary>
		/// Returns the type of this geometry.
		/// </summary>
		public abstract GeometryType Type { get; }

		/// <summary>
		/// Returns the dimension of this geometry.
		/// </summary>
		/// <remarks>	
		/// Polygons and Envelopes will return a dimension of -1 since they are composites of a curve and a region, which are
		/// not in the same dimension.
		/// </remarks>	
		public abstract int GeometryDimension { get; }

		/// <summary>
		/// Gets an editor that is able to modify this geometry.
		/// </summary>
		/// <returns>
		/// An IGeometryEdit object.
		/// </returns>
		public abstract IGeometryEdit GetGeometryEditor();

		/// <summary>
		/// Notfies the Geometry that editing has completed.
		/// </summary>
		public abstract void EditingComplete();

		/// <summary>
		/// Gets a value indicating whether the geometry is empty.
		/// </summary>
		public abstract bool IsEmpty { get; }

		/// <summary>
		/// Gets a string description of this geometry.
		/// </summary>
		/// <returns> A string description of this geometry </returns>
		public abstract string TypeName { get; }

		/// <summary>
		/// Gets the rectangle describing the minimum and maximum limits of this geometry. 
		/// </summary>
		/// <returns> The rectangle describing the minumum and maximum limits of this geometry.</returns>
		public abstract DRect Bounds { get; }
		#endregion	// abstract method & property declarations
		#region OddNonPublic Stuff
		internal delegate void GeoObjectEditHandler(object sender, System.EventArgs e);
		internal event GeoObjectEditHandler GeoObjectEdited;		

		#endregion // OddNonPublic Stuff

		#region Non-Abstract methods and Properties
		/// <summary>
		/// Initializes a new instance of the Geometry class.
		/// </summary>
		/// <param name="coordSys">The coordSys of the new geometry.</param>
		internal Geometry(CoordSys coordSys)
		{
			if (coordSys == null)
				throw new System.ArgumentNullException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidCoordSys"));
			m_CoordSys = coordSys;
			m_bValid = true;
			m_GeometryParent = null;
			m_bFinished = true;
			m_bBoundsFinished = true;
			m_InternalGeoObject = null;
			m_bEditMode = false;
		}

		/// <summary>
		/// Initializes a new instance of the Geometry class.
		/// </summary>
		/// <param name="parent">The parent of this Geometry</param>
		internal Geometry(Geometry parent)
		{
			// A part needs a valid parent and takes the parent's CoordSys; an invalid parent
			// throws ArgumentException.
			if (parent.m_bValid)
			{

				m_CoordSys = parent.m_CoordSys;
				m_bValid = true;
				m_GeometryParent = parent;
				m_bFinished = true;
				m_bBoundsFinished = true;
				m_InternalGeoObject = null;
				m_bEditMode = false;
				return;
			}
			throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidParent"));
		}

		/// <summary>
		/// Implements Clone
		/// </summary>
		/// <returns>A copy.</returns>
		public object Clone()
		{
			return Copy();
		}

		/// <summary>
		/// Returns the dimension of the vertices of the geometry.
		/// </summary>
		/// <remarks>Any points in this geometry will be returned with this dimension.</remarks>
		/// <value>
		/// Will always return CoordinateDimension.TWO.
		/// </value>
		/// <seealso cref="TeltaTro.Geometry.CoordinateDimension"/>
		public virtual int CoordinateDimension{get{return 2;}}

		/// <summary>
		/// Returns a value indicating whether this Geometry is a part of another geometry.
		/// </summary>	
		/// <example>
		/// Part geometries are there for query convenience.
		/// An example would be that if you had a Feature containing a MultiCurve, and you'd queried
		/// it from a recordset, then you can find out if an ObjectType is a complex type,
		/// and whether it is "part" of another geometry.  In this example, it would be
		/// both complex and a part geometry.
		/// <code>
		/// if( ftr.Geometry.ObjectType == ObjectType.MultiCurveRegion &amp;&amp; ftr.Geometry.IsGeometryPart == true )
		/// {
		///	// you must cast from Geometry to FeatureGeometry, because IsGeometryPart is a FeatureGeometry only method.
		///	TeltaTro.Geometry.FeatureGeometry cgeom = ( TeltaTro.Geometry.FeatureGeometry )ftr.Geometry;
		///	TeltaTro.Geometry.FeatureGeometry parentGeom = cgeom.ParentGeometry;
		///	TeltaTro.Geometry.MultiCurve mc = ( TeltaTro.Types.MultiCurve )parentGeom;
		///	// see if the child geometry Region object is at all contained in the MultiCurve object;
		///	Boolean isCont = mc.Contains( cgeom );
		/// }
		/// </code>
		/// </example>
		public virtual bool IsGeometryPart
		{
			get
			{
				// A part geometry is one that has a parent.
				CheckValid();
				// if HasGeometryParent is FALSE, this geometry is not a "part" geometry.
				// if HasGeometryParent is TRUE, this geometry is a part geometry.
				return this.HasGeometryParent;
			}
		}

		internal bool HasGeometryParent{ get { return m_GeometryParent != null; } }
		internal Geometry GeometryParent{ get{ return m_GeometryParent; } }

		/// <summary>
		/// Follows parent links up to the top, so the parent chain must end at a geometry without a
		/// parent.
		/// </summary>
		internal Geometry RootGeometryParent 
		{ 
			get
			{
				if(HasGeometryParent == true)
					return GeometryParent.RootGeometryParent;

				return this;
			}
		}

		/// <summary>
		/// Occurs when the Geometry is changed
		/// </summary>
		public event System.EventHandler Changed;

		/// <summary>
		/// Gets a value indicating whether this geometry may accept edits.
		/// </summary>
		/// <value>
		/// True if edits are allowed; false otherwise.
		/// </value>
		public virtual bool IsEditable
		{
			get
			{
				CheckValid();
				// A part can be edited only while its root geometry is in edit mode, and never
				// when the root is a Polygon.
				if (HasGeometryParent == true && !RootGeometryParent.IsEditing) // Check only root-parent for editability
				{
					return false;
				}
				if (HasGeometryParent == true && RootGeometryParent is Polygon)
				{
					return false;
				}
				return true;
			}
		}

		internal void ThrowIfNotEditing()
		{
			CheckValid();
			// A part has no edit mode of its own, so the root's edit mode is what allows the
			// change.
			if (!IsEditing)
			{
				if (this.HasGeometryParent == true)
				{
					// Item does not have it's own editor, need to check parent.
					if (RootGeometryParent.IsEditing == true)
					{
						return;
					}
					else
					{
						throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.OnlyWhileEditing"));
					}
				}
				else
				{
					throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.OnlyWhileEditing"));
				}
			}
		}

		/// <summary>
		/// numNodes must lie between 0 and points.Length; z and m arrays are optional, but when
		/// given they must also hold at least numNodes values. For example, 4 points with numNodes
		/// 5 throws.
		/// </summary>
		internal void ThrowIfLengthMismatch(DPoint[] points, double[] zValues, double[] mValues, int numNodes)
		{
			if (points == null)
				throw new System.ArgumentNullException(Session.Current.Resources.GetString("ArgumentNullException"));
			if (points.Length == 0)
				throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) + Session.Current.Resources.GetString("TeltaTro.Geometry.EmptyPointArray"));
			if (numNodes < 0)
				throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidNumNodes"));
			if (numNodes > points.Length)
				throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.LengthNotEqual") + " points.Length is greater than numNodes");
			if (zValues != null && numNodes > zValues.Length)
				throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.LengthNotEqual") + " zValues.Length is greater than numNodes");
			if (mValues != null && numNodes > mValues.Length)
				throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.LengthNotEqual") + " mValues.Length is greater than numNodes");
		}

		/// <summary>
		/// Gets a value indicating whether the geometry is being edited
		/// </summary>
		public virtual bool IsEditing
		{
			get{return m_bEditMode;}
		}
		internal bool SetEditMode{set{m_bEditMode = value;}}

		/// <summary>
		/// Converts this Geometry to a string.
		/// </summary>
		/// <returns> A string representing this geometry.</returns>
		///<seealso cref="TeltaTro.Geometry.Geometry.TypeName"/>
		public override string ToString()
		{
			// NOTE - this has to be invariant so that file writing will always work
			CheckValid();
			return TypeName;
		}
		/// <summary>
		/// Gets a value indicating the CoordSys of the geometry. 
		/// </summary>
		public virtual CoordSys CoordSys
		{
			get
			{
				CheckValid();
				return m_CoordSys;
			} 
		}

		/// <summary>
		/// Gets a value indicating whether the geometry is valid, since another thread, callback, or a web server may cause invalidation.
		/// </summary>
		public bool IsValid { get{return m_bValid;} }

		/// <summary>
		/// Dropping the object and the parent means an invalid geometry can't reach either one, and
		/// GetInternal on an invalid root then throws.
		/// </summary>
		internal virtual void SetInvalid()
		{
			m_bValid = false;
			m_InternalGeoObject = null;
			m_GeometryParent = null;
		}

		internal void CheckValid()
		{
			if (!m_bValid)
			{
				throw new System.ObjectDisposedException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", TypeName));
			}
		}

		internal void ReValidate(mGeoObject geoObject)
		{
			// Only a transient root may be revalidated; parts and stored geometries throw.
			if (HasGeometryParent || IsTransient == false)
				throw new InvalidOperationException();

			m_bValid = true;
			SetInternal(geoObject);
		}

		/// <summary>
		/// Gets a value indicating whether the geometry is a transient geometry.
		/// </summary>
		public virtual bool IsTransient 
		{ 
			get 
			{
				CheckValid();
				// A part is transient exactly when its root is.
				if(HasGeometryParent == true)
					return RootGeometryParent.IsTransient;
				return false; 
			} 
		}

		// The cached logical bounds 
		internal LRect LBounds
		{
			get
			{
				switch (Type)
				{
					case GeometryType.Point:
					case GeometryType.MultiPoint:
					case GeometryType.MultiCurve:
					case GeometryType.MultiPolygon:
					case GeometryType.FeatureGeometryCollection:
					case GeometryType.LegacyText:
					case GeometryType.Rectangle:
					case GeometryType.RoundedRectangle:
					case GeometryType.Ellipse:
					case GeometryType.LegacyArc:
						FeatureGeometry geom = this as FeatureGeometry;
						if (geom == null)
							throw new NotSupportedException(Session.Current.Resources.GetString(
								"TeltaTro.Geometry.UnknownGeometry"));
						else
							return geom.LBounds;
					case GeometryType.Curve:
					case GeometryType.Ring:
						CurveSegmentList csl = this as CurveSegmentList;
						if (csl == null)
							throw new NotSupportedException(Session.Current.Resources.GetString(
								"TeltaTro.Geometry.UnknownGeometry"));
						else
							return csl.LBounds;
					case GeometryType.LineString:
						LineString ls = this as LineString;
						if (ls == null)
							throw new NotSupportedException(Session.Current.Resources.GetString(
								"TeltaTro.Geometry.UnknownGeometry"));
						else
							return ls.LBounds;
					case GeometryType.Polygon:
						Polygon poly = this as Polygon;
						if (poly == null)
							throw new NotSupportedException(Session.Current.Resources.GetString(
								"TeltaTro.Geometry.UnknownGeometry"));
						else
							return poly.LBounds;
					case GeometryType.Envelope:
						Envelope env = this as Envelope;
						if (env == null)
							throw new NotSupportedException(Session.Current.Resources.GetString(
								"TeltaTro.Geometry.UnknownGeometry"));
						else
							return env.LBounds;
					default:
						throw new NotSupportedException(Session.Current.Resources.GetString(
							"TeltaTro.Geometry.UnknownGeometry"));
				}
			}
		}

		/// <summary>
		/// Gets an envelope that encloses this geometry. 
		/// </summary>
		/// <value>An Envelope with the same CoordSys as this geometry.</value>
		public virtual Envelope Envelope
		{
			get
			{
				CheckValid();
				return new Envelope(CoordSys, Bounds);
			}
		}

		/// <summary>
		/// Determines whether this geometry is equal to the specified object.
		/// </summary>
		/// <param name="obj">The specified object to compare to.</param>
		/// <returns>True if this Geometry is equals to the specified Geometry, or False otherwise</returns>
		/// <remarks>
		/// <para>Two Geometries are considered equal if they have the same null status, dimension, coordinate system,
		/// bounds, and vertices.</para>
		/// <para>This method does not factor in z values or measures.</para>
		/// </remarks>
		public override bool Equals(object obj)
		{
			bool equalVal = false;
			Geometry geom = obj as Geometry;
			CheckValid();

			if(geom != null)
			{
				geom.CheckValid();

				// All four must match: type, an equivalent CoordSys, equal bounds and equal engine
				// objects.
				if( this.Type == geom.Type &&
					this.CoordSys.Equivalent(geom.CoordSys) && 
					this.Bounds == geom.Bounds &&
					this.RepresentativeGeoObject().Equals(geom.RepresentativeGeoObject()) )
					equalVal = true;
			}

			return equalVal;
		}

		/// <summary>
		/// Determines whether this geometry is equivalent to the specified object.
		/// </summary>
		/// <param name="geometry">The specified object to compare to.</param>
		/// <returns>
		/// True if the underlying GeoObject of each is entirely within the other; false otherwise.
		/// </returns>
		/// <exception cref="System.InvalidOperationException">
		/// Thrown if either geometry is editing and is not a point.
		/// This is because non-point geometry is unstable while editing.
		/// Finish or abort the edits before calling this method.
		/// </exception>
		public virtual bool Equivalent(Geometry geometry)
		{
			CheckValid();
			geometry.CheckValid();

			if (object.ReferenceEquals(this, geometry))
				return true;
			if (this.Type != geometry.Type)
				return false;

			// Points may be compared while editing; any other geometry must finish or abort its
			// edits first.
			if (this.Type != GeometryType.Point && this.IsEditing == true)
				throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));
			if (geometry.Type != GeometryType.Point && geometry.IsEditing == true)
				throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));

			// check for different coordinate systems
			mGeoObject thisGeoObject = RepresentativeGeoObject();
			mGeoObject geomGeoObject = geometry.RepresentativeGeoObject();
			if (this.CoordSys != geometry.CoordSys)
			{
				// The other geometry's own object is copied before it is reprojected, so the
				// transform in place never changes that geometry.
				if (geomGeoObject == geometry.GetInternal())
					geomGeoObject = mGeoObject.Create(geomGeoObject);
				geomGeoObject.Sys1ToSys2(geometry.CoordSys.GetInternal(), this.CoordSys.GetInternal());
			}

			// Equivalence is containment both ways; the second test is only run when the first one
			// passes.
			if (geomGeoObject.IsEntirelyWithin(thisGeoObject))
				return thisGeoObject.IsEntirelyWithin(geomGeoObject);
			else
				return false;
		}

		/// <summary>
		/// Returns a hash code for this Geometry.
		/// </summary>
		/// <returns>Returns a hash code for this Geometry.</returns>
		public override int GetHashCode()
		{
			int hashCode = 0;
			CheckValid();
			if (this.CoordSys != null)
			{
				hashCode = this.CoordSys.GetHashCode();
			}
			// The hash uses only CoordSys and bounds, so geometries that differ only in their
			// vertices share a hash.
			return hashCode ^ Bounds.GetHashCode();
		}

		/// <summary>
		/// Tests whether the geometry contains the given point.
		/// </summary>
		/// <param name="point">The point to test, in user coordinates.</param>
		/// <returns>
		/// True if the geometry contains the point or false if it does not contain the point.
		/// </returns>
		public virtual bool ContainsPoint(DPoint point)
		{
			CheckValid();
			
			if (this.Type != GeometryType.Point && this.IsEditing == true)
				throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));
		
			mGeoObject thisGeomObj;
			// A part geometry has no object of its own, so GetInternal would return the parent's
			// whole object; Copy gives an object holding only this part.
			if(HasGeometryParent == true)
				thisGeomObj = Copy().GetInternal();
			else
				thisGeomObj = GetInternal();
			
			LPoint lpt = CoordSys.GetInternal().UserToSys(point);

			return thisGeomObj.IsPointInObject(ref lpt);
		}


		/// <summary>
		/// Tests whether one geometry contains another.
		/// </summary>
		/// <param name="geometry">The other geometry.</param>
		/// <returns>True if the geometry contains the other geometry.</returns>
		public virtual bool Contains(Geometry geometry)
		{
			CheckValid();
			geometry.CheckValid();

			// Points are allowed during editing; other geometries are refused.
			if (this.Type != GeometryType.Point && this.IsEditing == true)
				throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));
			if (geometry.Type != GeometryType.Point && geometry.IsEditing == true)
				throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));


			mGeoObject thisGeoObject = RepresentativeGeoObject();
			mGeoObject geomGeoObject = geometry.RepresentativeGeoObject();
			if (this.CoordSys != geometry.CoordSys)
			{
				// The other geometry's own object is copied before it is reprojected, so the
				// transform in place never changes that geometry.
				if (geomGeoObject == geometry.GetInternal())
					geomGeoObject = mGeoObject.Create(geomGeoObject);
				geomGeoObject.Sys1ToSys2(geometry.CoordSys.GetInternal(), this.CoordSys.GetInternal());
			}
			return geomGeoObject.IsEntirelyWithin(thisGeoObject);
		}

		/// <summary>
		/// Determines if a FeatureGeometry contains the specified child Geometry.
		/// </summary>
		/// <param name="geometry">Child Geometry to test containment of</param>
		/// <returns>Always false.</returns>
		public virtual bool ContainsChild(Geometry geometry)
		{
			CheckValid();
			return false;
		}

		/// <summary>
		/// Tests whether one geometry intersects another.
		/// </summary>
		/// <param name="geometry">The other geometry.</param>
		/// <returns>True if there is an intersection of the two geometries.</returns>
		public virtual bool Intersects(Geometry geometry)
		{
			CheckValid();
			geometry.CheckValid();

			if (this.Type != GeometryType.Point && this.IsEditing == true)
				throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));
			if (geometry.Type != GeometryType.Point && geometry.IsEditing == true)
				throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));

			mGeoObject poThis;
			// A part geometry has no object of its own, so GetInternal would return the parent's
			// whole object; Copy gives an object holding only this part.
			if(HasGeometryParent == true)
				poThis = Copy().GetInternal();
			else
				poThis = GetInternal();
			
			mGeoObject poTest;
			// The other geometry is copied when it is a part, for the same reason, or when its
			// CoordSys differs, so both objects are tested in this geometry's system.
			if(geometry.HasGeometryParent == true || CoordSys != geometry.CoordSys)
				poTest = geometry.Copy(CoordSys).GetInternal();
			else
				poTest = geometry.GetInternal();

			return poThis.Crosses(poTest);
		}

		/// <summary>
		/// Computes the intersection of two geometries.
		/// </summary>
		/// <param name="geometry">The other geometry.</param>
		/// <returns> A feature geometry that is the intersection of the two geometries</returns>
		/// <seealso cref="TeltaTro.Geometry.Geometry.SelfIntersection"/>		
		/// <exception cref="System.ArgumentException"> Thrown if the feature geometry that is intersected is invalid.</exception> 
		/// <exception cref="System.InvalidOperationException"> Thrown if either geometry is editing and is not a point. This is because non-point geometry is unstable while editing. Finish or abort the edits before calling this method.</exception>
		/// <exception cref="System.NotSupportedException"> Thrown if either geometry is a Text object.</exception>
		public virtual FeatureGeometry Intersection(Geometry geometry)
		{
			CheckValid();
			if(!geometry.IsValid)
				throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry",geometry.TypeName));

			// Editing is refused here before any engine work is done.
			if (this.Type != GeometryType.Point && this.IsEditing == true || geometry.IsEditing == true)
				throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));
			if (this.Type == GeometryType.LegacyText)
				throw new System.NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWithText"));


			mGeoObject geoObj = geometry.RepresentativeGeoObject();
			mCoordSys csys = CoordSys.GetInternal();			

			// If the Geometries have different CoordSys
			if (CoordSys != geometry.CoordSys) 
			{
				mCoordSys csys2 = geometry.CoordSys.GetInternal();
				// The argument's object is copied before reprojection so the argument geometry
				// keeps its own coordinates.
				geoObj = new mGeoObject(geoObj);
				geoObj.Sys1ToSys2(csys2, csys);
			}

			// The overlap is computed in this geometry's coordinate system, and the result is
			// created in that system too.
			mGeoObject intersectedGeoObject = mGeoObject.OverlapObjects(RepresentativeGeoObject(), geoObj, csys);

			return FeatureGeometry.CreateFeatureGeometry(CoordSys, intersectedGeoObject, false);
		}

		/// <summary>
		/// Gets a value indicating whether this geometry self intersects.
		/// <para>
		/// The semantics of this operation are similar to ESRI's GeometryIsSimple
		/// </para>
		/// </summary>
		/// <returns> True if any component of this geometry self intersects or false otherwise. </returns>
		/// <seealso cref="TeltaTro.Geometry.Geometry.SelfIntersection"/>
		/// <exception cref="InvalidOperationException"> Thrown if the geometry is editing. Non-point geometry is unstable while editing. Finish or abort edits.
		/// If you have a non point geometry in a container that is in the middle of an edit, you must call IsValid on the object in the container.
		/// If it is false, you must get a new reference to the container and call IsValid again.
		/// If it is really invalid, this will tell you. If it is valid, you can then call SelfIntersects.</exception>
		public virtual bool SelfIntersects
		{
			get
			{
				CheckValid();
				if (this.IsEditing == true)
					throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));

				mGeoObject intersections = mGeoObject.SelfIntersectNodes(RepresentativeGeoObject(), CoordSys.GetInternal());
				// A null result and an empty result both count as no self-intersection.
				if (intersections == null || intersections.IsEmpty())
					return false;
				return true;
			}
		}

		/// <summary>
		/// Computes the intersection of a geometry with itself. 
		/// </summary>
		/// <returns>
		/// A feature geometry that is the intersection of the geometry with itself.
		/// </returns>
		/// <seealso cref="TeltaTro.Geometry.Geometry.Intersection"/>		
		/// <exception cref="System.InvalidOperationException"> Thrown if the geometry is editing. Non-point geometry is unstable while editing. Finish or abort the edits before calling this method.</exception> 
		public FeatureGeometry SelfIntersection()
		{
			CheckValid();
			if (this.IsEditing == true)
				throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));

			mGeoObject intersections = mGeoObject.SelfIntersectNodes(RepresentativeGeoObject(), CoordSys.GetInternal());
			return FeatureGeometry.CreateFeatureGeometry(CoordSys, intersections, false);
		}

		/// <summary>
		/// Gets a value indicating the geometric centroid of this geometry.
		/// </summary>
		/// <returns> A DPoint with the x and y of the centroid</returns>
		public virtual DPoint GeometricCentroid
		{
			get
			{
				CheckValid();
				if (this.Type == GeometryType.LegacyText)
					throw new System.NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWithText"));

				if (this.Type != GeometryType.Point && this.IsEditing == true)
					throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));

				// An empty geometry has no centroid, so it throws instead of returning (0, 0).
				if (this.IsEmpty == true)
					throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.EmptyGeometry"));

				DPoint point = new DPoint(0, 0);
				// The centroid uses spheroidal distance; when the engine reports failure,
				// InvalidOperationException is thrown with no message.
				if (RepresentativeGeoObject().GeoCentroid(ref point, CoordSys.GetInternal(), DistCalcType.DistCalcSpheroidal))
				{
					return point;	
				}
				else
				{
					throw new System.InvalidOperationException();
				}
			}
		}

		/// <summary>
		/// Set editsMade flag
		/// </summary>
		/// <param name="sender">The renderstate.</param>
		/// <param name="e">Edit args.</param>
		internal void EditsMade(Geometry sender, GeoObjectEditEventArgs e)
		{
			// With event data, the edit is passed up to the root, and only the root raises
			// GeoObjectEdited; this runs before Changed, so internal listeners update first.
			if (e != null)
				if (HasGeometryParent == true)
					GeometryParent.EditsMade(sender, e);
				else if (this.GeoObjectEdited != null)
					GeoObjectEdited(sender, e); // Call it before we allow others to listen to it.

			// Every geometry on the path is marked unfinished and raises its own Changed; a null
			// argument skips the passing up but still does this.
			m_bFinished = false;
			m_bBoundsFinished = false;

			if(this.Changed != null)
			{
				EventArgs args = new EventArgs();
				this.Changed(this, args);
			}
		}

		#region Line Utilities
		/// <summary>
		/// Gets a the distance in xy and angle from this point (or the center of this geometry).
		/// </summary>
		/// <param name="xDelta">The xDelta between the points.</param>
		/// <param name="yDelta">The yDelta between the points.</param>
		/// <param name="unit">The distance units.</param>
		/// <param name="type">The type of distance.</param>
		/// <returns> The offset (LPoint) between the points.</returns>
		internal LPoint GetOffsetByXY(double xDelta, double yDelta, DistanceUnit unit, DistanceType type)
		{
			CheckValid();
			if (!Enum.IsDefined(typeof(DistanceType), type))
				throw new System.ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));
			if ((this.CoordSys.Type == CoordSysType.LongLat) && (type == DistanceType.Cartesian))
				throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));
			if ((this.CoordSys.Type == CoordSysType.NonEarth) && (type == DistanceType.Spheroidal))
				throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));
			if (!Enum.IsDefined(typeof(DistanceUnit), unit))
				throw new System.ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));

			// Offsets are measured from the centre of the logical bounds, not from any vertex.
			LPoint mCenter = this.LBounds.Center();
			mCoordSys csys = this.CoordSys.GetInternal();
			DPoint dpcenter = csys.SysToUser(mCenter);
			// Create the new arc
			DPoint ptStart = dpcenter;
			DPoint ptEnd = new DPoint(0, 0);
			double dummy = 0;
			// The distance type is cast straight to the engine's calculation type, so the two
			// enums must keep matching numeric values.
			DistCalcType calctypein = (DistCalcType)type;
			DistCalcType calctypeout = (DistCalcType)type;
			// X distance and angle to the other point
			csys.DistToXYFromPnt(ref ptStart, xDelta, ref ptEnd.x, ref dummy, unit, calctypein);

			// Y distance and angle to the other point
			csys.DistToXYFromPnt(ref ptStart, yDelta, ref dummy, ref ptEnd.y, unit, calctypein);

			// Create a point that would be offset if x and y were orthogonal segments.
			DPoint cornerEnd = ptStart;
			cornerEnd.x += ptEnd.x;
			// This returns a great-circle distance to us
			csys.AdjustPntsUsingDistance(ref ptStart, ref cornerEnd, ref xDelta, unit, CoordSys.GetInternal().GetCSYSUserCoordUnits(), calctypein, ref calctypeout, false, false);

			DPoint cornerEnd2 = ptStart;
			cornerEnd2.y += ptEnd.y;
			// This returns a great-circle distance to us
			csys.AdjustPntsUsingDistance(ref ptStart, ref cornerEnd2, ref yDelta, unit, CoordSys.GetInternal().GetCSYSUserCoordUnits(), calctypein, ref calctypeout, false, false);

			// Get the real offsetpoint from the xy offsets
			DPoint offsetpoint = ptStart;
			offsetpoint.x = cornerEnd.x;
			offsetpoint.y = cornerEnd2.y;

			// Get the internal real major minor radius
			LPoint lOffset = csys.UserToSys(offsetpoint);

			// The result is an offset from the bounds centre in internal coordinates, not an
			// absolute position.
			lOffset.x -= mCenter.x;
			lOffset.y -= mCenter.y;
			return lOffset;
		}

		/// <summary>
		/// Gets a the distance in xy and angle from this point (or the center of this geometry).
		/// </summary>
		/// <param name="angle">The angle between the points.</param>
		/// <param name="distance">The distance between the points.</param>
		/// <param name="unit">The distance units.</param>
		/// <param name="type">The type of distance.</param>
		/// <returns> The offset (LPoint) between the points.</returns>
		internal LPoint GetOffsetByAngle(double angle, double distance, DistanceUnit unit, DistanceType type)
		{
			CheckValid();
			if (!Enum.IsDefined(typeof(DistanceType), type))
				throw new System.ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceType"));
			if ((this.CoordSys.Type == CoordSysType.LongLat) && (type == DistanceType.Cartesian))
				throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));
			if ((this.CoordSys.Type == CoordSysType.NonEarth) && (type == DistanceType.Spheroidal))
				throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));
			if (!Enum.IsDefined(typeof(DistanceUnit), unit))
				throw new System.ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));

			//clamps to [-180,180]
			while (angle < -180) { angle += 360; }
			while (angle > 180) { angle -= 360; }	
		
			// Splits the polar offset into x and y parts, with 0 degrees along +x and 90 along +y;
			// an angle of 30 and a distance of 10 give about 8.66 and 5.
			double ddeltax = System.Math.Cos(TeltaTro.Engine.Angles.DegreesToRadians(angle)) * distance;
			double ddeltay = System.Math.Sin(TeltaTro.Engine.Angles.DegreesToRadians(angle)) * distance;

			LPoint mCenter = this.LBounds.Center();
			mCoordSys csys = this.CoordSys.GetInternal();
			DPoint dpcenter = csys.SysToUser(mCenter);

			// Create the new arc
			DPoint ptStart = dpcenter;
			DPoint ptEnd = new DPoint(0, 0);
			double dummy = 0;
			DistCalcType calctypein = (DistCalcType)type;
			DistCalcType calctypeout = (DistCalcType)type;
			// X distance and angle to the other point
			csys.DistToXYFromPnt(ref ptStart, ddeltax, ref ptEnd.x, ref dummy, unit, calctypein);
			// Y distance and angle to the other point
			csys.DistToXYFromPnt(ref ptStart, ddeltay, ref dummy, ref ptEnd.y, unit, calctypein);

			// Create a point that would be offset if x and y were orthogonal segments.
			DPoint cornerEnd = ptStart;
			cornerEnd.x += ptEnd.x;

			// This returns a great-circle distance to us
			csys.AdjustPntsUsingDistance(ref ptStart, ref cornerEnd, ref ddeltax, unit, CoordSys.GetInternal().GetCSYSUserCoordUnits(), calctypein, ref calctypeout, false, false);
			DPoint cornerEnd2 = ptStart;
			cornerEnd2.y += ptEnd.y;

			// This returns a great-circle distance to us
			csys.AdjustPntsUsingDistance(ref ptStart, ref cornerEnd2, ref ddeltay, unit, CoordSys.GetInternal().GetCSYSUserCoordUnits(), calctypein, ref calctypeout, false, false);

			// Get the real offsetpoint from the xy offsets
			DPoint offsetpoint = ptStart;
			offsetpoint.x = cornerEnd.x;
			offsetpoint.y = cornerEnd2.y;

			// Overall distance fixup
			DPoint ptFinalDist = offsetpoint;
			// The corner offsets are adjusted separately, so their combined length can differ from
			// the requested distance; this pass rescales the end point to that distance.
			csys.AdjustPntsUsingDistance(ref ptStart, ref ptFinalDist, ref distance, unit, CoordSys.GetInternal().GetCSYSUserCoordUnits(), calctypein, ref calctypeout, false, false);
			// Get the internal real major minor radius
			LPoint lOffset = csys.UserToSys(ptFinalDist);

			// Remove our center from the offset;
			lOffset.x -= mCenter.x;
			// The offset is relative to the bounds centre, so callers add it to a centre of their
			// own.
			lOffset.y -= mCenter.y;
			return lOffset;
		}

		/// <summary>
		/// Rotates a point around a anchor clockwise by the given angle in degrees.
		/// </summary>
		/// <param name="point">The point to rotate.</param>
		/// <param name="anchor">The anchor point to rotate around.</param>
		/// <param name="angle">The angle to rotate in degrees.</param>
		/// <returns>The rotated point.</returns>
		internal DPoint RotatePointFromAnchor(DPoint point, DPoint anchor, double angle)
		{
			CheckValid();
			double dRadiansAngle = TeltaTro.Engine.Angles.DegreesToRadians(-angle);
			return RotatePointFromAnchor(point, anchor, System.Math.Sin(dRadiansAngle), System.Math.Cos(dRadiansAngle));
		}

		/// <summary>
		/// Rotates a point around a anchor clockwise using a given and sine and cosine of the angle.
		/// </summary>
		/// <param name="point">The point to rotate.</param>
		/// <param name="anchor">The anchor point to rotate around.</param>
		/// <param name="dSin">The Sine of the angle of rotation.</param>
		/// <param name="dCos">The Cosine of the angle of rotation.</param>
		/// <returns>The rotated point.</returns>
		internal DPoint RotatePointFromAnchor(DPoint point, DPoint anchor, double dSin, double dCos)
		{
			//(x1,y1) is center of rotation	
			DPoint Rotatedpt;
			// With the sine and cosine from the overload above, a point (1, 0) around anchor (0,
			// 0) by an angle of 90 uses sin -1 and cos 0 and ends at (0, 1).
			Rotatedpt.x = anchor.x + (point.x - anchor.x) * dCos + (point.y - anchor.y) * dSin;
			Rotatedpt.y = anchor.y - (point.x - anchor.x) * dSin + (point.y - anchor.y) * dCos;

			return Rotatedpt;
		}
		#endregion
		#endregion // Non-Abstract methods and Properties

		#region Internal Methods
		internal bool IsFinished  
		{
			get {return m_bFinished;}
			set { m_bFinished = value;}
		}
		/// <summary>
		/// The flag is set before the engine finishes, so a failed finish still leaves the geometry
		/// marked finished; the engine's result is returned.
		/// </summary>
		internal bool Finish()
		{
			if (!m_bFinished)
			{
				m_bFinished = true;
				return GetInternal().Finish(false, false);
			}
			return true;
		}

		internal bool IsBoundsFinished()
		{
			// Bounds state is tracked on the root only; parts ask their root.
			if(HasGeometryParent)
				return RootGeometryParent.IsBoundsFinished();
			return(m_bBoundsFinished);
		}

		internal void FinishBounds()
		{
			if(HasGeometryParent)
			{
				RootGeometryParent.FinishBounds();
				return;
			}

			if (!m_bBoundsFinished)
			{
				// Node objects only need their bounds recalculated, arcs and collections need a
				// full engine finish, and other kinds need nothing.
				mGeoObject geoObj = GetInternal();
				if(geoObj.IsNodeObject())
					geoObj.CalcNodeObjectBounds();
				else
					if (geoObj.IsArc() || geoObj.IsCollection())
						geoObj.Finish(false, false);
				m_bBoundsFinished = true;
			}
		}

		/// <summary>
		/// Uses the geometry's own object first, then the parent's; a root without an object
		/// throws.
		/// </summary>
		internal virtual mGeoObject GetInternal()
		{
			if(m_InternalGeoObject != null)
				return m_InternalGeoObject;
			if(HasGeometryParent == true)
				return GeometryParent.GetInternal();

			throw new InvalidOperationException();
		}
		
		/// <summary>
		/// Subclasses may override this to give the object used for comparisons; by default it is
		/// the internal object.
		/// </summary>
		internal virtual mGeoObject RepresentativeGeoObject()
		{
			return GetInternal();
		}

		internal void SetInternal(mGeoObject geoObject) { m_InternalGeoObject = geoObject; }
		#endregion // Internal Methods
	}
}
