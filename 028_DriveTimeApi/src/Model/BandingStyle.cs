namespace DriveTimeApi.Model {
    /// <summary>
    /// Defines the range of results to be returned for each breakpoint.
    /// </summary>
    public enum BandingStyle {
        /// <summary>
        ///  Named Donut in API documentation.<br/>
        ///  Return ranges for each break value, exclusive of ranges for any of the break values less than (closer than) the break value.
        /// </summary>
        Donut,

        /// <summary>
        ///  Named Encompassing in API documentation.<br/>
        ///  Return ranges for each break value, inclusive of ranges for any of the break values less than (closer than) the break value.
        /// </summary>
        Encompassing
    }
}
