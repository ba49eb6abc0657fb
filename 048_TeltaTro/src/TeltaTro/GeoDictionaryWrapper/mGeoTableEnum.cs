using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Web;
using TeltaTro.AllTypeWrapper;
using TeltaTro.ApplicationWrapper;
using TeltaTro.AreaStyleWrapper;
using TeltaTro.AreaStyleWrapper.Fill;
using TeltaTro.AreaStyleWrapper.Finish;
using TeltaTro.AreaStyleWrapper.FinishMargin;
using TeltaTro.Data;
using TeltaTro.GeoObjectWrapper;
using TeltaTro.GeosetWrapper;
using TeltaTro.GeosetXMLWrapper;
using TeltaTro.LegendWrapper;
using TeltaTro.LineStyleWrapper;
using TeltaTro.MapperWrapper;
using TeltaTro.MetadataWrapper;
using TeltaTro.PointStyleWrapper;
using TeltaTro.RasterWrapper;
using TeltaTro.RasterWrapper.Processing;
using TeltaTro.Styles;


namespace TeltaTro.GeoDictionaryWrapper
{
	internal partial class mGeoTableEnum : IDisposable	
	{		
		
#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:902
		/// <summary>
		/// Native geo table enumerator.
		/// </summary>
		unsafe private EnumGeoTables * m_pInternal;
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:903
		/// <summary>
		/// Holds the dictionary so it stays alive for as long as this enumerator exists.
		/// </summary>
		private mGeoDictionary m_mpGeoDictionary;
#endif
#if DUPLICATE_COPY // repeat of the constructor kept in 008_TeltaTro (Engine/CoreEngineException.cs)
		internal unsafe mGeoTableEnum(EnumGeoTables * m_pEnumGeoTables,mGeoDictionary mpGeoDictionary)
		{
			
			m_pInternal  = m_pEnumGeoTables;
			m_mpGeoDictionary = mpGeoDictionary;
		}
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
			GC.SuppressFinalize(this);
		}


	}

}
