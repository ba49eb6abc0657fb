namespace TeltaTro.DesktopApplication 
{
	/// <summary>
	/// Version numbers of the assembly.
	/// </summary>
    internal class AssemblyVersionInfo
	{
		/// <summary>
		/// The four parts of the assembly version, kept as strings so they can be joined into one
		/// version string.
		/// </summary>
		public const string MajorVersion = "0";
		public const string MinorVersion = "3";
		public const string BuildNumber = "0";
		public const string Revision = "371";
	};
}
