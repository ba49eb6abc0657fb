using System;
using System.Runtime.InteropServices;
using TeltaTro.AllTypeWrapper;
using TeltaTro.Data;
using TeltaTro.Styles;
using TeltaTro.AreaStyleWrapper.FinishMargin;
using TeltaTro.Wms.Client;
using TeltaTro.ApplicationWrapper;
using TeltaTro.PointStyleWrapper;
using TeltaTro.RegionWrapper;
using TeltaTro.LabelingWrapper;
using TeltaTro.AreaStyleWrapper;
using TeltaTro.AreaStyleWrapper.Fill;
using TeltaTro.AreaStyleWrapper.Finish;
using TeltaTro.Mapper3DWrapper;
using TeltaTro.SymbolStyleWrapper;
using TeltaTro.LineStyleWrapper;
using TeltaTro.TextStyleWrapper;
using TeltaTro.RasterWrapper;
using TeltaTro.RasterWrapper.Processing;
using TeltaTro.GeosetXMLWrapper;
using TeltaTro.GeosetWrapper;
using TeltaTro.MapperWrapper;
using TeltaTro.LegendWrapper;
using TeltaTro.MetadataWrapper;



namespace TeltaTro.DBMSWrapper
{
/// <summary>
/// Holds a native event data pointer without owning it, because disposal does nothing to it.
/// </summary>
public partial class mMIConnectionEventData : IDisposable
{					
          
#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:663
        protected unsafe Ixbemex.MIConnectionEventData * m_pData = null;
#endif
                
#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:665
		/// <summary>
		/// The pointer is stored as given. Null is accepted.
		/// </summary>
		unsafe public mMIConnectionEventData(Ixbemex.MIConnectionEventData * pData)
        {			
            m_pData = pData;
        }
#endif

        /// <summary>
        /// Leaves m_pData null.
        /// </summary>
        public mMIConnectionEventData()
        {			
        }
        
		private void FreeUm()
		{
			
		}
				
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]
        bool disposing)
		{
		}


		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
