/*
 * Holds the major, minor, build and revision parts of a version number as string constants.
 */
using System;

namespace TeltaTro.Engine
{
    [CLSCompliant(false)] internal class AssemblyVersionInfo
	{
        public const string MajorVersion = "7";
        public const string MinorVersion = "2";
        public const string BuildNumber = "0";
        public const string Revision = "64";
    }
}
