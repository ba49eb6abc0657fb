/*
 * Wraps a native table session metadata pointer, which the constructor requires to be non-null. On
 * request it builds a managed mMetadata from the native session's metadata.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Ixbemex;

namespace TeltaTro.DataAccessWrapper
{

  public partial class mMITableSessionMetadata : IDisposable
  {
    unsafe Ixbemex.MITableSessionMetadata* m_tmdSession;

    internal unsafe mMITableSessionMetadata(MITableSessionMetadata* pmdtSession)
    {
      m_tmdSession = pmdtSession;
      if (m_tmdSession == null)
      {
        // A null pointer is rejected at construction time.
        throw new InvalidProgramException();
      }
    }

    void Destroy()
    {
      Release();
    }

    internal unsafe MITableSessionMetadata* GetUnmanagedTableSessionMetadataInternal()
    {
      return m_tmdSession;
    }

    internal unsafe TeltaTro.MetadataWrapper.mMetadata GetMetadata()
    {
      TeltaTro.MetadataWrapper.mMetadata metadata = null;
      Ixbemex.Metadata* pMetadata = m_tmdSession->m_pMetadata;
      if (pMetadata != null)
      {
        // Each call builds a new wrapper; when m_pMetadata is null, the method returns null
        // instead.
        metadata = new TeltaTro.MetadataWrapper.mMetadata(pMetadata);
      }
      GC.KeepAlive(this);
      return metadata;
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
