/*
 * Wraps a native geo modifier pointer for managed code. The three-argument constructor builds a
 * native pass-through around a feature style modifier callback, app and table. The default
 * constructor leaves the pointer null, and ReleaseResources clears it. mGeoModifierOverride writes
 * its apply flag through the same pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace TeltaTro.GeoObjectDocWrapper
{
    internal class mGeoModifier
    {
        protected unsafe GeoModifier* m_pInternal;
        protected IFeatureStyleModifierWrapper m_pIFSMW;

        public unsafe mGeoModifier()
        {
            m_pIFSMW = null;
            m_pInternal = null;
            GC.KeepAlive(this);
        }

        public unsafe mGeoModifier(IFeatureStyleModifierWrapper IFSMW,
                                   TeltaTro.ApplicationWrapper.mMIApp app,
                                   TeltaTro.DataAccessWrapper.mMITable table)
        {
            m_pInternal = null;
            m_pIFSMW = IFSMW;

            GeoModifierPassThrough* pThru = (GeoModifierPassThrough*)Import.instance_new<GeoModifierPassThrough>();

            // If the native constructor throws, the storage from instance_new is deleted before
            // the rethrow; a null allocation just leaves m_pInternal null, with no exception.
            try
            {
                m_pInternal = pThru != null ? GeoModifierPassThrough.instance_ctor(pThru, m_pIFSMW, app, table) : null;
            }
            catch
            {
                Import.instance_delete(pThru);
                throw;
            }

            GC.KeepAlive(this);
            GC.KeepAlive(IFSMW);
            GC.KeepAlive(app);
            GC.KeepAlive(table);
        }

        public unsafe void ReleaseResources()
        {
            m_pInternal = null;
        }

        internal unsafe GeoModifier* GetUnManagedInternal()
        {
            return m_pInternal;
        }
    }

    internal partial class mGeoModifierOverride : mGeoModifier
    {
        /// <summary>
        /// Writes through m_pInternal, so it needs an instance built by the three-argument
        /// constructor, with a successful allocation, and not yet released.
        /// </summary>
        public unsafe void SetType([MarshalAs(UnmanagedType.U1)] bool bApply)
        {
            m_pInternal->m_bApply = bApply;
            GC.KeepAlive(this);
        }
    }
}
