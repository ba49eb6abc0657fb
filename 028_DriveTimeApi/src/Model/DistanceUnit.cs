namespace DriveTimeApi.Model {
    /// <summary>
    /// Describes various distance units, one of which can be used as input to the Drive Time service query.
    /// <para>When output, always returned in meters.</para>
    /// </summary>
    public enum DistanceUnit {
        /// <summary>
        /// Foot (ft), measured in 0.3048 meters (m).
        /// </summary>
        [ApiInput("ft")]
        [LocalizedDescription("DistanceUnit_Foot_Text")]
        Foot,

        /// <summary>
        /// Kilometer (km), measured in 1,000 meters (m).
        /// </summary>
        [ApiInput("km")]
        [LocalizedDescription("DistanceUnit_Kilometer_Text")]
        Kilometer,

        /// <summary>
        /// Mile (mi), measured in 1,609.344 meters (m).
        /// </summary>
        [ApiInput("mi")]
        [LocalizedDescription("DistanceUnit_Mile_Text")]
        Mile,

        /// <summary>
        /// Meter (m).
        /// </summary>
        [ApiInput("m")]
        [LocalizedDescription("DistanceUnit_Meter_Text")]
        Meter,

        /// <summary>
        /// Yard (yd), measured in 0.9144 meters (m).
        /// </summary>
        [ApiInput("yd")]
        [LocalizedDescription("DistanceUnit_Yard_Text")]
        Yard
    }
}
