/*
 * Holds a raw pointer to a native geopackage datasource definition and returns it untyped through
 * GetInternal. The constructor stores the pointer and sets m_bOwner to false. Dispose calls
 * Release whether or not it is disposing, and only the public Dispose calls GC.SuppressFinalize.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Ixbemex;

namespace TeltaTro.DataAccessWrapper
{
  public partial class mGeopackageDatasourceDefinition : IDisposable
  {
    unsafe Ixbemex.GeopackageDatasourceDefinition* m_pGeopackageDatasourceDefinition;
    bool m_bOwner;

    public unsafe mGeopackageDatasourceDefinition(Ixbemex.GeopackageDatasourceDefinition* pGeopackageDatasourceDefinition)
    {
      m_pGeopackageDatasourceDefinition = pGeopackageDatasourceDefinition;
      m_bOwner = false;
    }

    void Destroy()
    {
      Release();
    }

    public unsafe void* GetInternal()
    {
        return m_pGeopackageDatasourceDefinition;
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
