using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace TeltaTro.CoordSysWrapper
{
	// Implementation of mCSysMilGrid
	internal partial class mCSysMilGrid: IDisposable
	{
		unsafe private Ixbemex.CSYS* m_pSrcCSys;
		unsafe private Ixbemex.CSysMilGrid* m_pCSysMilGrid;

		unsafe public mCSysMilGrid()
		{
			m_pSrcCSys = null;
			m_pCSysMilGrid = null;
		}

#if !CSTRICT__
		~mCSysMilGrid()
		{
			FinalizeNative();
		}

		private void FinalizeNative()
		{
			kem();
		}
#endif


		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				kem();
			}
			else
			{
				kem();
			}

		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}

	};
}
