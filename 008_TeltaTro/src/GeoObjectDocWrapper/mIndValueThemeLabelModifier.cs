/*
 * Builds this label modifier's native passthrough when Initialize runs. A raw native block is
 * allocated, initialized in place with the managed callback and its theme, and stored in the
 * inherited m_pPassthrough field. A failure to get a passthrough surfaces as OutOfMemoryException.
 */
using System;
using TeltaTro.ApplicationWrapper;
using TeltaTro.DataAccessWrapper;
using TeltaTro.AllTypeWrapper;
using TeltaTro.ThematicsWrapper;
using TeltaTro.Engine;

namespace TeltaTro.GeoObjectDocWrapper
{
    internal sealed partial class mIndValueThemeLabelModifier : mThemeLabelModifier
    {
        #region method: Initialize

        public override unsafe void Initialize
            (
              mMIApp pmApp,
              mMITable pmTable
            )
        {
            ThemeLabelModifierPassthrough* pPassthroughModifier =
                (ThemeLabelModifierPassthrough*)Module.@new(20u);
            ThemeLabelModifierPassthrough* pPassthrough = null;
            // Set only after Init returns normally, so the finally block frees the raw block only
            // when Init throws. If the allocation returned null, Init is skipped and pPassthrough
            // stays null.
            bool bConstructed = false;
            try
            {
                if (pPassthroughModifier != null)
                {
                    pPassthrough =
                        pPassthroughModifier->Init
                        (
                        m_pManagedModifier,
                        m_pManagedModifier.Theme
                        );
                }
                bConstructed = true;
            }
            finally
            {
                if (!bConstructed)
                {
                    Module.delete(pPassthroughModifier);
                }
            }

            m_pPassthrough = pPassthrough;

            // Catches both a failed allocation and an Init that returned null, and reports either
            // one as out of memory.
            if (m_pPassthrough == null)
            {
                throw new System.OutOfMemoryException(CoreEngineException.GetIxbemexResource("IxbemexExceptions", "ERRSTR_OUT_OF_MEMORY"));
            }

            // Keeps the argument wrappers and this object reachable until Initialize ends.
            GC.KeepAlive(pmApp);
            GC.KeepAlive(pmTable);
            GC.KeepAlive(this);
        }

        #endregion // method: Initialize

        #region Private data members
        /// <summary>
        /// Read twice for Init: once as the modifier and once through its Theme property. It must
        /// be set before Initialize, or reading Theme throws.
        /// </summary>
        private IIndValueThemeLabelModifierCallback m_pManagedModifier;
        #endregion Private data members
    }

}//mIndValueThemeLabelModifier
