using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Web;
using TeltaTro.ApplicationWrapper;
using TeltaTro.AllTypeWrapper;
using TeltaTro.Data;
using TeltaTro.MetadataWrapper;
using TeltaTro.Styles;
using TeltaTro.Wms.Client;
using TeltaTro.DataAccessWrapper;
using TeltaTro.GeosetWrapper;
using TeltaTro.GeosetXMLWrapper;
using TeltaTro.LegendWrapper;
using TeltaTro.LineStyleWrapper;
using TeltaTro.Mapper3DWrapper;
using TeltaTro.MapperWrapper;
using TeltaTro.AreaStyleWrapper;
using TeltaTro.AreaStyleWrapper.Fill;
using TeltaTro.AreaStyleWrapper.Finish;
using TeltaTro.AreaStyleWrapper.FinishMargin;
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
	/// <summary>
	/// Wraps a native spatial connection. Every release path here only clears the pointer and never
	/// calls into native code.
	/// </summary>
	public partial class mDBMSConnection : IDisposable	
	{	
    
#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:621
		unsafe private Ixbemex.RDBSpatialConnection *	m_pInternal;
#endif
		

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:622
		/// <summary>
		/// Data source name.
		/// </summary>
		private string m_DSName;
#endif

		unsafe private void Free()
		{
			m_pInternal = null;
		}

		unsafe private void FreeUm()
		{
			m_pInternal = null;
		}
      
#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:637
		public string GetDSName()
		{
			return m_DSName;
		}
#endif

		/// <summary>
		/// Both branches only clear the pointer, so repeated Dispose calls are harmless.
		/// </summary>
		[HandleProcessCorruptedStateExceptions()]
		unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]
        bool disposing)
		{
			if (disposing)
			{
				m_pInternal = null;
			}
			else
			{
				m_pInternal = null;
			}
		}


#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:627
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
#endif


	}
}
