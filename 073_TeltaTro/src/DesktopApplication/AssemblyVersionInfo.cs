namespace TeltaTro.DesktopApplication
{
	/// <summary>
	/// AssemblyVersionInfo defines the Major, Minor and
	/// Build version information.
	/// </summary>
	class AssemblyVersionInfo
	{
		/// <summary>
		/// These four strings form the assembly version as major.minor.build.revision, here
		/// 0.3.0.371.
		/// </summary>
		public const string MajorVersion = "0";
		public const string MinorVersion = "3";
		public const string BuildNumber	 = "0";
		public const string Revision	=    "371";
	}
}
