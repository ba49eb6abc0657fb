using System.Runtime.InteropServices;

namespace TeltaTro.GeosetWrapper
{
    /// <summary>
    /// This class exposes the GeosetWrapper object in teltatro.dll.
    /// </summary>
    internal partial class mGeoset
    {
        /// <summary>
        /// Map to a underlying C++ wrapper with m_pInternal as the CGeoset*.
        /// </summary>
        private unsafe CGeoset* m_pInternal;

        /// <summary>
        /// Constructor.
        /// </summary>
        public unsafe mGeoset()
        {
            m_pInternal = wp.CGeoset.CGeoset_ctor(false);
        }

        /// <summary>
        /// Adds a layer to the top of the Geoset.
        /// </summary>
        /// <param name="pmGeosetLayer">The GeosetLayer to be added.</param>
        /// <returns>Returns True for success and False if for failure.</returns>
        /// <see cref="TeltaTro.GeosetWrapper.mGeosetLayer"/>
        /// <overloads>
        /// <summary>
        /// Adds a layer to the top of the Geoset.
        /// </summary>
        /// <param name="pmGeosetLayer">The GeosetLayer to be added.</param>
        /// <returns>Returns True for success and False if for failure.</returns>
        /// <see cref="TeltaTro.GeosetWrapper.mGeosetLayer"/>
        /// </overloads>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool AddLayer(mGeosetLayer pmGeosetLayer)
        {
            return AddLayer(pmGeosetLayer, false);
        }

        /// <summary>
        /// Returns the underlying unmanaged C++ class CGeoset. THIS FUNCTION FOR INTERNAL USE ONLY.
        /// </summary>
        internal unsafe CGeoset* GetUnManagedInternal()
        {
            return m_pInternal;
        }

        // end of class
    }
}
