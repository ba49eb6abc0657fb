namespace TeltaTro.RasterEngine.Common
{
    ///<summary>
    /// MessageType to indicate the type of the message passed to the progress
    ///</summary>
    public enum MessageType
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,
        /// <summary>
        /// Process
        /// </summary>
        Process = 1,
        /// <summary>
        /// Task
        /// </summary>
        Task = 2,
        /// <summary>
        /// Update
        /// </summary>
        Update = 3,
        /// <summary>
        /// Info
        /// </summary>
        Info = 4
    }
}
