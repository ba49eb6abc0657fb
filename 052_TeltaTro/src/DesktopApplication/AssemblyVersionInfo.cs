using System;
using System.Resources;
using System.Runtime.CompilerServices;

namespace TeltaTro.DesktopApplication
{
	/// <summary>
	/// Properties that define the assembly version.
	/// </summary>
	class AssemblyVersionInfo
	{
		#region Version Constants
		///<summary>
		///The major version.
		///</summary>
		public const string MajorVersion = "0";

		/// <summary>
		/// The minor version.
		/// </summary>
		public const string MinorVersion = "3";

		/// <summary>
		/// The build number.
		/// </summary>
		public const string BuildNumber = "0";

		/// <summary>
		/// The revision.
		/// </summary>
		public const string Revision = "371";
		#endregion
	}
}
