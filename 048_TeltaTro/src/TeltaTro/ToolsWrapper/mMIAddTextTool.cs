/*
 * Adds nothing to the mMITool base except a private constructor and a disposal override. The
 * override runs the local ReleaseManaged step and then, in a finally block, base.Dispose(true).
 */
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using TeltaTro.ApplicationWrapper;

namespace TeltaTro.ToolsWrapper
{
	internal partial class mMIAddTextTool : mMITool
	{
		private void ReleaseManaged()
		{
		}

		private unsafe mMIAddTextTool(mMIApp pmApp, MITool* pInternal) : base(pmApp, pInternal)
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			// The finally block makes sure base.Dispose(true) runs even if ReleaseManaged throws.
			// On the finalizer path only the base class is disposed.
			if (A_0)
			{
				try
				{
					this.ReleaseManaged();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
