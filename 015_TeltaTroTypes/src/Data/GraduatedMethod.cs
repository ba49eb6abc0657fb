namespace TeltaTro.Types.Data
{
    /// <summary>
    /// An enum value that defines the units for graduated methods
    /// </summary>
    [MapBasicExclude]
    public enum GraduatedMethod
    {
        /// <summary>
        /// Selects how symbol size relates to data values.
        /// </summary>
        Fixed = 0x00,
        Graduated = 0x01,
        Normalized = 0x02,
    }
}
