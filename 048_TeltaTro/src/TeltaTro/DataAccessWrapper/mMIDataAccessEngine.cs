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
using Utility=TeltaTro.AllTypeWrapper.mUtiltyWrapper;
using TeltaTro.AllTypeWrapper;
using TeltaTro.AreaStyleWrapper;
using TeltaTro.AreaStyleWrapper.Fill;
using TeltaTro.AreaStyleWrapper.Finish;
using TeltaTro.AreaStyleWrapper.FinishMargin;
using TeltaTro.Engine;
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


namespace TeltaTro.DataAccessWrapper
{
	public partial class mMIDataAccessEngine : IDisposable	
	{
#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:362
		private mMISQLEngine m_SQLEngine;
#endif
		private mGeopackageDataProvider m_mGeopackageDataProvider;

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:363
		/// <summary>
		/// Both native pointers are borrowed from the application passed to the constructor.
		/// </summary>
		unsafe private Ixbemex.MIDataAccessEngine* m_pDAE;
#endif
#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:364
		unsafe private CommandProcessor* m_pCP;
#endif
#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:369
		/// <summary>
		/// Stays false in this constructor.
		/// </summary>
		private bool m_bAmIResponsibleForDelete;
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:374
		unsafe public mMIDataAccessEngine(mMIApp _app)
		{
			m_SQLEngine = null;
			m_pDAE = null;
			m_pCP = null;
			m_bAmIResponsibleForDelete = false;
			// The fields are cleared before this check, so a failed construction leaves null
			// pointers for Dispose to find.
			if(_app == null)
			{
				throw new System.ArgumentNullException("_app");
			}
			void* pDAE = _app.GetInternalDataAccessEngine();
			m_pDAE = (Ixbemex.MIDataAccessEngine*)pDAE;
			void* pCP = _app.GetInternalCommandProcessor();
			m_pCP = (CommandProcessor*)pCP;
			// The SQL engine shares the application's command processor.
			m_SQLEngine = new mMISQLEngine(this,(CommandProcessor*)pCP);
			// Keeps the application reachable until both native pointers have been fetched.
			System.GC.KeepAlive(_app);
				
		}
#endif

		private void Free()
		{
			FreeUm();
		}

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:402
		unsafe public void * GetInternal()
		{
			return (void *)m_pDAE;
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:407
		unsafe public void * GetCommandProcessor()
		{
			return (void *)m_pCP;
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:423
		public mMISQLEngine SQLEngine()
		{
			return m_SQLEngine;
		}
#endif

			
#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:431
		/// <summary>
		/// With no session metadata.
		/// </summary>
		public mMITable OpenTable(string kpchDataspec,mMetadata pmdt)
		{			
			return OpenTable(kpchDataspec,pmdt,(mMITableSessionMetadata)null);			
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:442
        /// <summary>
        /// Passes a null string as the third argument.
        /// </summary>
        public mMITable OpenTable(string FileName, mMITableSessionMetadata pmdtSession)
        {
            return OpenTable(FileName, pmdtSession, (string)null);
        }
#endif

        public mMITable OpenTable(string FileName)
        {
            return OpenTable(FileName, (mMITableSessionMetadata)null, (string)null);
        }

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:465
		public mMITable CreateTable(string kpchDataspec,mMetadata pmdt)
		{
			return CreateTable(kpchDataspec,pmdt,(mMITableSessionMetadata)null);
		}
#endif
#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:474
		public mMetadata MetadataFromFileSpec(string FileName)
		{
			return MetadataFromFileSpec(FileName, (string)null);
		}
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:484
		[return:MarshalAs(UnmanagedType.U1)]
		public static bool WriteTabFile(string pszDataspec,mMetadata pMetadata)
		{			
			return WriteTabFile(pszDataspec, pMetadata,(string)null);
		}
#endif

		/// <summary>
		/// On explicit dispose Free is called, which calls FreeUm. From the finalizer FreeUm is
		/// called directly. Both paths do the same work.
		/// </summary>
		[HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]
        bool disposing)
		{
			if (disposing)
			{
				Free();
			}
			else
			{
				FreeUm();
			}
		}


#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:415
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
#endif


	}

}
