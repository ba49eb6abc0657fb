namespace Lanbevel.NOAAStormGenerator.Business
{
    /// <summary>
    /// Kind of estimate asked of the rainfall data server; the lower-cased name is the "type"
    /// value of the query.
    /// </summary>
    public enum PrecipType
    {
        Precipitation,
        Rainfall
    }
}
