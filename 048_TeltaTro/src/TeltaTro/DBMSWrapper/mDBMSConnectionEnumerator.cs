using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;




namespace TeltaTro.DBMSWrapper
{
	public partial class mDBMSConnectionEnumerator : IDisposable	
	{ 

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:648
		/// <summary>
		/// Native connection enumerator.
		/// </summary>
		private unsafe EnumDBMSConnections*	m_pEnumConnections;
#endif
		

#if DUPLICATE_COPY // repeat of the constructor kept in 008_TeltaTro (Engine/CoreEngineException.cs)
		unsafe internal mDBMSConnectionEnumerator(EnumDBMSConnections * pEnumConnections)
		{
			
			m_pEnumConnections = pEnumConnections;
			
		}
#endif

		private void Free()
		{
			FreeUm();
		}   
		

		/// <summary>
		/// Both branches call FreeUm, so the finalizer path also releases the native enumerator.
		/// </summary>
		[HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]
        bool disposing)
		{
			if (disposing)
			{
					FreeUm();
			}
			else
			{
				FreeUm();
			}
		}


		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}


	}
}
