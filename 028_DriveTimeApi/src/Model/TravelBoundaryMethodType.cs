namespace DriveTimeApi.Model {
    /// <summary>
    /// Travel boundary method types.
    /// </summary>
    public enum TravelBoundaryMethodType {
        /// <summary>
        /// Time based.<br/>
        /// Default.
        /// </summary>
        ByTime,

        /// <summary>
        /// Distance based.
        /// </summary>
        ByDistance
    }
}
