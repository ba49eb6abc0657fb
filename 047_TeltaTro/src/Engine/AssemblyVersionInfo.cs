/*
 * Holds the major, minor, build and revision version parts as string constants.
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
