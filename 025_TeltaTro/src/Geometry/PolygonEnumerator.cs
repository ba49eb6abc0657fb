/*
 * Enumerates the polygons of a MultiPolygon by index. It starts before the first polygon, at -1,
 * and on each MoveNext and Current compares the revision it was given with the MultiPolygon's
 * current one, throwing once they differ.
 */
namespace TeltaTro.Geometry
{
	using System;
	using System.Collections;

	/// <summary>
	/// Enumerator, used when enumerating over a collection.
	/// </summary>
	internal class PolygonEnumerator : IPolygonEnumerator
	{
		#region Private Fields
		private int m_Index;
		private int m_Revision;
		private MultiPolygon m_PolygonList;
		#endregion Private Fields

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="polygonList"></param>
		/// <param name="revision"></param>
		internal PolygonEnumerator( MultiPolygon polygonList, int revision)
		{
			m_Revision = revision;
			m_PolygonList = polygonList;
			m_Index = -1;
		}
		#endregion Constructor

		#region IPolygonEnumerator Members
		/// <summary>
		/// MoveNext
		/// </summary>
		/// <returns></returns>
		public bool MoveNext()
		{
			CheckVersion();
			// Pre-increments from -1, so with one polygon the calls give true, then false.
			return ++m_Index < m_PolygonList.PolygonCount;
		}

		/// <summary>
		/// Current
		/// </summary>
		public Polygon Current
		{
			get
			{
				CheckVersion();
				// Only the lower bound is tested here; an index at or past the count goes to the
				// MultiPolygon's indexer as it is.
				if ( m_Index < 0 )
					throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.EnumeratorCurrent"));

				return m_PolygonList[m_Index];
			}
		}
        #endregion IPolygonEnumerator Members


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
			if (m_Revision != m_PolygonList.Revision)
				throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.EnumeratorObjModified"));
		}
		#endregion Private Methods
	}
}
