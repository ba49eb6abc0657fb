/*
 * Defines the four version parts (major, minor, build, revision) as compile-time string constants.
 */
namespace TeltaTro.GrandePreview 
{
    class AssemblyVersionInfo 
    {
        public const string MajorVersion = "0";
        public const string MinorVersion = "3";
        public const string BuildNumber = "0";
        public const string Revision = "371";
    }
}
