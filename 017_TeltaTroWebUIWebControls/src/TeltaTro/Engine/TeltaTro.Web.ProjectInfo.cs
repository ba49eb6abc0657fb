namespace TeltaTro.Engine
{
	/// <summary>
	/// Exports the version information for this assembly.
	/// </summary>
	internal class AssemblyVersionInfo
	{
		/// <summary>
		/// Major version number for this assembly.
		/// </summary>
		public const string MajorVersion = @"9";
		/// <summary>
		/// Minor version number for this assembly.
		/// </summary>
		public const string MinorVersion = @"3";
		/// <summary>
		/// Build number for this assembly.
		/// </summary>
		public const string BuildNumber = @"0";
		/// <summary>
		/// Revision number for the assembly
		/// </summary>
		public const string Revision = @"93";
	}
}
