using System;

namespace TeltaTro.GeoObjectDocWrapper
{
    public partial class mViewLayerFilter : IDisposable
    {
#if DUPLICATE_COPY // repeat of the member kept in GeoObjectDocWrapper.cs:19
        private unsafe ViewLayerFilter* m_pInternal;
#endif
#if DUPLICATE_COPY // repeat of the member kept in GeoObjectDocWrapper.cs:20
        private bool m_bOwnsInternal;
#endif
#if DUPLICATE_COPY // repeat of the member kept in GeoObjectDocWrapper.cs:21
        private IViewLayerFilter m_pIViewLayerFilter;
#endif

#if DUPLICATE_COPY // repeat of the member kept in GeoObjectDocWrapper.cs:26
        /// <summary>
        /// Wraps an existing native filter and records that this instance owns it.
        /// </summary>
        internal unsafe mViewLayerFilter(ViewLayerFilter* pFilter)
        {
            m_pInternal = pFilter;
            m_bOwnsInternal = true;
            m_pIViewLayerFilter = null;
        }
#endif

        /// <summary>
        /// Builds a native pass-through around a managed filter; this instance does not own the
        /// result. A null allocation leaves m_pInternal null.
        /// </summary>
        internal unsafe mViewLayerFilter(IViewLayerFilter pIViewLayerFilter)
        {
            m_pInternal = null;
            m_bOwnsInternal = false;
            m_pIViewLayerFilter = pIViewLayerFilter;

            ViewLayerFilterPassThrough* pThru = (ViewLayerFilterPassThrough*)Import.instance_new<ViewLayerFilterPassThrough>();

            try
            {
                m_pInternal = pThru != null ? ViewLayerFilterPassThrough.instance_ctor(pThru, pIViewLayerFilter) : null;
            }
            catch
            {
                Import.instance_delete(pThru);
                throw;
            }

            GC.KeepAlive(pIViewLayerFilter);
            GC.KeepAlive(this);
        }

#if DUPLICATE_COPY // repeat of the member kept in GeoObjectDocWrapper.cs:33
        internal unsafe ViewLayerFilter* GetInternal()
        {
            return m_pInternal;
        }
#endif
    }

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectDocWrapper/GeoObjectDocWrapper.cs
    public partial class mViewLayerEnum : IDisposable
    {
        private unsafe ViewLayerEnum* m_pInternal;
        private object m_pmObj;

/// <summary>
/// Returns the un-managed m_pInternal object
/// </summary>
/// <returns>the un-managed m_pInternal object</returns>
        public unsafe void* GetInternal()
        {
            return m_pInternal;
        }
    }
#endif
}
