/*
 * Native line-of-sight result: point count, pointer to point pointers, and one-byte
 * endpoint-visibility flag.
 */
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    internal struct LineOfSightOutputInternal
    {
        public uint nCount;

        public unsafe LineOfSightPoint** unsafePtr;

        [MarshalAs(UnmanagedType.I1)] public bool EndpointVisible;
    }
}
