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
using TeltaTro.DBMSWrapper;
using TeltaTro.GeoDictionaryWrapper;
using TeltaTro.GeoObjectWrapper;




namespace TeltaTro.DataAccessWrapper
{
	public partial class mMITableEnumerator : IDisposable	
	{		

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:345
		/// <summary>
		/// Native enumerator handle, released by FreeUm.
		/// </summary>
		private unsafe EnumMITables* m_pEnumTables;		
#endif
#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:346
		/// <summary>
		/// Holds the engine so it stays alive for as long as this enumerator exists.
		/// </summary>
		private mMIDataAccessEngine m_pmDAEngine;
#endif
		
#if DUPLICATE_COPY // repeat of the constructor kept in 008_TeltaTro (Engine/CoreEngineException.cs)
		unsafe internal mMITableEnumerator(EnumMITables* pEnumTables,mMIDataAccessEngine pmDAEngine)
		{			
			m_pEnumTables = pEnumTables;
			m_pmDAEngine = pmDAEngine;
		}
#endif


		private void Free()
		{
			FreeUm();
		}


		/// <summary>
		/// Both paths call FreeUm, because the native handle has to be released whether or not
		/// Dispose was called explicitly.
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
			// Stops the finalizer from calling FreeUm a second time.
			GC.SuppressFinalize(this);
		}


	}

}
