/*
 * Ranged theme subclass whose own cleanup, Destroy, is empty. Dispose(true) runs Destroy and then
 * mRangedTheme's Dispose in a finally, while Dispose(false) goes straight to the base.
 */
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;
using TeltaTro.AllTypeWrapper;
using TeltaTro.ApplicationWrapper;
using TeltaTro.DataAccessWrapper;
using Ixbemex;

namespace TeltaTro.ThematicsWrapper
{
  internal partial class mRangedLabelTheme : mRangedTheme
  {

    void Destroy()
    {
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        try
        {
          Destroy();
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
