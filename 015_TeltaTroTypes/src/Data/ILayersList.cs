using System.Collections.Generic;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// A collection of layers
    /// </summary>
    [MapBasicExclude]
    public interface ILayersList : IReadOnlyList<ILayer>
    {
        /// <summary>
        /// Gets a layer by its id 
        /// </summary>
        ILayer GetLayer(int layerId);
        /// <summary>
        /// Gets a layer by its title
        /// </summary>
        ILayer GetLayer(string layerName);
        /// <summary>
        /// Gets the layer using the table name
        /// </summary>
        /// <param name="tableAlias">the layer name to use</param>
        ILayer this[string tableAlias] { get; }
        /// <summary>
        /// Removes a layer by the layer object
        /// </summary>
        void RemoveLayer(ILayer layer);
        /// <summary>
        /// Removes a layer by the layer id
        /// </summary>
        void RemoveLayer(int layerId);
    }
}
