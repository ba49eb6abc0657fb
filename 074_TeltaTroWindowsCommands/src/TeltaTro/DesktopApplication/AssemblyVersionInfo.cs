using System;
using System.Reflection;

namespace TeltaTro.DesktopApplication
{
    /// <summary>
    /// AssemblyVersion resource information
    /// </summary>
    internal class AssemblyVersionInfo
	{
		/// <value>Constant Major Version</value>
		public const String MajorVersion = "0"; 

		/// <value>Constant Minor Version</value>
		public const String MinorVersion = "3"; 

		/// <value>Constant Build Number</value>
		public const String BuildNumber = "0"; 

		/// <value>Constant Revision Number</value>
		public const String Revision = "371"; 
	} // AssemblyVersionInfo
} // TeltaTro.DesktopApplication
