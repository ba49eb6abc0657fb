namespace TeltaTro.DesktopApplication
{
	/// <summary>
	/// Contains version information for an assembly.
	/// </summary>
	internal class AssemblyVersionInfo
	{
		public AssemblyVersionInfo()
		{
		}
		/// <summary>
		/// Kept as const strings, so they can be joined into attribute arguments at compile time.
		/// </summary>
		public const string MajorVersion = "0";
		public const string MinorVersion = "3";
		public const string BuildNumber = "0";
		public const string Revision = "371";
	}
}
