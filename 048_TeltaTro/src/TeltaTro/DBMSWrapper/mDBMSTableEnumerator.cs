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
using TeltaTro.GeoDictionaryWrapper;
using TeltaTro.GeoObjectWrapper;




namespace TeltaTro.DBMSWrapper
{
	public partial class mDBMSTableEnumerator : IDisposable	
	{ 

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:591
		/// <summary>
		/// Native table enumerator, released through FreeUm.
		/// </summary>
		private unsafe EnumDBMSTables*	m_pEnumTables;
#endif
		

#if DUPLICATE_COPY // repeat of the constructor kept in 008_TeltaTro (Engine/CoreEngineException.cs)
	    unsafe internal mDBMSTableEnumerator(EnumDBMSTables * pEnumTables)		
		{
			
			m_pEnumTables = pEnumTables;
			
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
			// Prevents a second FreeUm from the finalizer.
			GC.SuppressFinalize(this);
		}


	}
}
