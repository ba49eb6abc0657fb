namespace TeltaTro.RasterEngine.IO
{
    /// <summary>
    /// How a driver marks cells as valid (two bits of the capability vector).
    /// </summary>
    public enum CellValidityMethod
    {
    }

    /// <summary>
    /// How a driver stores the cells of a tile (two bits of the capability vector).
    /// </summary>
    public enum CellArrangementStorage
    {
    }

    /// <summary>
    /// How fields or bands are interleaved in storage (two bits of the capability vector).
    /// </summary>
    public enum InterleaveLayout
    {
    }

    /// <summary>
    /// Byte order a driver supports (two bits of the capability vector).
    /// </summary>
    public enum Endian
    {
    }
}
