/*
 * Wraps a native label source and a pass-through that forwards to a managed label source callback,
 * along with native cursor state for walking cached labels. The constructor builds the
 * pass-through, then allocates one native int for the enumeration state, and ends by resetting the
 * enumeration. Dispose runs the native teardown. The two IntPtr getters expose the native
 * pointers.
 */
using System;

namespace TeltaTro.GeoObjectDocWrapper
{
    /// <summary>
    /// A mLabelSource object is the layer label property it represents the labels to be displayed.
    /// </summary>
    internal sealed partial class mLabelSource
    {
        private unsafe LabelSource* m_pInternal;
        private unsafe LabelSourceCallbackPassThrough* m_pPassThrough;
        private unsafe MILAB_CACHE_OBJ* m_pCurrentCachedLabel;
        private unsafe int* m_penumCurrentCachedLabel;
        private unsafe MIDataKey* m_pKey;

        public unsafe mLabelSource(ILabelSourceCallback pManaged)
        {
            m_pInternal = null;
            m_pPassThrough = null;

            LabelSourceCallbackPassThrough* pThru = (LabelSourceCallbackPassThrough*)Import.instance_new<LabelSourceCallbackPassThrough>();

            // A throw inside the native constructor deletes the raw storage and rethrows; a null
            // pass-through raises an OutOfMemoryException just below.
            try
            {
                m_pPassThrough = pThru != null ? LabelSourceCallbackPassThrough.instance_ctor(pThru, pManaged) : null;
            }
            catch
            {
                Import.instance_delete(pThru);
                throw;
            }

            if (m_pPassThrough == null)
            {
                throw new System.OutOfMemoryException(TeltaTro.Engine.CoreEngineException.GetIxbemexResource("IxbemexExceptions", 
                                                                                                           "ERRSTR_OUT_OF_MEMORY"));
            }
            // The enumeration state is a native int, zeroed on allocation. A failed allocation
            // leaves the field null and throws, and ResetCachedLabelEnumeration relies on this
            // because it writes through the pointer.
            void* pData = Import.instance_new<int>();
            if (pData != null)
            {
                *(int*)pData = 0;
                m_penumCurrentCachedLabel = (int*)pData;
            }
            else
            {
                m_penumCurrentCachedLabel = null;
            }
            if (m_penumCurrentCachedLabel == null)
            {
                throw new System.OutOfMemoryException(TeltaTro.Engine.CoreEngineException.GetIxbemexResource("IxbemexExceptions", 
                                                                                                          "ERRSTR_OUT_OF_MEMORY"));
            }
            ResetCachedLabelEnumeration();
        }

        public void Dispose()
        {
            __dtor();
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Retrieves the minimum label offset.
        /// </summary>
        public static int OffsetMin
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Retrieves the maximum label offset.
        /// </summary>
        public static int OffsetMax
        {
            get
            {
                return 50;
            }
        }

        /// <summary>
        /// The constructor leaves m_pInternal null, so a newly built instance returns IntPtr.Zero
        /// here.
        /// </summary>
        public unsafe IntPtr GetUnManagedLabelSourceInternal()
        {
            return new IntPtr(m_pInternal);
        }

        public unsafe IntPtr GetUnManagedLabelSourceCallbackPassThroughInternal()
        {
            return new IntPtr(m_pPassThrough);
        }
        /// <summary>
        /// Restarts the enumeration of cached labels.
        /// </summary>
        public unsafe void ResetCachedLabelEnumeration()
        {
            // Clears the current cached label and stores 2 in the native enumeration state; the
            // constructor makes sure that state is allocated first.
            m_pCurrentCachedLabel = null;
            *m_penumCurrentCachedLabel = 2;
        }
    }
}
