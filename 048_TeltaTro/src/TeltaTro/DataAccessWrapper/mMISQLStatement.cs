/*
 * Holds the state of one SQL statement: the engine, the command processor, the query text, the
 * parameters, an expression packet, and one native item pointer each for select, insert, update
 * and delete. GetSQLSelectExprPacketItem returns the select item pointer as stored, and Dispose
 * calls Release whether disposing or not.
 */
using System;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using TeltaTro.AllTypeWrapper;
using TeltaTro.Geometry;
using Ixbemex;

namespace TeltaTro.DataAccessWrapper
{
  public partial class mMISQLStatement : IDisposable
  {
    mMIDataAccessEngine m_pmDAE;
    unsafe Ixbemex.MIDataAccessEngine* m_pDAE; // used
    unsafe CommandProcessor* m_pCP;              // not owned
    string m_Query;
    mMIParameterCollection m_Parameters;
    unsafe Ixbemex.ExprPacket* m_Expr;
    unsafe Ixbemex.SQLSelectExprPacketItem* m_pSqlSelectItem;
    unsafe Ixbemex.SQLInsertExprPacketItem* m_pSqlInsertItem;
    unsafe Ixbemex.SQLUpdateExprPacketItem* m_pSqlUpdateItem;
    unsafe Ixbemex.SQLDeleteExprPacketItem* m_pSqlDeleteItem;

    void Destroy()
    {
      Release();
    }

    public unsafe Ixbemex.SQLSelectExprPacketItem* GetSQLSelectExprPacketItem()
    {
      // No null check is made here; the stored pointer is returned whether it is null or not.
      return m_pSqlSelectItem;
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
