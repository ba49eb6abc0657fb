/*
 * Holds the engine version parts as four string constants: major, minor, build and revision.
 */
namespace TeltaTro.Engine
{
	internal class AssemblyVersionInfo
	{
        public const string  MajorVersion = "9";
        public const string  MinorVersion = "3";
        
        public const string  BuildNumber  = "0";
		
        public const string  Revision     = "93";
	}
}
