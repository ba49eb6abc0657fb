/*
 * Splits a sequence into consecutive chunks by grouping each element on index / chunkSize; with
 * chunkSize 3, indexes 0-2 go to chunk 0 and 3-5 to chunk 1.
 */
using System.Collections.Generic;
using System.Linq;

namespace DriveTimeApi
{
    /// <summary>
    /// https://stackoverflow.com/questions/419019/split-list-into-sublists-with-linq
    /// </summary>
    public static class EnumerableExtensions
    {
        public static IEnumerable<IEnumerable<T>> ChunkBy<T>(this IEnumerable<T> source, int chunkSize)
        {
            return source
                .Select((x, i) => new { Index = i, Value = x })
                .GroupBy(x => x.Index / chunkSize)
                .Select(x => x.Select(v => v.Value));
        }
    }
}
