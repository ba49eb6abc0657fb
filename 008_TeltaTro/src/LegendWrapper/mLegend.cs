using System;

namespace TeltaTro.LegendWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/LegendWrapper/mLegend.cs
    internal partial class mLegend : IDisposable
    {
        private protected bool m_bDisposed;
        private unsafe Legend* m_pInternal;
        private TeltaTro.GeoObjectDocWrapper.mLegendDoc m_pmLegendDoc;        
        private TeltaTro.GeoObjectDocWrapper.mViewDoc m_pmViewDoc;

        public mLegend(TeltaTro.GeoObjectDocWrapper.mLegendDoc pmLegendDoc,
                        TeltaTro.GeoObjectDocWrapper.mViewDoc pmViewDoc)
        {
            m_bDisposed = false;
            m_pmLegendDoc = pmLegendDoc;
            m_pmViewDoc = pmViewDoc;
        }

        /// <summary>
        /// Safe to call twice: the native teardown runs only on the first call, guarded by
        /// m_bDisposed.
        /// </summary>
        public virtual void Dispose()
        {
            if (!m_bDisposed)
            {
                __dtor();
                m_bDisposed = true;
            }
            // Finalization is suppressed even on repeat calls, so a finalizer never runs the
            // teardown a second time.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Only stores the pointer; the previous legend is not released here.
        /// </summary>
        internal unsafe void SetLegend(Legend* pLegend)
        {
            m_pInternal = pLegend;
        }
        internal unsafe Legend* GetLegend()
        {
            return m_pInternal;
        }
    }
#endif
}
