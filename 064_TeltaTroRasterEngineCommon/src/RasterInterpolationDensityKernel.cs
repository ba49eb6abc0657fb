namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Enumeration presenting the types of kernel density estimation
    /// </summary>
    public enum RasterInterpolationDensityKernel
    {
        /// <summary>
        /// Returns the number of points in each grid cell, either observed or observed plus values of Xvalue.
        /// </summary>
        DataCount,
        /// <summary>
        /// Uses the Uniform (or Rectangular) kernel.
        /// </summary>
        Uniform,
        /// <summary>
        /// Uses the Triangular kernel.
        /// </summary>
        Triangle,
        /// <summary>
        /// Uses the Epanechnikov kernel.
        /// </summary>
        Epanechnikov,
        /// <summary>
        /// Uses the Quartic kernel.
        /// </summary>
        Quartic,
        /// <summary>
        /// Uses the Triweight kernel.
        /// </summary>
        Triweight,
        /// <summary>
        /// Uses the Gaussian (or normal) kernel.
        /// </summary>
        Gaussian,
        /// <summary>
        /// Uses the cosine kernel.
        /// </summary>
        Cosinus,
        ///<summary>
        ///Uses the Tricube kernel.
        ///</summary>
        Tricube,

        /// <summary>
        /// Sharpened Gaussian
        /// </summary>
        SharpenedGaussian
    }
}
