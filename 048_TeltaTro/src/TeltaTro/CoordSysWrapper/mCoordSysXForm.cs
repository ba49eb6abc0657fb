using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;



namespace TeltaTro.CoordSysWrapper
{

	public partial class mCoordSysXForm : IDisposable
	{
		unsafe private Ixbemex.CXFORM* m_pInternal;

		private bool m_bOwnInternal;


#if !CSTRICT__
		~mCoordSysXForm()
		{
			FinalizeNative();
		}

		private void FinalizeNative()
		{
			kew();
		}
#endif

		unsafe public void* GetUnManagedInternal()
		{
			return (void*)m_pInternal;
		}
		unsafe public void SetUnManagedInternal(void* pInternal)
		{
			SetUnManagedInternal(pInternal, false);
		}

		unsafe public static mCoordSysXForm InitCXFORM(mCoordSys pSys1, mCoordSys pSys2)
		{
			mCoordSysXForm xForm = null;
			Ixbemex.CXFORM* pXForm = Module1.jtr((Ixbemex.CSYS*)pSys1.GetUnManagedInternal(), (Ixbemex.CSYS*)pSys2.GetUnManagedInternal(), null);
			if (pXForm != null)
			{
				xForm = new mCoordSysXForm(pXForm);
			}
			GC.KeepAlive(pSys1);
			GC.KeepAlive(pSys2);
			return xForm;
		}

		unsafe public static mCoordSysXForm InitNoOpCXFORM()
		{
			Ixbemex.CXFORM* pXForm = Module1.jtt(null);
			if (pXForm != null)
			{
				return new mCoordSysXForm(pXForm);
			}
			return null;
		}


		unsafe private mCoordSysXForm(Ixbemex.CXFORM* pInternal)
		{
			m_bOwnInternal = true;
			m_pInternal = pInternal;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				kew();
			}
			else
			{
				kew();
			}

		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}
	};
}
