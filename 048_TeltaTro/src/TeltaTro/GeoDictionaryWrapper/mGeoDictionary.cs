using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Web;
using TeltaTro.ApplicationWrapper;
using TeltaTro.Data;
using TeltaTro.MetadataWrapper;
using TeltaTro.Styles;
using TeltaTro.Wms.Client;
using TeltaTro.AllTypeWrapper;
using TeltaTro.AreaStyleWrapper;
using TeltaTro.AreaStyleWrapper.Fill;
using TeltaTro.AreaStyleWrapper.Finish;
using TeltaTro.AreaStyleWrapper.FinishMargin;
using TeltaTro.DataAccessWrapper;
using TeltaTro.DBMSWrapper;
using TeltaTro.GeoObjectWrapper;
using TeltaTro.GeosetWrapper;
using TeltaTro.GeosetXMLWrapper;
using TeltaTro.LegendWrapper;
using TeltaTro.LineStyleWrapper;
using TeltaTro.Mapper3DWrapper;
using TeltaTro.MapperWrapper;
using TeltaTro.PointStyleWrapper;
using TeltaTro.RasterWrapper;
using TeltaTro.RasterWrapper.Processing;
using TeltaTro.RegionWrapper;
using TeltaTro.SymbolStyleWrapper;
using TeltaTro.TextStyleWrapper;




namespace TeltaTro.GeoDictionaryWrapper
{
	internal partial class mGeoDictionary : IDisposable	
	{		
    
#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:916
		/// <summary>
		/// Owned native dictionary, created in the constructor and released through FreeUm.
		/// </summary>
		unsafe private GeoDictionary *	m_pInternal;
#endif
		
#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:917
		private string m_FilePath;
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:919
		/// <summary>
		/// The native dictionary is created with a null argument, and the file path stays null
		/// until it is set elsewhere.
		/// </summary>
		unsafe internal mGeoDictionary()			
		{			
			m_pInternal = global::UnsafeNativeMethods.__cNewGeoDictionary(null);
			m_FilePath = null;
			System.GC.KeepAlive(this);

		}
#endif

		private void Free()
		{
			FreeUm();
		}

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:929
		public string GetFilePath()
		{
			return m_FilePath;
		}
#endif

		/// <summary>
		/// Both branches call FreeUm, so the native dictionary is released even without an explicit
		/// Dispose.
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
