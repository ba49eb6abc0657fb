/*
 * Per-band conditioning settings: a counted value list, min and max range lists, a background
 * substitution, and minimum and maximum caps, all nested by value in the last struct.
 */
using System;

namespace TeltaTro.RasterEngine.Common
{
    internal struct RasterDataConditioningValuesInternal
    {
        public int nConditionValues;
        /// <summary>
        /// Raw pointer paired with the count above; nothing here allocates or frees the memory it
        /// refers to.
        /// </summary>
        public IntPtr pConditionValues;
    }

    internal struct RasterDataConditioningRangesInternal
    {
        public int nConvertRangeValues;
        public IntPtr pConvertRangeValuesMin;
        public IntPtr pConvertRangeValuesMax;
    }

    internal struct RasterDataConditioningBackgroundInternal
    {
        /// <summary>
        /// Without MarshalAs, this bool and bApply marshal as 4-byte BOOLs, unlike the one-byte I1
        /// bools elsewhere.
        /// </summary>
        public bool bConvert2Bkgd;
        public Double dConvert2Bkgd;
    }

    internal struct RasterDataConditioningCapInternal
    {
        public bool bApply;
        public Double dValue;
    }

    internal struct RasterDataConditioningInternal
    {
        public uint nBandIndex;
        public RasterDataConditioningValuesInternal cValues;
        public RasterDataConditioningRangesInternal cRanges;
        public RasterDataConditioningBackgroundInternal cBackground;
        public RasterDataConditioningCapInternal cCapMinimum;
        public RasterDataConditioningCapInternal cCapMaximum;
    };

}
