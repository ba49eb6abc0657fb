/*
 * Enumerates the parts of a FeatureGeometryCollection, either all in order or by jumping to the
 * part of one kind. Parts sit at fixed positions: multipolygon first, then multicurve, then
 * multipoint, with absent kinds skipped, so each typed move works out its target index from which
 * kinds are present. Every move and every read of Current first compares the revision taken at
 * creation with the collection's, so a change through Add or Remove makes the enumerator throw.
 */
using System;
using System.Collections;

namespace TeltaTro.Geometry
{
	/// <summary>
	/// Enumerator, used when enumerating over a collection.
	/// </summary>
	internal class FeatureGeometryEnumerator : IFeatureGeometryEnumerator
	{
		#region Private Fields
		private int m_Index;
		private int m_Revision;
		private FeatureGeometryCollection m_Collection;
		#endregion Private Fields

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="collection"></param>
		/// <param name="revision"></param>
		internal FeatureGeometryEnumerator( FeatureGeometryCollection collection, int revision)
		{
			m_Revision = revision;
			m_Collection = collection;
			m_Index = -1;
		}
		#endregion Constructor

		#region IFeatureGeometryEnumerator Interface

		#region Methods
		/// <summary>
		/// MoveNext
		/// </summary>
		/// <returns></returns>
		public bool MoveNext()
		{
			CheckVersion();
			return ++m_Index < m_Collection.FeatureGeometryCount;
		}

		/// <summary>
		/// MoveNextMultiPoint
		/// </summary>
		/// <returns></returns>
		public bool MoveNextMultiPoint()
		{
			CheckVersion();
			if ( m_Collection.ContainsMultiPoint)
			{
				if ( ++m_Index <  m_Collection.FeatureGeometryCount )
				{
					if ( m_Collection.ContainsMultiPolygon && m_Collection.ContainsMultiCurve )
					{
						// With all three kinds present, the multipoint is at index 2. From -1, 0
						// or 1 the call lands on 2 and returns true; from 2 the increment reaches
						// 3, fails the outer test and ends the walk.
						if ( m_Index < 3)
						{
							m_Index = 2;
							return true;
						}
						else
						{
							m_Index = m_Collection.FeatureGeometryCount;
							return false;
						}
					}
					else if ( m_Collection.ContainsMultiPolygon || m_Collection.ContainsMultiCurve )
					{
						// With one other kind present, the multipoint is at index 1, so from -1 or
						// 0 the call lands on 1.
						if (m_Index < 2)
						{
							m_Index = 1;
							return true;
						}
						else
						{
							m_Index = m_Collection.FeatureGeometryCount;
							return false;
						}
					}
					else
					{
						// A multipoint on its own sits at index 0, which is reached only by moving
						// from -1.
						if ( m_Index == 0 )						
							return true;
						else
						{
							m_Index = m_Collection.FeatureGeometryCount;
							return false;
						}
					}
				}
			}

			// Parking the index at the count makes Current throw and makes every later move return
			// false.
			m_Index = m_Collection.FeatureGeometryCount;
			return false;
		}


		/// <summary>
		/// MoveNextMultiCurve
		/// </summary>
		/// <returns></returns>
		public bool MoveNextMultiCurve()
		{
			CheckVersion();
			if ( m_Collection.ContainsMultiCurve)
			{
				// The multicurve is at index 1 after a multipolygon, otherwise at 0, so the
				// increment must stay below 2. Example with both present: from -1 the call sets
				// the index to 1 and returns true; the next call reaches 2 and ends.
				if ( ++m_Index < 2)
				{
					if ( m_Collection.ContainsMultiPolygon )
					{
						m_Index = 1;
						return true;
					}
					else
					{
						if ( m_Index == 0 )						
							return true;
						else
						{
							m_Index = m_Collection.FeatureGeometryCount;
							return false;
						}
					}
				}
			}

			m_Index = m_Collection.FeatureGeometryCount;
			return false;
		}

		/// <summary>
		/// MoveNextMultiPolygon
		/// </summary>
		/// <returns></returns>
		public bool MoveNextMultiPolygon()
		{
			CheckVersion();
			if (  m_Collection.ContainsMultiPolygon)
			{
				// A multipolygon is always first when present, so only the move from -1 to 0
				// succeeds.
				if ( ++m_Index == 0)
					return true;
			}
			m_Index = m_Collection.FeatureGeometryCount;
			return false;
		}

		#endregion Methods
		#region	Properties
		/// <summary>
		/// Current
		/// </summary>
		public FeatureGeometry Current
		{
			get
			{
				CheckVersion();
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

		#endregion IFeatureGeometryEnumerator Interface

		#region Private Methods
		/// <summary>
		/// CheckVersion
		/// </summary>
		private void CheckVersion()
		{
			if (m_Revision != m_Collection.Revision)
				throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.EnumeratorObjModified"));
		}
		#endregion Private Methods
	}
}
