using System;
using System.Collections;

namespace TeltaTro.Geometry
{
	using TeltaTro.CoordSysWrapper;
	using TeltaTro.GeoObjectWrapper;
using System.Linq;

	/// <summary>
	/// FeatureGeometry Collection
	/// </summary>
    public sealed class FeatureGeometryCollection : FeatureGeometry
        , IEnumerable
    {
        #region Private Fields

        /// <summary>
        /// Revision
        /// </summary>
        private int m_Revision;
		/// <summary>
		/// Created on the first editor request and then reused, so every caller shares one editor
		/// instance.
		/// </summary>
		private IFeatureGeometryCollectionEdit m_CollectionEdit;
		/// <summary>
		/// The three part wrappers are created lazily by their properties and reset to null
		/// whenever the underlying object is replaced.
		/// </summary>
		private MultiPoint m_MultiPoint;
		private MultiCurve m_MultiCurve;
		private MultiPolygon m_MultiPolygon;
		#endregion Private Fields

		#region Constructors

		/// <summary>
		/// Used internally to initialize the collection.
		/// </summary>
		internal FeatureGeometryCollection ( CoordSys coordSys, mGeoObject geoObject, bool bTransient)
			:base(coordSys, bTransient)
		{
			// Only an object already flagged as a collection is accepted; other object kinds are
			// rejected before any state is set.
			if (!geoObject.IsCollection())
				throw new ArgumentException ( TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) 
					+ TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeoObject"));

			this.Initialize ( geoObject );
		}

		/// <summary>
		/// Constructs the collection from FeatureGeometry[]
		/// </summary>
		public FeatureGeometryCollection (CoordSys coordSys, FeatureGeometry[] geometries)
			:base (coordSys, false)
		{
			// Parts are accumulated into this empty collection object, which holds at most one
			// region, one polyline and one multipoint part.
			mGeoObject tmpGeoObject = mGeoObject.CreateEmptyObj( eObjectType.MIEMPTYOBJ_COLLECTION );
			for ( int i=0; i< geometries.Length; i++)
			{
				if ( !geometries[i].IsValid )
					throw new ArgumentException ( TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) 
						+ TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", geometries[i].TypeName));

				mGeoObject sourceObject = geometries[i].GetInternal();

				// These are declared inside the loop, so the check below always finds
				// sourceCoordSys null and builds a new transform for every reprojected input.
				CoordSys sourceCoordSys= null;
				mCoordSysXForm cxform = null;
				if ( geometries[i].CoordSys != coordSys )
				{
					// Before reprojection the source is replaced by a new object, so Sys1ToSys2
					// changes that object rather than the input geometry's own.
					if ( sourceObject.IsClosed() )
						sourceObject = mGeoObject.CreateNodeObject ( sourceObject, true, 100 );
					else if ( sourceObject.IsLinear() )
						sourceObject = mGeoObject.CreateNodeObject ( sourceObject, false, 100 );
					else
						sourceObject = new mGeoObject(sourceObject);

					if ( sourceCoordSys != geometries[i].CoordSys) // avoid re-init cxform
					{
						sourceCoordSys = geometries[i].CoordSys;
						cxform = mCoordSysXForm.InitCXFORM(geometries[i].CoordSys.GetInternal(), coordSys.GetInternal());
					}
					sourceObject.Sys1ToSys2 ( cxform );
				}

				switch ( geometries[i].Type )
				{
					case GeometryType.Point:
					case GeometryType.MultiPoint:
						// A second point-like input is merged into the existing multipoint part;
						// the first one is set directly as the part.
						if ( tmpGeoObject.HasMpoint())
							tmpGeoObject = mGeoObject.CombineObjects(tmpGeoObject, sourceObject, coordSys.GetInternal());
						else
							tmpGeoObject.SetCollectionPart(sourceObject, true);
						break;
					
					case GeometryType.MultiCurve:
					case GeometryType.LegacyArc:
						if (tmpGeoObject.HasPline())
							tmpGeoObject = mGeoObject.CombineObjects(tmpGeoObject, sourceObject, coordSys.GetInternal());
						else
							tmpGeoObject.SetCollectionPart(sourceObject, true);
						break;
						
					case GeometryType.MultiPolygon:
					case GeometryType.Rectangle:
					case GeometryType.RoundedRectangle:
					case GeometryType.Ellipse:
						if ( tmpGeoObject.HasRegion())
							tmpGeoObject = mGeoObject.CombineObjects(tmpGeoObject, sourceObject, coordSys.GetInternal());
						else
							tmpGeoObject.SetCollectionPart(sourceObject, true);
						break;
					
					case GeometryType.FeatureGeometryCollection:
						// A nested collection is always merged, because it may carry any mix of
						// the three part kinds.
						tmpGeoObject = mGeoObject.CombineObjects(tmpGeoObject, sourceObject, coordSys.GetInternal());
						break;

					// Text cannot be placed in a collection; geometry types not listed above are
					// skipped.
					case GeometryType.LegacyText:
						throw new ArgumentException ( TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) 
							+ TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.NotWithText"));
				}
			}
			Initialize ( tmpGeoObject );
		}
		#endregion Constructors


		#region Internal Methods
		/// <summary>
		/// Initialize
		/// </summary>
		/// <param name="internalGeoObject"></param>
		private void Initialize ( mGeoObject internalGeoObject )
		{
			// Sets the new underlying object first, then clears the cached wrappers so none of
			// them refers to the previous object.
			SetInternal ( internalGeoObject );
			this.Initialize();
		}

		/// <summary>
		/// Initialize
		/// </summary>
		private void Initialize()
		{
			// Resets the revision together with the cached part wrappers whenever the underlying
			// object changes.
			m_Revision = 0;

			m_MultiPolygon = null;
			m_MultiCurve = null;
			m_MultiPoint=null;
		}

		/// <summary>
		/// Adds a geometry to the collection: it is merged into the part of its kind, as the
		/// constructor merges its inputs.
		/// </summary>
		internal void Add(FeatureGeometry featureGeometry)
		{
			CheckValid();
			int revision = m_Revision;
			FeatureGeometryCollection merged = new FeatureGeometryCollection(CoordSys, new FeatureGeometry[] { this, featureGeometry });
			Initialize(merged.GetInternal());
			m_Revision = revision + 1;
		}

		/// <summary>
		/// Removes the part at the given index from the collection.
		/// </summary>
		internal void Remove(int index)
		{
			CheckValid();
			// Resolves the index to a part before deleting, because the index-to-part mapping
			// depends on which parts are present.
			FeatureGeometry part = this[index];
			mGeoObject _go = GetInternal();
			switch (part.Type)
			{
				case GeometryType.MultiPolygon:
					_go.DeleteCollectionPart(eObjectType.MIREGIONOBJ);
					// The indexer has just created this wrapper if it was missing, so it is
					// non-null here; invalidating it makes any outside reference to the removed
					// part unusable.
					m_MultiPolygon.SetInvalid();
					m_MultiPolygon = null;
					break;
				case GeometryType.MultiCurve:
					_go.DeleteCollectionPart(eObjectType.MIPLINEOBJ);
					m_MultiCurve.SetInvalid();
					m_MultiCurve = null;
					break;
				case GeometryType.MultiPoint:
					_go.DeleteCollectionPart(eObjectType.MIMULTIPOINTOBJ);
					m_MultiPoint.SetInvalid();
					m_MultiPoint = null;
					break;
			}
			// Incremented after every removal so that open enumerators over the collection throw
			// on their next call.
			m_Revision++;
		}

		/// <summary>
		/// Gets the editor of the part at the given index.
		/// </summary>
		internal IGeometryEdit GetGeometryEdit(int index)
		{
			CheckValid();
			ThrowIfNotEditing();
			return this[index].GetGeometryEditor();
		}

		#endregion Internal Methods

		#region Internal Properties
		/// <summary>
		/// Revision
		/// </summary>
		internal int Revision
		{
			get
			{
				return m_Revision;
			}
		}

		#endregion Internal Properties


		#region Public Methods

        /// <summary>
        /// Return a new copy of the feature geometry
        /// </summary>
        public FeatureGeometryCollection CopyFeatureGeometryCollection()
        {
            // Both copy overloads refuse to run during editing, so a copy never captures a
            // half-finished edit.
            CheckValid();
            if (IsEditing)
                throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));
            // The copy gets its own underlying object and is built as non-transient, so later
            // edits to either geometry do not affect the other.
            mGeoObject geoObject = new mGeoObject(GetInternal());
            return new FeatureGeometryCollection(this.CoordSys, geoObject, false);
        }

        /// <summary>
        /// Return a new copy of the feature geometry in a different coord sys
        /// </summary>
        public FeatureGeometryCollection CopyFeatureGeometryCollection(CoordSys coordSys)
        {
            CheckValid();
            if (IsEditing)
                throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));
            mCoordSys sourceCoordSys = this.CoordSys.GetInternal();
            mCoordSys destCoordSys = coordSys.GetInternal();
            mGeoObject geoObject = new mGeoObject(GetInternal());
            // Only the copy is reprojected; this geometry keeps its own coordinate system.
            geoObject.Sys1ToSys2(sourceCoordSys, destCoordSys);
            return new FeatureGeometryCollection(coordSys, geoObject, false);
        }

        #endregion Public Methods

        #region Public Properties

        /// <summary>
        /// FeatureGeometryCount
        /// </summary>
        public int FeatureGeometryCount
		{
			get
			{
				CheckValid();
                // The count is 0 to 3, one for each part kind present; an empty collection gives
                // 0.
                int count = 0;
                mGeoObject _go = GetInternal();
                if (_go.HasRegion())
                    count++;
                if (_go.HasPline())
                    count++;
                if (_go.HasMpoint())
                    count++;
                return count;
			}
		}

		/// <summary>
		/// Determine if the collection contains a multipoint.
		/// </summary>
		public bool ContainsMultiPoint
		{
			get
			{
				CheckValid();
				return GetInternal().HasMpoint();
			}
		}

		/// <summary>
		/// Determine if the collection contains a multicurve.
		/// </summary>
		public bool ContainsMultiCurve
		{
			get
			{
				CheckValid();
				return GetInternal().HasPline();
			}
		}

		/// <summary>
		/// Determine if the collection contains a multipolygon.
		/// </summary>
		public bool ContainsMultiPolygon
		{
			get
			{
				CheckValid();
				return GetInternal().HasRegion();
			}
		}

		/// <summary>
		/// Get or sets the MultiPoint portion of the FeatureGeometryCollection
		/// </summary>
		internal MultiPoint MultiPoint
		{
			get
			{
				CheckValid();
				// Check if we have a multipoint.
				if ( GetInternal().HasMpoint())
				{
					if ( m_MultiPoint == null)
						m_MultiPoint = new MultiPoint ( this );
					return m_MultiPoint;
				}
				else
				{
					throw new InvalidOperationException();
				}
			}
			// The setter neither refreshes the cached wrapper nor bumps the revision.
			set
			{
				CheckValid();
				mGeoObject currGeoObject = GetInternal();
				mGeoObject newGeoObject = value.GetInternal();
				currGeoObject.SetCollectionPart ( newGeoObject, true );
			}
		}

		/// <summary>
		/// Get or sets the MultiCurve portion of the FeatureGeometryCollection
		/// </summary>
		internal MultiCurve MultiCurve
		{
			get
			{
				CheckValid();
				// Check if we have a multicurve.
				if ( GetInternal().HasPline())
				{
					if ( m_MultiCurve == null)
						m_MultiCurve = new MultiCurve ( this );
					return m_MultiCurve;
				}
				else
				{
					throw new InvalidOperationException();
				}
			}
			set
			{
				CheckValid();
				mGeoObject currGeoObject = GetInternal();
				mGeoObject newGeoObject = value.GetInternal();
				currGeoObject.SetCollectionPart ( newGeoObject, true );
			}
		}

		/// <summary>
		/// Get or sets the MultiPolygon portion of the FeatureGeometryCollection
		/// </summary>
		internal MultiPolygon MultiPolygon
		{
			get
			{
				CheckValid();
				// Check if we have a multipolygon.
				if ( GetInternal().HasRegion())
				{
					if ( m_MultiPolygon == null)
						m_MultiPolygon = new MultiPolygon ( this );
					return m_MultiPolygon;
				}
				else
				{
					throw new InvalidOperationException();
				}

			}
			set
			{
				CheckValid();
				mGeoObject currGeoObject = GetInternal();
				mGeoObject newGeoObject = value.GetInternal();
				currGeoObject.SetCollectionPart ( newGeoObject, true );
			}
		}

		/// <summary>
		/// Determines if the child is contained within this geometry.
		/// This includes the parent.
		/// </summary>
		/// <param name="geometry"></param>
		/// <returns></returns>
		public override bool ContainsChild(Geometry geometry)
		{
			CheckValid();
			geometry.CheckValid();

			switch ( geometry.Type )
			{
				case GeometryType.MultiPoint:
					// Part kinds are matched by reference to the cached wrappers, so a wrapper
					// that has not been created yet is never reported as contained.
					if ( m_MultiPoint != null && (object)m_MultiPoint == (object)geometry)
						return true;
					else
						return false;
				case GeometryType.MultiCurve:
					if ( m_MultiCurve != null && (object)m_MultiCurve == (object)geometry)
						return true;
					else
						return false;
				case GeometryType.MultiPolygon:
					if ( m_MultiPolygon != null && (object)m_MultiPolygon == (object)geometry)
						return true;
					else
						return false;
				case GeometryType.LineString:
					// A line string may belong to either a curve or a polygon part, so both are
					// checked in turn.
					if ( m_MultiCurve != null && m_MultiCurve.ContainsChild(geometry) )
						return true;
					if ( m_MultiPolygon != null && m_MultiPolygon.ContainsChild(geometry))
						return true;
					else
						return false;
				case GeometryType.Curve:
					if ( m_MultiCurve != null && m_MultiCurve.ContainsChild(geometry) )
						return true;
					else
						return false;
				case GeometryType.Ring:
				case GeometryType.Polygon:
					if ( m_MultiPolygon != null && m_MultiPolygon.ContainsChild(geometry))
						return true;
					else
						return false;
				default:
					return false;
			}
		}

		/// <summary>
		/// Returns an enumerartor for this FeatureGeometryCollection. 
		/// </summary>
		/// <returns></returns>
		public IFeatureGeometryEnumerator GetEnumerator()
		{
			CheckValid();
			// Return an enumerator.
			return new FeatureGeometryEnumerator(this, m_Revision );
		}

        IEnumerator IEnumerable.GetEnumerator()
        {
            CheckValid();
            return this.GetEnumerator();
        }

        #endregion Public Methods
        #region Public Properties


        /// <summary>
        /// Type
        /// </summary>
        public override GeometryType Type
		{
			get
			{
				return GeometryType.FeatureGeometryCollection;
			}
		}

		/// <summary>
		/// TypeName
		/// </summary>
		public override string TypeName
		{
			get
			{
				return "FeatureGeometryCollection";
			}
		}

		/// <summary>
		/// IsGeometryPart
		/// </summary>
		public override bool IsGeometryPart
		{
			get
			{
				CheckValid();
				return false;
			}
		}


        /// <summary>
        /// Is3D - returns true if any of the nodes of the geometry are 3 dimensional
        /// </summary>
        public override bool Is3D
        {
            get
            {
                // A range whose bounds are both NaN means no node carries a Z value; the same rule
                // applies to M below.
                DRange zRange = this.GetInternal().ZRange();
                return (!System.Double.IsNaN(zRange.min) || !System.Double.IsNaN(zRange.max));
            }
        }

        /// <summary>
        /// IsMeasured returns true if any of the nodes of the geometry are measured
        /// </summary>
        public override bool IsMeasured
        {
            get
            {
                DRange mRange = this.GetInternal().MRange();
                return (!System.Double.IsNaN(mRange.min) || !System.Double.IsNaN(mRange.max));
            }
        }

        /// <summary>
        /// Minimum and maximum Z values for the geometry
        /// </summary>
        public override DRange ZRange
        {
            get
            {
                return this.GetInternal().ZRange();
            }
        }

        /// <summary>
        /// Minimumm and maximum M values for the geometry
        /// </summary>
        public override DRange MRange
        {
            get
            {
                return this.GetInternal().MRange();
            }
        }


        /// <summary>
        /// IsEditable
        /// </summary>
        public override bool IsEditable
		{
			get
			{
				CheckValid();
				return true;
			}
		}

		/// <summary>
		/// GeometryDimension
		/// </summary>
		public override int GeometryDimension
		{
			get
			{
				CheckValid();
				mGeoObject _go = GetInternal();
                // Reports the highest dimension present: a region makes it 2 even when lines or
                // points are also present, and an empty collection gives 0.
                if (_go.HasRegion())
                    return 2;
                else if (_go.HasPline())
                    return 1;
                else
                    return 0;
			}
		}

		/// <summary>
		/// Indexer
		/// </summary>
		public FeatureGeometry this[int index]
		{
			get
			{
				CheckValid();
				// Index 0 to FeatureGeometryCount minus one, in the fixed order polygon, curve,
				// point, counting only the parts present. With a region and a multipoint but no
				// polyline, index 1 is the multipoint.
				if ( index < 0 || index >= FeatureGeometryCount )
					throw new IndexOutOfRangeException();
				mGeoObject _go = GetInternal();
				switch (index)
				{
					case 0:
                        if (_go.HasRegion())
                            return MultiPolygon;
                        if (_go.HasPline())
                            return MultiCurve;
                        if (_go.HasMpoint())
                            return MultiPoint;
                        throw new InvalidOperationException();
					case 1:
                        if (_go.HasRegion())
                        {
                            if (_go.HasPline())
                                return MultiCurve;
                            if (_go.HasMpoint())
                                return MultiPoint;
                            throw new InvalidOperationException();
                        }
                        else
                        {
                            if (_go.HasMpoint())
                                return MultiPoint;
                            throw new InvalidOperationException();
                        }
					case 2:
                        // Index 2 is reached only when all three parts exist, which makes it the
                        // multipoint.
                        return MultiPoint;
					default:
						throw new InvalidOperationException();
				}
			}
		}
		#endregion Public Properties


		#region Overrides

		/// <summary>
		/// Replaces the internal object of a transient geometry.
		/// </summary>
		internal override void ReplaceTransient(mGeoObject geoObject)
		{
			// Only a transient geometry may have its underlying object swapped.
			if ( !IsTransient )
				throw new InvalidOperationException();
			if ( !geoObject.IsCollection() )
				throw new ArgumentException ( TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.ReplaceTransient", TypeName) 
					+ TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeoObject"));
			// Existing part wrappers are invalidated before the swap so they cannot keep editing
			// the replaced object.
			if ( IsValid )
				SetInvalid();
			ReValidate ( geoObject );
			// Clears the cached parts and resets the revision so they match the new object.
			Initialize();
		}

		/// <summary>
		/// SetInvalid - Sets this <see cref="TeltaTro.Geometry.Geometry"/> to invalid
		/// </summary>
		internal override void SetInvalid()
		{
			if( IsValid )
			{
				// Parts are invalidated before the collection, so no cached part stays usable
				// after its parent is invalid.
				if ( m_MultiPolygon!= null )
					m_MultiPolygon.SetInvalid();
				if ( m_MultiCurve != null )
					m_MultiCurve.SetInvalid();
				if ( m_MultiPoint != null )
					m_MultiPoint.SetInvalid();

				base.SetInvalid();
			}
		}


		/// <summary>
		/// Gets the geometry editor for this geometry.
		/// </summary>
		/// <returns>The <see cref="IGeometryEdit"/> object that is the editor for this geometry</returns>
		public override IGeometryEdit GetGeometryEditor()
		{
			CheckValid();
			return this.GetFeatureGeometryCollectionEditor();
		}

		/// <summary>
		/// Gets the FeatureGeometryCollection editor
		/// </summary>
		/// <returns>The FeatureGeometryCollection editor</returns>
		public IFeatureGeometryCollectionEdit GetFeatureGeometryCollectionEditor()
		{
			CheckValid();
			if ( IsEditable )
			{
				if ( m_CollectionEdit == null )
					m_CollectionEdit = new FeatureGeometryCollectionEditImpl(this);
				// Requesting the editor starts edit mode; editing stays on until EditingComplete
				// is called.
				if ( !IsEditing )
					SetEditMode = true;
				return m_CollectionEdit;
			}
			else
				throw new InvalidOperationException ( TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.NotEditable", TypeName) );
		}
		#endregion

		#region Public Methods Overrides

		/// <summary>
		///  ends the editing on the geometry, invalidating all editors existing before this call. New geometry
		/// editors must then be created from this geometry after this call.
		/// Raises the <see cref="EditsMade"/> event once editing completes.
		/// </summary>
		public override void EditingComplete()
		{
			CheckValid();

			if ( IsEditing )
			{
				// Edit mode is turned off before the event is raised, so handlers see the geometry
				// as no longer being edited.
				SetEditMode = false;
				GeoObjectEditEventArgs e = new GeoObjectEditEventArgs ( eEditReason.ObjectFinished, 0, 0);
				EditsMade ( this, e);
				Finish();
			}
		}

		#endregion Public Methods Overrides
	}
}
