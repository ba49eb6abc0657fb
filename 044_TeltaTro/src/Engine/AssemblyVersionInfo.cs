using System.Security.Permissions;

[assembly: System.Reflection.AssemblyVersionAttribute("9.3.0.93")]

namespace TeltaTro.Engine
{
    internal class AssemblyVersionInfo
    {
        /// <summary>
        /// These strings are separate from the attribute above, so a version change must edit both.
        /// </summary>
        public const string MajorVersion = "9";
        public const string MinorVersion = "3";
        public const string BuildNumber = "0";
        public const string Revision = "93";
    }
}
