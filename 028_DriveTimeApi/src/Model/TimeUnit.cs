namespace DriveTimeApi.Model {
    /// <summary>
    /// Describes various time units, one of which can be used as input to the Drive Time service query.
    /// </summary>
    public enum TimeUnit {
        /// <summary>
        /// Minutes (min).
        /// </summary>
        [ApiInput("min")]
        [LocalizedDescription("TimeUnit_Minute_Text")]
        Minute,

        /// <summary>
        /// Hours (h).
        /// </summary>
        [ApiInput("h")]
        [LocalizedDescription("TimeUnit_Hour_Text")]
        Hour,

        /// <summary>
        /// Seconds (s).
        /// </summary>
        [ApiInput("s")]
        [LocalizedDescription("TimeUnit_Second_Text")]
        Second,

        /// <summary>
        /// Milliseconds (msec).
        /// </summary>
        [ApiInput("msec")]
        [LocalizedDescription("TimeUnit_Millisecond_Text")]
        Millisecond
    }
}
