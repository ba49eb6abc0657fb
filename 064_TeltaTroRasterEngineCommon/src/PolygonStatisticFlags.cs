using System;
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Controls which statistics are calculated for artistic field operations (e.g. ApplyClipCellsMerge()`).
    /// Each flag with value of true will calculate and insert the associated column into the output table.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct PolygonStatisticFlags
    {
        /// <summary>
        /// Minimum
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool Min;
        /// <summary>
        /// Maximum
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool Max;
        /// <summary>
        /// Mean
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool Mean;
        /// <summary>
        /// Median
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool Median;
        /// <summary>
        /// Mode
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool Mode;
        /// <summary>
        /// Range
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool Range;
        ///<summary>
        /// StandardDeviation
        ///</summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool StandardDeviation;
        ///<summary>
        /// LowerQuartile
        ///</summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool LowerQuartile;
        ///<summary>
        /// UpperQuartile
        ///</summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool UpperQuartile;
        ///<summary>
        /// InterQuartileRange
        ///</summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool InterQuartileRange;
        ///<summary>
        /// SumOfCells
        ///</summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool SumOfCells;
        /// <summary>
        /// NullCellPercentage
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool NullCellPercentage;
        ///<summary>
        /// CoefficientOfVariance
        ///</summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool CoefficientOfVariance;
        ///<summary>
        /// TotalCells
        ///</summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool TotalCells;
        ///<summary>
        /// TotalNullCells
        ///</summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool TotalNullCells;
    }
}
