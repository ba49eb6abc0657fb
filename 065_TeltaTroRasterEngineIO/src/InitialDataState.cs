namespace TeltaTro.RasterEngine.IO
{
    /// <summary>
    /// Defines the state of new tiles when first created or opened for writing.
    /// </summary>
    public enum InitialDataState
    {
        /// <summary>
        /// The default - let the engine decide how a tile's cells will first be initialized.
        /// </summary>
        Default = -1,

        /// <summary>
        /// Initialization of tile cells to the default value based on the datatype is requested when the tiles are created.
        /// </summary>
        Requested = 0,
        /// <summary>
        /// Initialization of tile cells to the default value based on the datatype is required when the tiles are created.
        /// </summary>
        Required = 1
    };
}
