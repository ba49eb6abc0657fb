/*
 * Adapts a managed label modifier callback to a native pass-through. The constructor only stores
 * the callback. Initialize creates the pass-through and pushes the current app and table to it,
 * and OnExpressionsChanged repeats that push. Deinitialize clears the pointer, after which
 * GetUnmanagedLabelModifierInternal returns IntPtr.Zero.
 */
using System;

namespace TeltaTro.GeoObjectDocWrapper
{
    /// <summary>
    /// A mLabelModifier structure represents a label modifier object.
    /// </summary>
    internal sealed class mLabelModifier : mILabelModifier
    {
        private unsafe ManagedLabelModifierPassthrough* m_pPassthrough;
        private IManagedLabelModifierCallback m_pManagedModifier;

        public mLabelModifier(IManagedLabelModifierCallback pManagedModifier)
        {
            m_pManagedModifier = pManagedModifier;
        }

        public unsafe IntPtr GetUnmanagedLabelModifierInternal()
        {
            return new IntPtr(m_pPassthrough);
        }

        public unsafe void Initialize(TeltaTro.ApplicationWrapper.mMIApp pmApp,
                                     TeltaTro.DataAccessWrapper.mMITable pmTable)
        {
            ManagedLabelModifierPassthrough* pThru = (ManagedLabelModifierPassthrough*)Import.instance_new<ManagedLabelModifierPassthrough>();

            // A throw from the native constructor frees the raw storage before the rethrow, while
            // a null result is turned into an OutOfMemoryException below.
            try
            {
                m_pPassthrough = pThru != null ? ManagedLabelModifierPassthrough.instance_ctor(pThru, m_pManagedModifier) : null;
            }
            catch
            {
                Import.instance_delete(pThru);
                throw;
            }

            if (m_pPassthrough == null)
            {
                throw new System.OutOfMemoryException(TeltaTro.Engine.CoreEngineException.GetIxbemexResource("IxbemexExceptions",
                                                                                                         "ERRSTR_OUT_OF_MEMORY"));
            }
            // Initialize ends with the same notification that OnExpressionsChanged sends, using
            // the new pass-through.
            ManagedLabelModifierPassthrough.OnExpressionsChanged(m_pPassthrough, pmApp, pmTable);
            // Keeps the managed arguments and this wrapper reachable until the native call has
            // returned.
            GC.KeepAlive(pmApp);
            GC.KeepAlive(pmTable);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Passes m_pPassthrough as it is, so Initialize must have run first and Deinitialize must
        /// not have run yet.
        /// </summary>
        public unsafe void OnExpressionsChanged(TeltaTro.ApplicationWrapper.mMIApp pmApp,
                                                 TeltaTro.DataAccessWrapper.mMITable pmTable)
        {
            ManagedLabelModifierPassthrough.OnExpressionsChanged(m_pPassthrough, pmApp, pmTable);
            GC.KeepAlive(pmApp);
            GC.KeepAlive(pmTable);
            GC.KeepAlive(this);
        }

        public unsafe void Deinitialize()
        {
            m_pPassthrough = null;
            GC.KeepAlive(this);
        }
    }
}
