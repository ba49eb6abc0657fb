namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Enumeration presenting the various IDW models .
    /// </summary>
    public enum RasterInterpolationIDWModel
    {
        /// <summary>
        /// Uses a model that is linear in distance.
        /// </summary>
        Linear,
        /// <summary>
        /// Uses a model that is exponential in distance.
        /// </summary>
        Exponential,
        /// <summary>
        /// Uses a power model with respect to distance.
        /// </summary>
        Power,
        /// <summary>
        /// Uses a Gaussian model.
        /// </summary>
        Gaussian,
        /// <summary>
        /// Uses a quartic function similar to the quartic kernel.
        /// </summary>
        Quartic,
        /// <summary>
        /// Uses a triweight function similar to the Triweight kernel.
        /// </summary>
        Triweight,
        /// <summary>
        ///Uses a tricube function similar to the Tricube kernel.
        /// </summary>
        Tricube
    }
}
