/*
 * Gives a FeatureGeometryCollection an edit interface and an enumerator over the editors of its
 * parts. FeatureGeometryCollectionEditImpl keeps no state beyond the collection it wraps and
 * forwards each call to it, most of them after ThrowIfNotEditing, so the editor works only while
 * the collection is in edit mode. FeatureGeometryEditEnumerator walks the parts by index through
 * the editor's count and indexer. On each step it compares the revision it took at creation with
 * the collection's current one, and Add and Remove both raise that revision, so either of them
 * ends a running enumeration with an exception.
 */
using System;
using System.Text;
using System.Collections;

namespace TeltaTro.Geometry
{
	/// <summary>
	/// FeatureGeometryCollectionEditImpl
	/// </summary>
	internal class FeatureGeometryCollectionEditImpl : IFeatureGeometryCollectionEdit
	{
		#region Private Fields

		/// <summary>
		/// The edited collection; every member reads or changes this object rather than holding
		/// data of its own.
		/// </summary>
		private FeatureGeometryCollection m_Collection;

		#endregion Private Fields
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="collection"></param>
		internal FeatureGeometryCollectionEditImpl(FeatureGeometryCollection collection)
		{
			m_Collection = collection;
		}
		#endregion Constructor

		#region IGeometryEdit
		#region Properties
		/// <summary>
		/// FeatureGeometryCollection
		/// </summary>
		public FeatureGeometryCollection FeatureGeometryCollection
		{
			get
			{
				return m_Collection;
			}
		}

		/// <summary>
		/// Geometry
		/// </summary>
		public Geometry Geometry
		{
			get
			{
				// Returns the same object as FeatureGeometryCollection, typed as the base Geometry
				// for callers that see only IGeometryEdit.
				return m_Collection;
			}
		}

		/// <summary>
		/// CoordSys
		/// </summary>
		public CoordSys CoordSys
		{
			get
			{
				// Throws unless the collection is in edit mode, as the other checked members do;
				// the collection enters that mode when its editor is fetched.
				m_Collection.ThrowIfNotEditing();
				return m_Collection.CoordSys;
			}
		}

		/// <summary>
		/// Bounds
		/// </summary>
		public DRect Bounds
		{
			get
			{
				m_Collection.ThrowIfNotEditing();
				return m_Collection.Bounds;
			}
		}

		/// <summary>
		/// Type
		/// </summary>
		public GeometryType Type
		{
			get
			{
				m_Collection.ThrowIfNotEditing();
				return m_Collection.Type;
			}
		}
		#endregion Properties

		#region Methods
		/// <summary>
		/// OffsetByXY
		/// </summary>
		public void OffsetByXY(double deltaX, double deltaY, DistanceUnit unit, DistanceType type)
		{
			m_Collection.ThrowIfNotEditing();
			// Applies the offset to the collection object as a whole rather than part by part.
			m_Collection.OffsetByXY(deltaX, deltaY, unit, type );
		}

		/// <summary>
		/// OffsetByAngle
		/// </summary>
		public void OffsetByAngle(double angle, double distance, DistanceUnit unit, DistanceType type)
		{
			m_Collection.ThrowIfNotEditing();
			m_Collection.OffsetByAngle ( angle, distance, unit, type  );
		}

		/// <summary>
		/// Rotate
		/// </summary>
		public void Rotate(DPoint anchorPoint, double angle)
		{
			m_Collection.ThrowIfNotEditing();
			m_Collection.Rotate ( anchorPoint, angle );
		}

		#endregion Methods
		#endregion IGeometryEdit

		#region IFeatureGeometryCollectionEdit
		#region Properties

		/// <summary>
		/// FeatureGeometryCount
		/// </summary>
		public int FeatureGeometryCount
		{
			get
			{
				m_Collection.ThrowIfNotEditing();
				// Counts the kinds of part present, from 0 to 3: one each for polygons, curves and
				// points, not the number of single shapes.
				return m_Collection.FeatureGeometryCount;
			}
		}

		/// <summary>
		/// this
		/// </summary>
		public IGeometryEdit this[int index]
		{
			get
			{
				m_Collection.ThrowIfNotEditing();
				// The collection checks validity and edit mode again, then returns the part's own
				// editor. Parts are ordered multipolygon, multicurve, multipoint, with absent
				// kinds skipped, so with only polygons and points, index 1 gives the multipoint's
				// editor.
				return m_Collection.GetGeometryEdit(index);
			}
		}
		#endregion Properties

		#region Methods

		/// <summary>
		/// Add
		/// </summary>
		public void Add(FeatureGeometry featureGeometry)
		{
			// There is no edit-mode check here. The collection merges the geometry through its
			// array constructor, replaces its internal object and raises the revision by one,
			// which makes open enumerators throw.
			m_Collection.Add ( featureGeometry );
		}

		/// <summary>
		/// Remove
		/// </summary>
		public void Remove(int index)
		{
			// Deletes the whole part of that kind (all polygons, all curves or all points),
			// invalidates its cached wrapper and raises the revision.
			m_Collection.Remove(index);
		}
		#endregion Methods
		#endregion IFeatureGeometryCollectionEdit

		#region IEnumerator

		/// <summary>
		/// GetEnumerator
		/// </summary>
		public IFeatureGeometryEditEnumerator GetEnumerator()
		{
			m_Collection.ThrowIfNotEditing();
			// The enumerator keeps this revision, so any later Add or Remove makes its next step
			// throw.
			return new FeatureGeometryEditEnumerator(this, m_Collection.Revision );
		}

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
		#endregion IEnumerator

		#region Internal Properties
		/// <summary>
		/// Revision
		/// </summary>
		internal int Revision
		{
			get
			{
				return m_Collection.Revision;
			}
		}
		#endregion Internal Properties

		#region Z and M Properties
			/// <summary>
			/// Is3D
			/// </summary>
			public bool Is3D
			{
				get
				{
					DRange zRange = this.m_Collection.GetInternal().ZRange();
					// A Z range whose two ends are both NaN means no node has Z; one real end is
					// enough for true. Like the other Z and M members, this reads the internal
					// object without an edit-mode check.
					return (!Double.IsNaN(zRange.min) || !Double.IsNaN(zRange.max));
				}
			}


			/// <summary>
			/// IsMeasured
			/// </summary>
			public bool IsMeasured
			{
				get
				{
					DRange mRange = this.m_Collection.GetInternal().MRange();
					return (!Double.IsNaN(mRange.min) || !Double.IsNaN(mRange.max));
				}
			}

			/// <summary>
			/// ZRange
			/// </summary>
			public DRange ZRange
			{
				get
				{
					return this.m_Collection.GetInternal().ZRange();
				}
			}

			/// <summary>
			/// MRange
			/// </summary>
			public DRange MRange
			{
				get
				{
					return this.m_Collection.GetInternal().MRange();
				}
			}
		#endregion Z and M Properties
	}


	/// <summary>
	/// FeatureGeometryEditEnumerator
	/// </summary>
	internal class FeatureGeometryEditEnumerator : IFeatureGeometryEditEnumerator
	{
		#region Private Fields
		/// <summary>
		/// Starts at -1, before the first part; a short is ample because the count of kinds never
		/// exceeds 3.
		/// </summary>
		private short m_Index;
		private int m_Revision;
		private FeatureGeometryCollectionEditImpl m_Collection;
		#endregion Private Fields

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		internal FeatureGeometryEditEnumerator( FeatureGeometryCollectionEditImpl collection, int revision)
		{
			m_Revision = revision;
			m_Collection = collection;
			m_Index = -1;
		}
		#endregion Constructor

		#region IFeatureGeometryEditEnumerator Interface

		#region Methods

		/// <summary>
		/// MoveNext
		/// </summary>
		/// <returns></returns>
		public bool MoveNext()
		{
			CheckVersion();
			// Pre-increments, so the first call moves from -1 to 0; with two parts the calls
			// return true, true, false.
			return ++m_Index < m_Collection.FeatureGeometryCount;
		}
		#endregion Methods

		#region Properties
		/// <summary>
		/// Current
		/// </summary>
		public IGeometryEdit Current
		{
			get
			{
				CheckVersion();
				// Throws before the first MoveNext and after MoveNext has passed the last part.
				if ( m_Index < 0 || m_Index >= m_Collection.FeatureGeometryCount )
					throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.EnumeratorCurrent"));

				return m_Collection[m_Index];
			}
		}

        /// <summary>
        /// Current (IEnumerator)
        /// </summary>
        object IEnumerator.Current
        {
            get { return Current; }
        }

        /// <summary>
		/// Reset
		/// </summary>
		public void Reset()
		{
			m_Index = -1;
		}

		#endregion Properties
		#endregion IFeatureGeometryEditEnumerator Interface

		#region Private Methods
		/// <summary>
		/// CheckVersion
		/// </summary>
		private void CheckVersion()
		{
			// The collection raises its revision on Add and Remove, so any mismatch means the
			// parts changed after this enumerator was made.
			if (m_Revision != m_Collection.Revision)
				throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.EnumeratorObjModified"));
		}
		#endregion Private Methods
	}
}
