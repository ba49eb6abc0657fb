/*
 * Holds a native canvas pointer for managed code, with a flag saying whether the wrapper owns it,
 * and lets callers read it back untyped or attach another.
 */
#pragma warning disable 1591		// Inhibit no xmldoc warnings

// NOTE: legacy EMP 4.2 code does not conform to all .NET guidelines
#pragma warning disable 1591			// avoid "No XML" warnings
#pragma warning disable 108, 114		// avoid protected member should be new inheritence warnings

using System;

using C = TeltaTro.Engine;

namespace TeltaTro.WindowWrapper
{
	internal partial class mCanvas
	{
	// constructors and destructors
				
		//! internal
		public unsafe mCanvas( MICanvas * pInternal, System.Boolean bOwnInternal )
		{
			// The caller decides ownership; a null pointer is stored as given.
			m_bOwnInternal = bOwnInternal;
			m_pInternal = pInternal;
		}
	//-----------------------------------------------------------------

		//! internal
		public unsafe void * GetUnManagedInternal()
		{
			return (void *)m_pInternal;
		}

		//! internal
		public unsafe void SetUnManagedInternal( void * pInternal)
		{
			// Passes false as the second argument of the two-argument overload.
			SetUnManagedInternal(pInternal, false);
		}

		private unsafe MICanvas * m_pInternal;
		private System.Boolean m_bOwnInternal;
	}
}
