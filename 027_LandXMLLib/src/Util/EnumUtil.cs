/*
 * Lists all values of enum T, or only those also passed as filters.
 */
using System.Collections;
using System.Linq;

namespace LandXmlLib.Util
{
    public static class EnumUtil
    {
        public static T[] GetAll<T>(params T[] filters)
            => ((IEnumerable)typeof(T).GetEnumValues()).OfType<T>().Where(x => filters.Length == 0 || filters.Contains(x)).ToArray();
    }
}
