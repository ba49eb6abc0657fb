/*
 * Looks up strings by key in one resource set of the executing assembly, using the current
 * culture, and fills their placeholders with string.Format.
 */
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace TeltaTro.VectorTiling
{
    public class VTResourceManager
    {
        private static ResourceManager _rm;

        private VTResourceManager()
        {
        }

        static VTResourceManager()
        {
            _rm = new ResourceManager("TeltaTro.VectorTiling.Resources.Strings", Assembly.GetExecutingAssembly());
        }

        public static string GetString(string key, params object[] args)
        {
            // A key missing from the resources makes GetString return null, and string.Format then
            // throws ArgumentNullException.
            return string.Format(_rm.GetString(key, CultureInfo.CurrentCulture), args);
        }
    }

} // namespace end
