namespace Lanbevel.NOAAStormGenerator.Business
{
    /// <summary>
    /// Depth units of the downloaded estimates (inches or millimetres); the lower-cased name is
    /// the "units" value of the rainfall data query.
    /// </summary>
    public enum Unit
    {
        English,
        Metric
    }
}
