namespace DriveTimeApi.Model {
    /// <summary>
    /// Describes various speed units, one of which can be used as input to the Drive Time service query.
    /// </summary>
    public enum SpeedUnit {
        /// <summary>
        /// Miles per hour (mph).
        /// </summary>
        [ApiInput("mph")]
        [LocalizedDescription(resourceKeyDesc: "SpeedUnit_MilesPerHour_Text", resourceKeyToolTip: "SpeedUnit_MilesPerHour_ToolTip")]
        MilesPerHour,

        /// <summary>
        /// Kilometers per hour (kph).
        /// </summary>
        [ApiInput("kph")]
        [LocalizedDescription(resourceKeyDesc: "SpeedUnit_KilometersPerHour_Text", resourceKeyToolTip: "SpeedUnit_KilometersPerHour_ToolTip")]
        KilometersPerHour,

        /// <summary>
        /// Meters per second (mtps).
        /// </summary>
        [ApiInput("mtps")]
        [LocalizedDescription(resourceKeyDesc: "SpeedUnit_MetersPerSecond_Text", resourceKeyToolTip: "SpeedUnit_MetersPerSecond_ToolTip")]
        MetersPerSecond,

        /// <summary>
        /// Meters per minute (mtpm).
        /// </summary>
        [ApiInput("mtpm")]
        [LocalizedDescription(resourceKeyDesc: "SpeedUnit_MetersPerMinute_Text", resourceKeyToolTip: "SpeedUnit_MetersPerMinute_ToolTip")]
        MetersPerMinute,
    }
}
