namespace TeltaTro.Types.Data
{
    [MapBasicExclude]
    public interface ILayers : ILayersList
    {
        /// <summary> 
        /// Returns the target layer of this map
        /// </summary>
        ILayer TargetLayer { get; }
    }
}
