#pragma warning disable 1591		// Inhibit no xmldoc warnings

// NOTE: legacy EMP 4.2 code does not conform to all .NET guidelines
#pragma warning disable 1591			// avoid "No XML" warnings
#pragma warning disable 108, 114		// avoid protected member should be new inheritence warnings

using System;

using C = TeltaTro.Engine;

namespace TeltaTro.CoordSysWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/CoordSysWrapper/mCoordSysXForm.cs
	public partial class mCoordSysXForm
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

		//! public
		public static unsafe mCoordSysXForm InitCXFORM( mCoordSys pSys1, mCoordSys pSys2 )
		{
			mCoordSysXForm pret = null;

            // Builds a transform between the two coordinate systems; both arguments must be
            // non-null, and the result is null if native creation fails.
            CXFORM * pInternal = Module.InitCXFORM((CSYS *)pSys1.GetUnManagedInternal(),
												   (CSYS *)pSys2.GetUnManagedInternal(),
												   0);

			if (null != pInternal)
				pret = new mCoordSysXForm(pInternal);

			// Keeps both coordinate systems alive until the native transform has been built from
			// their pointers.
			System.GC.KeepAlive(pSys1);
			System.GC.KeepAlive(pSys2);

			return pret;
		}

		//! public
		public static unsafe mCoordSysXForm InitNoOpCXFORM()
		{
			// A no-op transform; returns null if native creation fails.
			CXFORM * pInternal = Module.InitNoOpCXFORM(0);
			
			if (null != pInternal)
				return new mCoordSysXForm(pInternal);
			else
				return null;
		}

		//private
		private unsafe mCoordSysXForm( CXFORM * pInternal )
		{
			// Transforms created by the static factories are owned by this wrapper.
			m_bOwnInternal = true;
			m_pInternal = pInternal;
		}
		
		//-----------------------------------------------------------------
		// member variables
		private unsafe CXFORM * m_pInternal;
		private System.Boolean m_bOwnInternal;
	}
#endif
}
