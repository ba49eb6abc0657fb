/*
 * Holds a raw pointer to a native geopackage datasource and hands it out untyped through
 * GetInternal. Dispose calls Release in either branch, and Release only sets the pointer to null,
 * so GetInternal returns null afterwards.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Ixbemex;

namespace TeltaTro.DataAccessWrapper
{
  public partial class mGeopackageDatasource : IDisposable
  {
    unsafe Ixbemex.GeopackageDatasource* m_pGeopackageDatasource;

    public unsafe mGeopackageDatasource(Ixbemex.GeopackageDatasource* pGeopackageDatasource)
    {
        m_pGeopackageDatasource = pGeopackageDatasource;
    }

    void Destroy()
    {
      Release();
    }
    unsafe void Release()
    {
        m_pGeopackageDatasource = null;
    }

    /// <summary>
    /// Callers cast the result back to GeopackageDatasource*; this is the stored pointer itself.
    /// </summary>
    public unsafe void* GetInternal()
    {
        return m_pGeopackageDatasource;
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        Release();
      }
      else
      {
        Release();
      }
    }
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
