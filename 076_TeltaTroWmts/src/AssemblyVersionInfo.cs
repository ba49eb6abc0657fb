/*
 * Holds the four parts of the assembly version as string constants, which together read 19.0.27.0.
 */
using System.Net.Sockets;
using System.Security.Cryptography;

using TeltaTro.Geometry;

namespace TeltaTro.Wmts
{
    class AssemblyVersionInfo
    {
        public const string MajorVersion = "19";
        public const string MinorVersion = "0";
        public const string BuildNumber = "27";
        public const string Revision = "0";
    }
}
