using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace TeltaTro.CoordSysWrapper
{
	// Implementation of mCSysUSNGrid
	internal partial class mCSysUSNGrid: IDisposable
	{
		unsafe private Ixbemex.CSYS* m_pSrcCSys;
		unsafe private Ixbemex.CSysUSNGrid* m_pCSysUSNGrid;

		unsafe public mCSysUSNGrid()
		{
			m_pSrcCSys = null;
			m_pCSysUSNGrid = null;
		}

#if !CSTRICT__
		~mCSysUSNGrid()
		{
			FinalizeNative();
		}

		private void FinalizeNative()
		{
			keu();
		}
#endif


		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				keu();
			}
			else
			{
				keu();
			}

		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}

	};
}
