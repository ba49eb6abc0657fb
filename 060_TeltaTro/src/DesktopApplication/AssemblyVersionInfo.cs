namespace TeltaTro.DesktopApplication
{
	///<summary>
	/// Build number constants.
	///</summary>
	internal class AssemblyVersionInfo
	{
		/// <summary>
		/// Major version number.
		/// </summary>
		public const string MajorVersion = "0";

		///<summary>
		/// Minor version number.
		///</summary>
        public const string MinorVersion = "3";

		///<summary>
		/// Build number.
		///</summary>
		public const string BuildNumber = "0";

		///<summary>
		/// Revision number.
		///</summary>
        public const string Revision = "371";
	}
}
