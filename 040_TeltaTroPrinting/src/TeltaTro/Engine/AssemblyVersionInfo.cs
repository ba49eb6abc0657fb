/*
 * Holds major, minor, build and revision parts of a version number as string constants.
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
