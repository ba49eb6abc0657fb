/*
 * Read-only layer list that also maps a name to a string.
 */
using System.Collections.Generic;

namespace TeltaTro.Types.Data
{
    [MapBasicExclude]
    public interface ILayersList : IReadOnlyList<ILayer>
    {
        string this[string name] { get; }

    }
}
