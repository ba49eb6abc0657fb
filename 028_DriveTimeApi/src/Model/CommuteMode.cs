namespace DriveTimeApi.Model {
    /// <summary>
    /// Modes of commute.
    /// </summary>
    public enum CommuteMode {
        /// <summary>
        /// Driving commute.
        /// </summary>
        Driving,
        /// <summary>
        /// Walking commute.
        /// </summary>
        Walking
    }
}
