/*
 * Each of the three static methods passes an integer code and the native CSYS pointer held by an
 * mCoordSys to its own Module1 routine, and returns that routine's result.
 */
using System.Runtime.InteropServices;

namespace TeltaTro.CoordSysWrapper
{
	//Implementation of mProjectionAlias
	internal partial class mProjectionAlias
	{
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static bool AddPOSCCode(int code, mCoordSys pCSys)
		{
			// A null pCSys throws before the native routine is called.
			return Module1.jsj(code, (Ixbemex.CSYS*)pCSys.GetUnManagedInternal());
		}
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static bool AddSRIDCode(int code, mCoordSys pCSys)
		{
			return Module1.jsm(code, (Ixbemex.CSYS*)pCSys.GetUnManagedInternal());
		}
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public static bool AddCRSCode(int code, mCoordSys pCSys)
		{
			return Module1.jsl(code, (Ixbemex.CSYS*)pCSys.GetUnManagedInternal());
		}
	};
}
