namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Represents a Group layer.
    /// </summary>
    [MapBasicExclude]
    public interface IGroupLayer : ILayer
    {
        /// <summary>
        /// Adds a layer to this Group layer.
        /// </summary>
        /// <param name="tableAlias">Table to add</param>
        /// <param name="position">Position to add layer </param>
        ILayer AddLayer(string tableAlias, int position = 0);

        /// <summary>
        /// Adds a new group to this group.
        /// </summary>
        /// <param name="groupName">Group name</param>
        /// <param name="position">Position to add Group</param>
        IGroupLayer AddGroup(string groupName, int position = 0);

        /// <summary>
        /// Ungroups this group layer.
        /// </summary>
        void UnGroup();

        /// <summary>
        /// Returns a collection of Layers present in this group.
        /// </summary>
        ILayersList Layers { get; }
    }
}
