/*
 * Pairs a .Net IDataParameter with its native-side handler object and exposes both through
 * getters. mMIParameterCollection creates and disposes these.
 */
using System;
using System.Runtime.InteropServices;
using System.Data;

using Ixbemex;
using TeltaTro.AllTypeWrapper;

namespace TeltaTro.DataAccessWrapper
{
  public partial class mMIParameter : IDisposable
  {
    // The underlying .Net parameter
    IDataParameter m_Parameter;

    // our accompaning internal, native paraeter obect; Parameter packet
    IInternalObjectHandler m_InternalObject;

    // Constructor
    public mMIParameter( IDataParameter parameter, IInternalObjectHandler pInternalObject )
    {
      m_Parameter = parameter;
      m_InternalObject = pInternalObject;
      GC.KeepAlive(this);
    }

    void Destroy()
    {
      // Only the .Net parameter is cleared; the handler reference stays, so get_InternalObject
      // still returns it after Dispose.
      m_Parameter = null;
    }
    public IDataParameter get_Parameter()
    {
      return m_Parameter;
    }

    public IInternalObjectHandler get_InternalObject()
    {
      return m_InternalObject;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // When called with false, nothing is cleared.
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
