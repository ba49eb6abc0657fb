/*
 * Wraps a native legend pointer together with the legend document and the view document it is tied
 * to.
 */
using System;
using TeltaTro.ThematicsWrapper;
using TeltaTro.DataAccessWrapper;
using TeltaTro.CoordSysWrapper;
using TeltaTro.GeoObjectDocWrapper;

namespace TeltaTro.LegendWrapper
{
	/// <summary>
	/// The mLegend object is the wrapper object for the TeltaTro Professional Legend object.
	/// </summary>
	internal partial class mLegend : IDisposable
	{
		protected bool m_bDisposed = false;

		unsafe private Legend* m_pInternal;
		private TeltaTro.GeoObjectDocWrapper.mLegendDoc m_pmLegendDoc;
		private TeltaTro.GeoObjectDocWrapper.mViewDoc m_pmViewDoc;

		/// <summary>
		/// The native legend is not set here, so SetLegend must supply it before GetLegend returns
		/// anything but null.
		/// </summary>
		public mLegend(TeltaTro.GeoObjectDocWrapper.mLegendDoc pmLegendDoc, TeltaTro.GeoObjectDocWrapper.mViewDoc pmViewDoc)
		{
			m_pmLegendDoc = pmLegendDoc;
			m_pmViewDoc = pmViewDoc;
		}

		unsafe internal void SetLegend(Legend* pLegend)
		{
			m_pInternal = pLegend;
		}

		unsafe internal Legend* GetLegend()
		{
			return m_pInternal;
		}

		/// <summary>
		/// Dispose releases no native legend here and leaves m_bDisposed unchanged.
		/// </summary>
		protected virtual void Dispose(bool bDisposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
