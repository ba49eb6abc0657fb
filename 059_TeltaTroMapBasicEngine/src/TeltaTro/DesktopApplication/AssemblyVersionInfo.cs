/*
 * Four version parts kept as string constants, from major to revision.
 */
namespace TeltaTro.DesktopApplication
{
	class AssemblyVersionInfo
	{
		public const string MajorVersion = "0";
		public const string MinorVersion = "3";
		public const string BuildNumber = "0";
		public const string Revision = "371";
	}
}
