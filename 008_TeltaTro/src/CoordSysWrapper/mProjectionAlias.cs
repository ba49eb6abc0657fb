#pragma warning disable 1591		// Inhibit no xmldoc warnings

// NOTE: legacy EMP 4.2 code does not conform to all .NET guidelines
#pragma warning disable 1591			// avoid "No XML" warnings
#pragma warning disable 108, 114		// avoid protected member should be new inheritence warnings

using System;

using C = TeltaTro.Engine;

namespace TeltaTro.CoordSysWrapper
{
	internal partial class mProjectionAlias
	{
		//! internal
		public unsafe void * GetUnManagedInternal()
		{
			return (void *)m_pInternal;
		}

		//! internal
		public unsafe void SetUnManagedInternal( void * pInternal)
		{
			// A pointer attached this way is never owned by the wrapper.
			SetUnManagedInternal(pInternal, false);
		}

		//! internal
		public static unsafe mProjectionAlias CreateProjectionAlias()
		{
			// Returns null instead of a wrapper when native creation fails.
			ProjectionAlias * pInternal = Module.CreateProjectionAlias();
			
			if (null != pInternal)
				return new mProjectionAlias(pInternal);
			else
				return null;
		}

		//! internal
		// The engine API reads the codes as a list, like GetCRSCode and GetWKTCode: the native code,
		// when there is one (> 0), is its only item; no code gives an empty list. (This copy
		// returned the bare Int32.)
		public static unsafe System.Collections.ArrayList GetPOSCCode( mCoordSys pCSys )
		{
			// The code is taken straight from the native coordinate system; pCSys must not be
			// null.
			System.Int32 retc = Module.GetPOSCCode( (CSYS *)pCSys.GetUnManagedInternal() );
            // Keeps pCSys alive until the native call has finished using its pointer.
            System.GC.KeepAlive( pCSys );
			return CodeList( retc );
		}

		//! internal
		public static unsafe System.Collections.ArrayList GetSRIDCode( mCoordSys pCSys )
		{
			System.Int32 retc = Module.GetSRIDCode( (CSYS *)pCSys.GetUnManagedInternal() );
            System.GC.KeepAlive( pCSys );
			return CodeList( retc );
		}

		private static System.Collections.ArrayList CodeList( System.Int32 code )
		{
			System.Collections.ArrayList codes = new System.Collections.ArrayList();
			if ( code > 0 )
				codes.Add( code );
			return codes;
		}

		private unsafe mProjectionAlias( ProjectionAlias * pInternal )
		{
			// Objects made by CreateProjectionAlias are owned by this wrapper.
			m_bOwnInternal = true;
			m_pInternal = pInternal;
		}

		//-----------------------------------------------------------------
		// member variables
		private unsafe ProjectionAlias * m_pInternal;
		private System.Boolean m_bOwnInternal;
	}
}
