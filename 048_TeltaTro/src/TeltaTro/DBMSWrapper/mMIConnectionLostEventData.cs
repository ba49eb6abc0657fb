/*
 * Wraps a native connection-lost event record and exposes its connection string and toolkit
 * through an mMIConnectionEventData built on the same pointer. Every accessor forwards to that
 * inner wrapper, and disposal, explicit or from the finalizer, goes through FreeUm, which disposes
 * the inner wrapper but never touches the lost-event pointer.
 */
using System;
using System.Runtime.ExceptionServices;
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
using TeltaTro.DataAccessWrapper;
using TeltaTro.LineStyleWrapper;
using TeltaTro.Mapper3DWrapper;
using TeltaTro.SymbolStyleWrapper;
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
public partial class mMIConnectionLostEventData : IDisposable
{					
          
        private mMIConnectionEventData m_pEventData = null;
        private unsafe MIConnectionLostEventData * m_pLostEventData = null;
                

		unsafe public mMIConnectionLostEventData(MIConnectionLostEventData * pData)
        {            
			// The lost-event pointer is cast to the base event type so the shared accessors can
			// read it, and both fields then refer to the same native record.
			m_pEventData = new mMIConnectionEventData((Ixbemex.MIConnectionEventData *)pData);            
			m_pLostEventData = pData;
        }

		private void Free()
		{
			FreeUm();
		}

		private void FreeUm()
		{
			if(m_pEventData != null)
			{
				m_pEventData.Dispose();
			}
		}


		public string GetConnString()
		{
			return m_pEventData.GetConnString();
		}


		public void SetConnString(string connStr)
		{
			m_pEventData.SetConnString(connStr);
		}

		public string GetToolkit()
		{
			return m_pEventData.GetToolkit();
		}

		/// <summary>
		/// Answered by the inner wrapper, and the one-byte marshaling matches the native boolean
		/// size.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool HasConnStrChanged()
		{
			return m_pEventData.HasConnStrChanged();
		}
		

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
			// Stops the finalizer from running FreeUm again after an explicit Dispose.
			GC.SuppressFinalize(this);
		}
	}
}
