/*
 * Keeps a managed data access engine, the native engine pointer taken from it with GetInternal,
 * and a command processor pointer. Destroy, run by Dispose(true), sets all three to null.
 */
using System;
using Ixbemex;
using System.Runtime.InteropServices;

namespace TeltaTro.DataAccessWrapper
{

  public partial class mMISQLEngine : IDisposable
  {
    mMIDataAccessEngine m_pmDAE;
    unsafe Ixbemex.MIDataAccessEngine* m_pDAE; // used
    unsafe CommandProcessor* m_pCP;              // not owned

    public unsafe mMISQLEngine(mMIDataAccessEngine mDAE, CommandProcessor* pCP)
    {
      m_pmDAE = mDAE;
      m_pDAE = null;
      m_pCP = pCP;

      // A null mDAE throws NullReferenceException here.
      m_pDAE = (Ixbemex.MIDataAccessEngine*)m_pmDAE.GetInternal();
      GC.KeepAlive(m_pmDAE);
    }

    unsafe void Destroy()
    {
      m_pmDAE = null;
      m_pDAE = null;
      m_pCP = null;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        Destroy();
      }
    }
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }

}
