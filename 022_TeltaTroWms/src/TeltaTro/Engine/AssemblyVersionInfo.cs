using System.Resources;

namespace TeltaTro.Engine
{
    /// <summary>
    /// Define the class with static string fields that expose the assembly 
    /// version information as defined by Visual Studio. 
    /// </summary>
    class AssemblyVersionInfo
    {
        /// <summary>
        /// Assembly Major version string.
        /// </summary>
        public const string MajorVersion    = "9";

        /// <summary>
        /// Assembly Minor version string.
        /// </summary>
        public const string MinorVersion    = "3";

        /// <summary>
        /// Assembly build number.
        /// </summary>
        public const string BuildNumber     = "0";

        /// <summary>
        /// Assembly revision string.
        /// </summary>
        public const string Revision        = "93";
    }
}
