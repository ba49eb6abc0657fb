/*
 * Constraint subclass that reports the all-records constraint type and holds a pointer to the
 * native all-records constraint. Its Dispose releases that pointer, then passes the same disposing
 * flag on to mMIConstraint.
 */
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Ixbemex;

namespace TeltaTro.DataAccessWrapper
{

  internal partial class mMIAllRecordsConstraint : mMIConstraint
  {
    unsafe Ixbemex.MIAllRecordsConstraint* m_pAllRecordsConstraint;

    void Destroy()
    {
      Release();
    }

    public override mMIConstraintType ConstraintType() { return mMIConstraintType.miConstraintTypeAllRecords; }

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
          // Runs in finally so the base cleanup happens even if Release throws.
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
