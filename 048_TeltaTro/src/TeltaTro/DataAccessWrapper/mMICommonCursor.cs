using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using TeltaTro.Geometry;
using TeltaTro.AllTypeWrapper;
using Ixbemex;


namespace TeltaTro.DataAccessWrapper
{
public partial class mMICommonCursor : IDisposable
  {
    /// <summary>
    /// Native state shared with derived cursors; Term and Release tear it down.
    /// </summary>
    unsafe private protected Ixbemex.MIDataAccessor* m_pDataAccessor;
    unsafe private protected std.aaq* m_pAllTypeVec;
    private protected mAllTypeVector m_pmAllTypeVec;
    unsafe private protected Ixbemex.MITable* m_pTable;
    unsafe private protected Ixbemex.MIColumnInfo* m_pColumnInfo;
    private protected mMIDataKey m_pBoundKey;
    unsafe private protected Ixbemex.SQLSelectExprPacketItem* m_Stmt;

    void Destroy()
    {
      Term();
    }
    void Release()
    {
        Dispose();
    }

#if DUPLICATE_COPY // repeat of GetData(uint, ref AllType) kept in 008_TeltaTro/src/DataAccessWrapper/mMICommonCursor.cs (the tracking reference rendered as a pointer)
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual unsafe bool GetData(uint ord, AllType* pAllType)
    {
      AllType iTag1 = new AllType();
      *pAllType = iTag1;
      bool bFound = GetData(ord, iTag1);
      // Keeps the cursor alive until the lookup finishes.
      GC.KeepAlive(this);
      return bFound;
    }
#endif

    /// <summary>
    /// Returns the shared vector itself, so callers see later changes to it.
    /// </summary>
    public mAllTypeVector AllTypes()
    {
      return m_pmAllTypeVec;
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        Term();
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
