/*
 * Holds the mOBJWINCLASSREC it was built with; InternalCreate swaps in another one and always
 * returns true. Dispose(bool) and Destroy are empty, so Dispose only suppresses finalization.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using TeltaTro.ThematicsWrapper;
using TeltaTro.ApplicationWrapper;
using TeltaTro.DataAccessWrapper;
using TeltaTro.Mapping;
using TeltaTro.Geometry;
using TeltaTro.TileServerWrapper;
using TeltaTro.WmsClientWrapper;
using TeltaTro.Windows.Map;
using Ixbemex;

namespace TeltaTro.GeoObjectDocWrapper {
  internal partial class mGraticuleObjectRenderer : IDisposable
  {
    mOBJWINCLASSREC m_pmObjWin;

    public mGraticuleObjectRenderer(mOBJWINCLASSREC pmObjWin)
    {
      m_pmObjWin = pmObjWin;
    }

    void Destroy()
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    bool InternalCreate(mOBJWINCLASSREC pObjWin)
    {
        // No check is made, so a null pObjWin is stored as it is.
        m_pmObjWin = pObjWin;
        return true;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
    }
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
