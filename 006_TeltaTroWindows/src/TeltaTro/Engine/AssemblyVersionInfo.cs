/*
 * Holds four version parts as string constants, read as major, minor, build number and revision.
 */
namespace TeltaTro.Engine
{
    internal class AssemblyVersionInfo
    {
        public const string MajorVersion = "9";
        public const string MinorVersion = "3";
        public const string BuildNumber = "0";
        public const string Revision = "93";
    }
}
