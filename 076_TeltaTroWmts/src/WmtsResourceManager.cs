namespace TeltaTro.Wmts
{
    using System.Reflection;
    using System.Resources;
    using System.Globalization;

    /// <summary>
    /// Wrapper class for ResourceManager to consolidate and access internal string resources.
    /// </summary>
    public sealed class WmtsResourceManager
    {
        static ResourceManager _rm;

        /// <summary>
        /// Private constructor, the class is only used through its static members.
        /// </summary>
        WmtsResourceManager() { }

        /// <summary>
        /// The resource base name must match the embedded resource name in this assembly, otherwise
        /// every GetString call returns null.
        /// </summary>
        static WmtsResourceManager()
        {
            _rm = new ResourceManager("TeltaTro.Wmts.Resources.WmtsClientErrorStrings", Assembly.GetExecutingAssembly());
        }

        /// <summary>
        /// Method to retrieve the error message strings.
        /// </summary>
        /// <param name="key">Key of the error message to be retrieved</param>
        /// <returns>The error message for the current culture.</returns>
        public static string GetString(string key)
        {
            // Lookups use the current UI culture fallback chain of the resources, with
            // CurrentCulture as the culture.
            return _rm.GetString(key, CultureInfo.CurrentCulture);
        }
    }
}
