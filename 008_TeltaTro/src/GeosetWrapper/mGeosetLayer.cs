using System.Runtime.InteropServices;

namespace TeltaTro.GeosetWrapper
{
    /// <summary>
    /// This class exposes methods and properties which allow you to work with GeosetLayer Objects.
    /// <seealso cref="TeltaTro.GeosetWrapper.mGeoset"/>
    /// </summary>
    internal partial class mGeosetLayer
    {
        /// <summary>
        /// Map to a underlying C++ wrapper with m_pInternal as the CGeoLayerInfo*.
        /// </summary>
        internal unsafe CGeoLayerInfo* m_pInternal;
        /// <summary>
        /// Returns the unmanaged <see cref="CGeoLayerInfo"/> associated with this object.
        /// </summary>
        public unsafe void* GetUnManagedInternal()
        {
            return m_pInternal;
        }

        /// <summary>
        /// Whether or not the layer can be edited.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsEditable()
        {
          return m_pInternal->m_bEditable != 0;
        }

        /// <summary>
        /// Whether or not the layer can be selected.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsSelectable()
        {
           return m_pInternal->m_bSelectable != 0;
        }

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="pCGeoLayerInfo">The pCGeoLayerInfo</param>
        internal unsafe mGeosetLayer(CGeoLayerInfo* pCGeoLayerInfo)
        {
            m_pInternal = pCGeoLayerInfo;
        }

        // end of class
    }
}
