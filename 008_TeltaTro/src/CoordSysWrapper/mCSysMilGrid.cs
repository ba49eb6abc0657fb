#pragma warning disable 1591		// Inhibit no xmldoc warnings

// NOTE: legacy EMP 4.2 code does not conform to all .NET guidelines
#pragma warning disable 1591			// avoid "No XML" warnings
#pragma warning disable 108, 114		// avoid protected member should be new inheritence warnings


using C = TeltaTro.Engine;

namespace TeltaTro.CoordSysWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/mCSysMilGrid.cs
	//-----------------------------------------------------------------
	internal class mCSysMilGrid
	{
		//-----------------------------------------------------------------
		// constructors and destructors
		public unsafe mCSysMilGrid()
		{
			//"construct the managed wrapper"
			m_pSrcCSys = null;
			// Both native pointers start null and nothing shown assigns them, so code must not
			// assume they are set.
			m_pCSysMilGrid = null;
		}
	    //-----------------------------------------------------------------
		// member variables
		private unsafe CSYS * m_pSrcCSys;
		private unsafe CSysMilGrid * m_pCSysMilGrid;
	}
#endif
}
