/*
 * Looks up localized strings in the assembly's TeltaTro.Wfs.Server.Resources.Strings resources for
 * the current culture; the private constructor leaves only static use.
 */
using System.Reflection;
using System.Resources;
using System.Globalization;

namespace TeltaTro.Wfs.Server
{
    internal sealed class WfsResourceManager
    {
        static ResourceManager _rm = new ResourceManager("TeltaTro.Wfs.Server.Resources.Strings", Assembly.GetExecutingAssembly());

        private WfsResourceManager()
        {
        }

        public static string GetString(string key)
        {
            return _rm.GetString(key, CultureInfo.CurrentCulture);
        }
    }
}
