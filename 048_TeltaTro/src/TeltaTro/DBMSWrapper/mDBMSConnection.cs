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
	public class mDBMSConnection : IDisposable	
	{	
    
		unsafe private Ixbemex.RDBSpatialConnection *	m_pInternal;
		

		/// <summary>
		/// Data source name.
		/// </summary>
		private string m_DSName;

		unsafe private void Free()
		{
			m_pInternal = null;
		}

		unsafe private void FreeUm()
		{
			m_pInternal = null;
		}
      
		public string GetDSName()
		{
			return m_DSName;
		}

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


		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}


	}
}
