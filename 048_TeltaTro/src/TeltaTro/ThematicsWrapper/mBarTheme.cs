using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace TeltaTro.ThematicsWrapper
{
	//Implementation of mBarTheme
	internal class mBarTheme: mMultiVariableTheme
	{
		unsafe private Ixbemex.BarTheme* m_pTheme;

#if !CSTRICT__
		~mBarTheme()
		{
			FinalizeNative();
		}

		private void FinalizeNative()
		{
		}
#endif


		unsafe internal Ixbemex.BarTheme* GetBarTheme()
		{
			return m_pTheme;
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{

				}
				finally
				{
					base.Dispose(disposing);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
		}


	}
}
