using System;
using System.Resources;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace TeltaTro.Wms
{
    /// <summary>
    /// WmsResourceManager
    /// </summary>
    public sealed class WmsResourceManager
    {
        #region Static
        private static ResourceManager _rm;
        #endregion

        // Private constructor to prevent instantiation
        private WmsResourceManager()
        {}
        
        static WmsResourceManager()
        {
            _rm = new ResourceManager("TeltaTro.Wms.Resources.WmsErrorStrings", Assembly.GetExecutingAssembly());  
        }
        
        /// <summary>
        /// GetString
        /// </summary>
        /// <param name="key">Key</param>        
        /// <returns>String of a specific key</returns>
        public static string GetString(string key)
        {
            // Uses the current culture; a missing key gives null.
            return _rm.GetString(key, CultureInfo.CurrentCulture);
        }
    }
}
