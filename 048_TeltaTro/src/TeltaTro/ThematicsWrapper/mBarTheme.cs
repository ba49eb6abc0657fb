using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace TeltaTro.ThematicsWrapper
{
	//Implementation of mBarTheme
	internal partial class mBarTheme: mMultiVariableTheme
	{
#if DUPLICATE_COPY // repeat of the member kept in mBarTheme.cs:14
		unsafe private Ixbemex.BarTheme* m_pTheme;
#endif

#if !CSTRICT__
		~mBarTheme()
		{
			FinalizeNative();
		}

		private void FinalizeNative()
		{
		}
#endif


#if DUPLICATE_COPY // repeat of the member kept in mBarTheme.cs:16
		unsafe internal Ixbemex.BarTheme* GetBarTheme()
		{
			return m_pTheme;
		}
#endif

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
