using System.Collections.Generic;

namespace TeltaTro.RasterEngine.UI.Helpers
{
    public static class CollectionHelper
    {
        /// <summary>Adds the items to the collection in order.</summary>
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                collection.Add(item);
            }
        }
    }
}
