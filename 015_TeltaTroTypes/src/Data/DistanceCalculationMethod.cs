namespace TeltaTro.Types.Data
{
    /// <summary>
    /// An enum value that defines the method used when calculating distances.
    /// </summary>
    [MapBasicExclude]
    public enum DistanceCalculationMethod
    {
        /// <summary>
        /// Distances are calculated using a spherical calculation method
        /// </summary>
        Spherical = 0x00,

        /// <summary>
        /// Distances are calculated as if all points existed on a flat (Cartesian) grid
        /// </summary>
        Cartesian = 0x01,
    }
}
