namespace TeltaTro.DesktopApplication
{
    /// <summary>
    /// This is the version number class.
    /// Update the version numbers to control the version of DLLs that this project builds
    /// </summary>
    internal class AssemblyVersionInfo
    {
        public const string MajorVersion = "0";
        public const string MinorVersion = "3";
        public const string BuildNumber  = "0";
        public const string Revision     = "371";
    }
}
