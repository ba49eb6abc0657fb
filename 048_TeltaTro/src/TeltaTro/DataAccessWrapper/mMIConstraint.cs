/*
 * Base class for the constraint wrappers, which override ConstraintType and Dispose(bool) and
 * chain to this one. Its own Dispose(bool) does nothing.
 */
using System;
using System.Runtime.InteropServices;
using Ixbemex;

namespace TeltaTro.DataAccessWrapper
{

  internal partial class mMIConstraint : IDisposable
  {
    bool m_bEnabled;

    /// <summary>
    /// The table argument is not stored; only m_bEnabled is set, to true.
    /// </summary>
    public mMIConstraint(mMITable pmTable)
    {
        m_bEnabled = true;
    }
    public mMIConstraint()
      : this(null)
    {
    }

    void Destroy()
    {
    }

    public virtual mMIConstraintType ConstraintType() { return mMIConstraintType.miConstraintTypeUnknown; }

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
