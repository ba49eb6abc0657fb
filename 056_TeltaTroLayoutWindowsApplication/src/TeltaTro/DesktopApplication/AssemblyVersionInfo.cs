/*
 * Holds the version parts of TeltaTro.DesktopApplication as internal string constants.
 */
using System;

namespace TeltaTro.DesktopApplication
{
	/// <summary>
	/// Version number for TeltaTro.DesktopApplication
	/// </summary>
	class AssemblyVersionInfo
	{
		public const string MajorVersion = "0";
		public const string MinorVersion = "3";
		public const string BuildNumber = "0";
		public const string Revision = "371";
	}
}
