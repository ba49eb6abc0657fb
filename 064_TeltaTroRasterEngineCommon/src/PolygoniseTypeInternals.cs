namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// polygonise types
    /// </summary>
    internal enum PolygoniseTypeInternals
    {
        /// <summary>
        /// SameValueCells
        /// </summary>
        SameValueCells = 0,
        /// <summary>
        /// ValidInvalid
        /// </summary>
        ValidInvalid = 1,
        /// <summary>
        /// RasterExtent
        /// </summary>
        RasterExtent = 2,
        /// <summary>
        /// UserDefinedRange
        /// </summary>
        UserDefinedRange = 3,
        /// <summary>
        /// ColourType
        /// </summary>
        ColourType = 4
    }
}
