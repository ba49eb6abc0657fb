namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// NullType
    /// </summary>
    public enum NullType
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0x0001,
        ///<summary>
        /// NumericCompare
        ///</summary>
        NumericCompare = 0x0002,
        /// <summary>
        /// StringCompare
        /// </summary>
        StringCompare = 0x0004,
        /// <summary>
        /// Mask
        /// </summary>
        Mask = 0x0008,
        /// <summary>
        /// The null value is a function of all the input values in the computation, and is implemented as callback in the engine.
        /// The input data nulls are ignored in this case
        /// </summary>
        FixedMethod = 0x00010000,
        /// <summary>
        /// The null value is fixed value, specified by the user
        /// </summary>
        FixedValue = 0x00020000
    }
}
