/*
 * Provides the edit interface of a MultiPolygon and an enumerator over the editors of its
 * polygons. MultiPolygonEditImpl keeps no state beyond the MultiPolygon it wraps. Reads and
 * transforms call ThrowIfNotEditing first, while AddPolygon, RemovePolygon, Clear and the indexer
 * hand straight to the MultiPolygon. PolygonEditEnumerator counts and indexes through this editor
 * and takes the MultiPolygon's revision at creation; once that revision changes, MoveNext and
 * Current throw.
 */
namespace TeltaTro.Geometry
{
	using System;
	using TeltaTro.GeoObjectWrapper;
	using System.Resources;
    using System.Collections;

    /// <summary>
    /// IMultiPolygongEdit implementation
    /// </summary>
    internal class MultiPolygonEditImpl : IMultiPolygonEdit
    {
        #region Private Fields
        /// <summary>
        /// The polygon set being edited; changes made here act on this same object.
        /// </summary>
        private MultiPolygon m_MultiPolygon;
		#endregion Private Fields

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="multiPolygon"></param>
		internal MultiPolygonEditImpl ( MultiPolygon multiPolygon )
		{
			m_MultiPolygon = multiPolygon;
		}
		#endregion Constructor

		#region	IGeometryEdit Interface

		#region Properties

		/// <summary>
		/// MultiPolygon
		/// </summary>
		public MultiPolygon MultiPolygon
		{
			get
			{
				return m_MultiPolygon;
			}
		}

		/// <summary>
		/// Geometry
		/// </summary>
		public Geometry Geometry
		{
			get
			{
				return m_MultiPolygon;
			}
		}

		/// <summary>
		/// CoordSys
		/// </summary>
		public CoordSys CoordSys
		{
			get
			{
				// Throws unless the MultiPolygon is in edit mode; the properties and transforms
				// below check the same way.
				m_MultiPolygon.ThrowIfNotEditing();

				return m_MultiPolygon.CoordSys;
			}
		}

		/// <summary>
		/// Bounds
		/// </summary>
		public DRect Bounds
		{
			get
			{
				m_MultiPolygon.ThrowIfNotEditing();

				return m_MultiPolygon.Bounds;
			}
		}

		/// <summary>
		/// Type
		/// </summary>
		public GeometryType Type
		{
			get
			{
				m_MultiPolygon.ThrowIfNotEditing();

				return m_MultiPolygon.Type;
			}
		}
		#endregion Properties

		#region Methods
		/// <summary>
		/// OffsetByXY
		/// </summary>
		public void OffsetByXY(double deltaX, double deltaY, DistanceUnit unit, DistanceType type)
		{
            m_MultiPolygon.ThrowIfNotEditing();

            m_MultiPolygon.OffsetByXY( deltaX, deltaY, unit, type);
		}

		/// <summary>
		/// OffsetByAngle
		/// </summary>
		public void OffsetByAngle(double angle, double distance, DistanceUnit unit, DistanceType type)
		{
            m_MultiPolygon.ThrowIfNotEditing();

            m_MultiPolygon.OffsetByAngle( angle, distance, unit, type );
		}

		/// <summary>
		/// Rotate
		/// </summary>
		public void Rotate(DPoint anchorPoint, double angle)
		{
            m_MultiPolygon.ThrowIfNotEditing();

            m_MultiPolygon.Rotate( anchorPoint, angle );
		}

        /// <summary>
        /// AddPolygon
        /// </summary>
        public void AddPolygon( CurveSegmentType type, DPoint[] points)
        {
			// Takes the whole array as one polygon's nodes, with no Z or M values. The overloads
			// below differ only in which of these defaults they replace.
			m_MultiPolygon.AddPolygon( type, points, null, null, points.Length);
        }

        /// <summary>
        /// AddPolygon
        /// </summary>
        public void AddPolygon( CurveSegmentType type, DPoint[] points, int numNodes)
        {
            // Same as the two-argument form, except that the caller gives the node count instead
            // of points.Length.
            m_MultiPolygon.AddPolygon( type, points, null, null, numNodes);
        }

        /// <summary>
        /// AddPolygon
        /// </summary>
        public void AddPolygon( CurveSegmentType type, DPoint[] points, double[] zValues, double[] mValues)
        {
            // Passes the Z and M arrays through unchanged and takes the node count from
            // points.Length.
            m_MultiPolygon.AddPolygon( type, points, zValues, mValues, points.Length);
        }

        /// <summary>
        /// AddPolygon
        /// </summary>
        public void AddPolygon( CurveSegmentType type, DPoint[] points, double[] zValues, double[] mValues, int numNodes)

        {
            m_MultiPolygon.AddPolygon( type, points, zValues, mValues, numNodes);
        }

		/// <summary>
		/// AddPolygon
		/// </summary>
		public void AddPolygon( Ring ring )
		{
			// The Ring and Polygon overloads pass a geometry object rather than raw points.
			m_MultiPolygon.AddPolygon( ring );
		}

		/// <summary>
		/// AddPolygon
		/// </summary>
		public void AddPolygon( Polygon polygon )
		{
			m_MultiPolygon.AddPolygon( polygon );
		}

		/// <summary>
		/// RemovePolygon
		/// </summary>
		public void RemovePolygon( int index )
		{
			m_MultiPolygon.RemovePolygon( index );
		}

		/// <summary>
		/// Clear
		/// </summary>
		public void Clear()
		{
			// Removes from the last index down to 0, so each index is still in range when its turn
			// comes, even if a removal shifts the polygons after it. With three polygons the calls
			// are 2, 1, 0; with none the loop does not run.
			for (int i = m_MultiPolygon.PolygonCount - 1; i >= 0; i--)
			{
				m_MultiPolygon.RemovePolygon(i);
			}
		}
		#endregion Methods

		#endregion IGeometryEdit Interface

		#region IMultiPolygonEdit Interface

		#region Properties

		/// <summary>
		/// this
		/// </summary>
		public IPolygonEdit this[int index]
		{
			get
			{
				// Forwards straight to the MultiPolygon, with no check of its own.
				return m_MultiPolygon.GetPolygonEdit( index );
			}
		}

		/// <summary>
		/// PolygonCount
		/// </summary>
		public int PolygonCount
		{
			get
			{
				m_MultiPolygon.ThrowIfNotEditing();

				return m_MultiPolygon.PolygonCount;
			}
		}

		#endregion Properties

		#region Methods
		/// <summary>
		/// GetEnumerator
		/// </summary>
		public IPolygonEditEnumerator GetEnumerator()
		{
			m_MultiPolygon.ThrowIfNotEditing();

			// The revision is read now and kept by the enumerator, which compares it on every
			// MoveNext and Current.
			return new PolygonEditEnumerator( this, m_MultiPolygon.Revision );
		}

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
		#endregion Methods
		#endregion IMultiPolygonEdit Interface

		#region Internal Properties
		/// <summary>
		/// Revision
		/// </summary>
		internal int Revision
		{
			get
			{
				// Forwards the MultiPolygon's revision so that PolygonEditEnumerator can compare
				// against the live value while holding only this editor.
				return m_MultiPolygon.Revision;
			}
		}

		#endregion internal Properties

		#region Z and M Properties

		/// <summary>
		/// Is3D
		/// </summary>
		public bool Is3D
		{
			get
			{
				// Asks the internal object for Z directly, where the collection editor instead
				// tests its Z range for NaN ends.
				return m_MultiPolygon.GetInternal().HasZ();
			}
		}


		/// <summary>
		/// IsMeasured
		/// </summary>
		public bool IsMeasured
		{
			get
			{
				return m_MultiPolygon.GetInternal().HasM();
			}
		}

		/// <summary>
		/// ZRange
		/// </summary>
		public DRange ZRange
		{
			get
			{
				return m_MultiPolygon.GetInternal().ZRange();
			}
		}

		/// <summary>
		/// MRange
		/// </summary>
		public DRange MRange
		{
			get
			{
				return m_MultiPolygon.GetInternal().MRange();
			}
		}
		#endregion Z and M Properties
	}


	/// <summary>
	/// Enumerator, used when enumerating over a collection.
	/// </summary>
	internal class PolygonEditEnumerator : IPolygonEditEnumerator
	{
		#region Private Fields
		private int m_Index;
		private int m_Revision;
		/// <summary>
		/// Holds the editor, not the MultiPolygon, so counting goes through the editor's edit-mode
		/// check and indexing returns polygon editors.
		/// </summary>
		private MultiPolygonEditImpl m_MultiPolygon;
		#endregion Private Fields

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		internal PolygonEditEnumerator( MultiPolygonEditImpl multiPolygon, int revision)
		{
			m_Revision = revision;
			m_MultiPolygon = multiPolygon;
			m_Index = -1;
		}
		#endregion Constructor

		#region IPolygonEditEnumerator Members
		/// <summary>
		/// MoveNext
		/// </summary>
		/// <returns></returns>
		public bool MoveNext()
		{
			CheckVersion();
			// Pre-increments from -1, so with two polygons the calls give true, true, false.
			return ++m_Index < m_MultiPolygon.PolygonCount;
		}

		/// <summary>
		/// Current
		/// </summary>
		public IPolygonEdit Current
		{
			get
			{
				CheckVersion();
				// Throws before the first MoveNext and once MoveNext has passed the last polygon.
				if ( m_Index < 0 || m_Index >= m_MultiPolygon.PolygonCount )
					throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.EnumeratorCurrent"));

				return m_MultiPolygon[m_Index];
			}
		}
		#endregion IPolygonEditEnumerator Members


        #region IEnumerator Members

        object System.Collections.IEnumerator.Current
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

        #endregion IEnumerator Members

		#region Private Methods
		/// <summary>
		/// CheckVersion
		/// </summary>
		private void CheckVersion()
		{
			if (m_Revision != m_MultiPolygon.Revision)
				throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.EnumeratorObjModified"));
		}
		#endregion Private Methods
	}
}
