using System.Runtime.InteropServices;

namespace TeltaTro.GeoObjectDocWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectDocWrapper/mLabelProperties.cs
    /// <summary>
    /// A mLabelProperties structure represents general label properties.
    /// </summary>
    internal sealed class mLabelProperties
    {
        private unsafe LabelProperties* m_pLabelObject;
        private bool m_bAdopt;

        /// <summary>
        /// bAdopt records whether this wrapper takes ownership of pLabelObject.
        /// </summary>
        internal unsafe mLabelProperties(LabelProperties* pLabelObject, [MarshalAs(UnmanagedType.U1)] bool bAdopt)
        {
            m_pLabelObject = pLabelObject;
            m_bAdopt = bAdopt;
        }

        internal unsafe void* GetUnManagedInternal()
        {
            return m_pLabelObject;
        }
    }
#endif
}
