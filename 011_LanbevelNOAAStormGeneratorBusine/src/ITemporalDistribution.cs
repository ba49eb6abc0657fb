namespace Lanbevel.NOAAStormGenerator.Business
{
    /// <summary>
    /// Marks the settings of one temporal distribution method, as held by NOAAData.
    /// </summary>
    public interface ITemporalDistribution
    {
    }
}
