/*
 * Sealed wrapper around a native LabelProperties pointer, with an adopt flag set at construction.
 * GetUnManagedInternal returns the pointer untyped, and both Dispose branches call Release.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Ixbemex;

namespace TeltaTro.GeoObjectDocWrapper
{

  internal sealed partial class mLabelProperties : IDisposable
  {
    unsafe LabelProperties* m_pLabelObject;
    bool m_bAdopt;

    internal unsafe mLabelProperties(LabelProperties* pLabelObject, [MarshalAs(UnmanagedType.U1)] bool bAdopt)
    {
      m_pLabelObject = pLabelObject;
      m_bAdopt = bAdopt;
    }

    void Destroy()
    {
      Release();
    }

    internal unsafe void* GetUnManagedInternal()
    {
        return m_pLabelObject;
    }

    /// <summary>
    /// This Dispose is not virtual, since the class is sealed and has no base Dispose to override.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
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
