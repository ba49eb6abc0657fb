namespace TeltaTro.Types.Data
{
    /// <summary>
    /// A list of Layer objects that are present in the TeltaTro Layers sequence. This can include all top level Layers, or just those in the collection.
    /// </summary>
    [MapBasicExclude]
    public interface ILayers : ILayersList
    {
        /// <summary>
        /// Returns a group layer.
        /// </summary>
        /// <param name="groupLayerId">The group layer id</param>
        /// <returns>A group layer</returns>
        IGroupLayer GetGroupLayer(int groupLayerId);
        /// <summary>
        /// Adds a layer
        /// </summary>
        /// <param name="tableAlias">The layer (or table alias) to add</param>
        /// <param name="position">The position the layer should be added</param>
        /// <returns>The added layer</returns>
        ILayer AddLayer(string tableAlias, int position = 0);
        /// <summary>
        /// Moves all the layers into the given group and position (improved performance as layers are removed and added in a batch)
        /// </summary>
        /// <param name="destGroupLayer">The destination group layer</param>
        /// <param name="layers">Layers to be moved</param>
        ILayers MoveIntoGroup(IGroupLayer destGroupLayer, params ILayer[] layers);
        /// <summary>
        /// Move a layer one step down in the Layers sequence
        /// </summary>
        ILayers MoveDown(ILayer layer);
        /// <summary>
        /// Move a layer one step up in the Layers sequence
        /// </summary>
        ILayers MoveUp(ILayer layer);
        /// <summary>
        /// Create a new group layer
        /// </summary>
        /// <param name="position">The position in the sequency where to add the group</param>
        /// <returns>A new group layer</returns>
        IGroupLayer AddGroup(string groupName, int position = 0);
        /// <summary>
        /// Removes a group layer (with children)
        /// </summary>
        void RemoveGroup(int groupId);
        /// <summary>
        /// Removes a group layer (without children)
        /// </summary>
        /// <param name="groupLayer">the group layer to ungroup the layers in the group</param>
        void UnGroup(IGroupLayer groupLayer);
        /// <summary>
        /// Add a grid to the mapper
        /// </summary>
        ILayer AddGridline(GridLineCreationProperties gridLineCreationProperties = null);
    

        /// <summary> 
        /// Returns the target layer of this map
        /// </summary>
        ILayer TargetLayer { get; }
    }
}
