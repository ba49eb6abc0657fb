using System.Collections.Generic;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Read-only list of a layer's hotlinks; changes go through AddHotlink, RemoveHotlink and
    /// Clear. RemoveHotlink accepts either an id or the definition itself, and AddHotlink takes an
    /// array.
    /// </summary>
    [MapBasicExclude]
    public interface IHotLinkDefinitions : IReadOnlyList<IHotLinkDefinition>
    {
        /// <summary>
        /// Add the hotlinks to the collection
        /// </summary>
        void AddHotlink(IHotLinkDefinition[] hotLinkDefinitions);
        /// <summary>
        /// Removes the specified hotlink
        /// </summary>
        void RemoveHotlink(int id);
        /// <summary>
        /// Removes the specified hotlink
        /// </summary>
        void RemoveHotlink(IHotLinkDefinition hotLinkDefinition);

        /// <summary>
        /// Removes all hotlinks
        /// </summary>
        void Clear();
    }
}
