/*
 * Walks the segments of a CurveSegmentList in index order and returns the segments themselves. It
 * records the list's Revision when created, and MoveNext and Current throw
 * InvalidOperationException once the list's Revision differs. Current also throws before the first
 * MoveNext or past the end.
 */
namespace TeltaTro.Geometry
{
	using System;
	using System.Collections;
	using TeltaTro.Engine;

	//-----------------------------------------------------------------------------------------------------
	// Class : CurveSegmentEnumerator  
	//-----------------------------------------------------------------------------------------------------

	internal class CurveSegmentEnumerator : ICurveSegmentEnumerator
	{
		private int m_Index;
		private int m_Revision;
		private CurveSegmentList m_Curve;

		internal CurveSegmentEnumerator( CurveSegmentList curve, int revision ) 
			: base()
		{
			m_Revision = revision;
			m_Curve = curve;
			m_Index = -1;
		}

		// 
		// From IEnumerator
		// 

		public bool MoveNext()
		{
			CheckVersion();

			// Increments first, then compares: with 2 segments MoveNext returns true, true, then
			// false.
			return ( ++ m_Index ) < m_Curve.CurveSegmentCount;
		}

		public CurveSegment Current
		{
			get 
			{
				CheckVersion();
	           
				if ( m_Index < 0 || m_Index >= m_Curve.CurveSegmentCount )
				{
					throw new InvalidOperationException( Session.Current.Resources.GetString( "TeltaTro.Geometry.EnumeratorCurrent" ) );
				}
	            
				return m_Curve[ m_Index ];
			}
		}

		object IEnumerator.Current
		{
			get	
			{ 
				return Current;
			}
		}

		public void Reset()
		{
			m_Index = -1;
		}
        
		private void CheckVersion()
		{
			if ( m_Revision != m_Curve.Revision )
			{
				throw new InvalidOperationException( Session.Current.Resources.GetString( "TeltaTro.Geometry.EnumeratorObjModified" ) );
			}
		}
	}
}
