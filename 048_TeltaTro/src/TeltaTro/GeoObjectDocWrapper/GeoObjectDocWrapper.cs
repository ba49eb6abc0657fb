using System;

using TeltaTro.ApplicationWrapper;
using TeltaTro.SelectionWrapper;
using TeltaTro.AllTypeWrapper;
using TeltaTro.CoordSysWrapper;
using TeltaTro.DataAccessWrapper;
using TeltaTro.RasterWrapper;
using TeltaTro.LegendWrapper;
using TeltaTro.WindowWrapper;

namespace TeltaTro.GeoObjectDocWrapper
{
	/// <summary>
	/// The View Layer Filter class.
	/// </summary>
	public partial class mViewLayerFilter : IDisposable
	{
		unsafe private ViewLayerFilter* m_pInternal;
		private bool m_bOwnsInternal;
		private IViewLayerFilter m_pIViewLayerFilter;

		/// <summary>
		/// A filter built from a native pointer always takes ownership of it.
		/// </summary>
		unsafe internal mViewLayerFilter(ViewLayerFilter* pFilter)
		{
			m_pInternal = pFilter;
			m_bOwnsInternal = true;
			m_pIViewLayerFilter = null;
		}

		unsafe internal ViewLayerFilter* GetInternal()
		{
			return m_pInternal;
		}

		protected virtual void Dispose(bool bDisposing)
		{
			ReleaseInternal();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public partial class mViewLayerEnum : IDisposable 
	{
		unsafe private ViewLayerEnum* m_pInternal;
		private object m_pmObj;

		public unsafe void* GetInternal()
		{
			return (void*)m_pInternal;
		}

		protected virtual void Dispose(bool bDisposing)
		{
			ReleaseInternal();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	internal partial class mViewDoc : mOBJWINCLASSREC
	{
		unsafe private VIEW_DOC* m_pInternal;
		/// <summary>
		/// Not read in this file.
		/// </summary>
		static double k_dPixelExpandSize = 6.0;
		double m_dCanvasScaleFactor;

		// -------------------------------------------------------------------
		// Overrides of the mOBJWINCLASSREC methods:
		// -------------------------------------------------------------------
		public override double GetScaleFactor()
		{
			return m_dCanvasScaleFactor;
		}

		/// <summary>
		/// The window argument is ignored; the factor is stored for the whole document.
		/// </summary>
		public override void SetScaleFactor(TeltaTro.WindowWrapper.mWindow pmWin, double dScale)
		{
			m_dCanvasScaleFactor = dScale;
		}

		unsafe public void* GetUnManagedViewDocInternal()
		{
			return (void*)m_pInternal;
		}

		/// <summary>
		/// The finally block runs base disposal even when native release throws, so window-level
		/// resources are still freed.
		/// </summary>
		protected override void Dispose(bool bDisposing)
		{
			try
			{
				ReleaseInternal();
			}
			finally
			{
				base.Dispose(bDisposing);
			}
		}
	}

#if DUPLICATE_COPY // built from the fuller copy in 008_TeltaTro
	internal partial class mLayoutDoc : mOBJWINCLASSREC
	{
		unsafe private LAYOUT_DOC* m_pInternal;
		unsafe private UnmanagedLayoutFeatureProperties* m_piLayoutFeatureProperties;
		unsafe private Ixbemex.cToolSettings* m_pDefaultToolSettings;
		TeltaTro.WindowWrapper.mWindow m_pmwinHorizontalRuler;
		TeltaTro.WindowWrapper.mWindow m_pmwinVerticalRuler;

		/// <summary>
		/// Only keeps the window and this object alive; no pan is done here.
		/// </summary>
		public override void ViewPanWorld(TeltaTro.WindowWrapper.mWindow pmWin, double dNorthPan, double dEastPan, TeltaTro.Geometry.DistanceUnit units, bool bRepaint)
		{
			GC.KeepAlive(pmWin);
			GC.KeepAlive(this);
		}

		protected override void Dispose(bool bDisposing)
		{
			try
			{
				ReleaseInternal();
			}
			finally
			{
				base.Dispose(bDisposing);
			}
		}
	}
#endif
}
