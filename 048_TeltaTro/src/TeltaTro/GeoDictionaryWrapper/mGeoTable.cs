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
	internal partial class mGeoTable : IDisposable	
	{
#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:895
		/// <summary>
		/// Native geo table, released through FreeUm.
		/// </summary>
		unsafe private CGeoTable * m_pInternal;
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:896
       	/// <summary>
       	/// Search state that belongs to this table.
       	/// </summary>
       	unsafe private GEOSEARCHINFO * m_pGeoSearchInfo;
#endif

		private void Free()
		{
			FreeUm();
		}
		
		
		/// <summary>
		/// Both branches call FreeUm, so native state is released from the finalizer as well.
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
			// Prevents a second release from the finalizer.
			GC.SuppressFinalize(this);
		}


	}

}
