namespace TeltaTro.DesktopApplication
{
	/// <summary>
	/// Version numbers of the assembly.
	/// </summary>
	internal class AssemblyVersionInfo
	{
		/// <summary>
		/// Version parts are kept as strings so they can be joined into a version attribute at
		/// compile time.
		/// </summary>
		public const string MajorVersion = "0";
		public const string MinorVersion = "3";
		public const string BuildNumber = "0";
		public const string Revision = "371";
	}
}
