using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace TeltaTro.MelsaNex.Collections
{
    /// <summary>
    /// A list of the host's model items (layers of a map, overrides of a layer) that tells of
    /// changes.
    /// </summary>
    public class PropertyCollection<T> : ObservableCollection<T>
    {
        public PropertyCollection()
        {
        }

        public PropertyCollection(IEnumerable<T> items) : base(items)
        {
        }
    }
}
