/*
 * Wraps a raw pointer to a native geopackage data provider and forwards ConnectAndLoad to it. The
 * pointer comes in through the constructor and is cleared by Release, which Dispose calls in both
 * its branches. Release only drops the pointer and makes no native call.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using TeltaTro.Windows.Map;
using Ixbemex;

namespace TeltaTro.DataAccessWrapper
{
  public partial class mGeopackageDataProvider : IDisposable
  {
    unsafe Ixbemex.GeopackageDataProvider* m_pGeopackageDataProvider;

    public unsafe mGeopackageDataProvider(Ixbemex.GeopackageDataProvider* pGeopackageDataProvider)
    {
      m_pGeopackageDataProvider = pGeopackageDataProvider;
    }

    unsafe void Destroy()
    {
        Release();
    }
    unsafe void Release()
    {
        m_pGeopackageDataProvider = null;
    }

    public unsafe void ConnectAndLoad(GeopackageDatasource* pGeopackageSource, bool bLoadAllTables, bool bLoadViews, bool bLoadAttachments, bool bLoadExtensions)
    {
        // Precondition: call this before Dispose, because Release sets the pointer to null.
        m_pGeopackageDataProvider->ConnectAndLoad(pGeopackageSource, bLoadAllTables, bLoadViews, bLoadAttachments, bLoadExtensions);
        GC.KeepAlive(this);
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this.Release();
        }
        else
        {
            this.Release();
        }
    }
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
  }
}
