/*
 * Version number parts as string constants: major, minor, build, revision.
 */
namespace TeltaTro.DesktopApplication
{
	internal class AssemblyVersionInfo
	{
		public const string MajorVersion = "0";
		public const string MinorVersion = "3";
		public const string BuildNumber = "0";
		public const string Revision = "371";
	}
}
