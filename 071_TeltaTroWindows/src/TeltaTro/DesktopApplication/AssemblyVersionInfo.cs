using System;

namespace TeltaTro.DesktopApplication
{
	/// <summary>
	/// Version number parts of this assembly.
	/// </summary>
	class AssemblyVersionInfo
	{
		/// <summary>
		/// Parts are strings so that AppVersion and SimpleAppVersion can join them directly.
		/// </summary>
		public const string MajorVersion		=	"0";
		public const string MinorVersion		=	"3";
		public const string BuildNumber			=	"0";
		public const string Revision			=	"371";
	}
}
