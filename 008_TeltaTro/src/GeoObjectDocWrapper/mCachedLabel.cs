using System;
using System.Runtime.InteropServices;

namespace TeltaTro.GeoObjectDocWrapper
{
    /// <summary>
    /// A mCachedLabel is represents a cached label object.
    /// </summary>
    internal sealed partial class mCachedLabel
    {
        private mLabelSource m_pSource;
        private unsafe MILAB_CACHE_OBJ* m_pLabCacheObj;
        private mLabelProperties m_pLabelProperties;
        private TeltaTro.GeoObjectWrapper.mGeoObject m_pLabelGeoObject;
        private string m_pFeatureKey;

        /// <summary>
        /// Retrieves the geometry of this cached label.
        /// </summary>
        public TeltaTro.GeoObjectWrapper.mGeoObject LabelGeoObject
        {
            get
            {
                return m_pLabelGeoObject;
            }
        }

        /// <summary>
        /// Retrieve feature key of the feature associated with this cached label.
        /// </summary>
        public string FeatureKey
        {
            get
            {
                return m_pFeatureKey;
            }
        }

        /// <summary>
        /// Retrieves the label properties of this cached label.
        /// </summary>
        public mLabelProperties LabelProperties
        {
            get
            {
                return m_pLabelProperties;
            }
        }

        /// <summary>
        /// Two cached labels are equal only when both are valid and wrap the same native cache
        /// entry; an invalid label equals nothing, not even itself.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool Equals(System.Object obj)
        {
            mCachedLabel pRight = obj as mCachedLabel;
            if (this.Valid && (pRight != null) && pRight.Valid)
            {
                bool bResult = (this.m_pLabCacheObj == pRight.m_pLabCacheObj);
                GC.KeepAlive(this);
                GC.KeepAlive(obj);
                return bResult;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Invalid labels all hash to zero. Valid ones mix the two native addresses, e.g.
        /// properties 1000 and cache 2000 give 1000 + (2000 + 646) * 38 = 101548.
        /// </summary>
        public override unsafe int GetHashCode()
        {
            if (!this.Valid)
            {
                return 0;
            }
            long objectReference = (long)this.m_pLabelProperties.GetUnManagedInternal() + ((long)this.m_pLabCacheObj + 646) * 38;
            GC.KeepAlive(this);
            // Casting to int keeps only the low 32 bits of the sum, which is fine for hashing.
            return (int)objectReference;
        }
        // end of class
    }
}
