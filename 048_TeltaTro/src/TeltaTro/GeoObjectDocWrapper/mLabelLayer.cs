/*
 * Sealed view layer holding a native label layer pointer and its mViewDoc. Its Dispose calls
 * Release and then, in a finally, calls the mViewLayer Dispose with the same flag, so base cleanup
 * runs even if Release throws.
 */
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using TeltaTro.ThematicsWrapper;
using TeltaTro.ApplicationWrapper;
using TeltaTro.DataAccessWrapper;
using TeltaTro.Mapping;
using TeltaTro.AllTypeWrapper;
using TeltaTro.Geometry;
using TeltaTro.TileServerWrapper;
using TeltaTro.WmsClientWrapper;
using TeltaTro.Windows.Map;
using Ixbemex;

namespace TeltaTro.GeoObjectDocWrapper
{
  internal sealed partial class mLabelLayer : mViewLayer
  {
    unsafe LabelLayer* m_pInternal;
    mViewDoc m_pmViewDoc;

    void Destroy()
    {
      Release();
    }

    [HandleProcessCorruptedStateExceptions]
    protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        try
        {
          Release();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        try
        {
          Release();
        }
        finally
        {
          base.Dispose(false);
        }
      }
    }
  }
}
