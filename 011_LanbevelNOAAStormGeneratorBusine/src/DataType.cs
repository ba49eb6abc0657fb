namespace Lanbevel.NOAAStormGenerator.Business
{
    /// <summary>
    /// The lower-cased name is the "data" value of the rainfall data query.
    /// </summary>
    public enum DataType
    {
        EstimateData,
        UserDefined
    }
}
