namespace TeltaTro.Geometry
{
    /// <summary>
    /// How a distance is measured. The values equal the engine's DistCalcType codes, to which
    /// callers cast them.
    /// </summary>
    public enum DistanceType
    {
        Spherical = 0,
        Cartesian = 1,
        /// <summary>The name some callers use for Spherical.</summary>
        Spheroidal = Spherical,
    }
}
