using System;
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    ///<summary>
    /// ProgressCallback method to allow progress to call back an external process status
    ///</summary>
    ///<param name="processStatus"></param>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void ProgressCallback(IntPtr processStatus);
}
