/*
 * Constraint holding a bounding rectangle, m_MBR, and a pointer to the native MBR constraint. It
 * reports the MBR type and exposes the rectangle through GetConstraintMBR.
 */
using TeltaTro.Geometry;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Ixbemex;

namespace TeltaTro.DataAccessWrapper
{

  internal partial class mMIMBRConstraint : mMIConstraint
  {
    DRect m_MBR;
    unsafe Ixbemex.MIMBRConstraint* m_pMBRConstraint;

    void Destroy()
    {
      Release();
    }

    public DRect GetConstraintMBR()
    {
      return m_MBR;
    }

    public override mMIConstraintType ConstraintType() { return mMIConstraintType.miConstraintTypeMBR; }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        try
        {
          Release();
        }
        finally
        {
          // Release runs first; the finally passes the same disposing flag to mMIConstraint even
          // if Release throws.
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
