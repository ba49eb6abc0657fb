/*
 * Constraint that holds a list of data keys and reports the key-list type. AddKeys and RemoveKeys
 * pass each list element to AddKey or RemoveKey in order. SetConstraintKeyList empties the stored
 * list before adding, and GetConstraintKeyList hands out that stored list itself.
 */
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Ixbemex;
using TeltaTro.AllTypeWrapper;

namespace TeltaTro.DataAccessWrapper
{

  internal partial class mMIKeyListConstraint : mMIConstraint
  {
    ArrayList m_pKeyList;
    unsafe Ixbemex.MIKeyListConstraint* m_pKeyListConstraint;

    void Destroy()
    {
      Release();
    }

    public void AddKeys(ArrayList pKeyList)
    {
      IEnumerator enumerator = pKeyList.GetEnumerator();
      // An empty list returns here. Each element is cast to mMIDataKey, so an element of another
      // type throws InvalidCastException.
      if (!enumerator.MoveNext())
        return;
      do
      {
        AddKey((mMIDataKey)enumerator.Current);
      }
      while (enumerator.MoveNext());
    }

    public void RemoveKeys(ArrayList pKeyList)
    {
      IEnumerator enumerator = pKeyList.GetEnumerator();
      if (!enumerator.MoveNext())
        return;
      do
      {
        RemoveKey((mMIDataKey)enumerator.Current);
      }
      while (enumerator.MoveNext());
    }

    /// <summary>
    /// Clears the stored key list before AddKeys adds the passed keys.
    /// </summary>
    public void SetConstraintKeyList(ArrayList pKeyList)
    {
      // If the caller passes the list from GetConstraintKeyList, this line empties it first, so
      // AddKeys then finds no keys.
      m_pKeyList.RemoveRange(0, m_pKeyList.Count);
      AddKeys(pKeyList);
    }

    public ArrayList GetConstraintKeyList()
    {
      return m_pKeyList;
    }

    public override mMIConstraintType ConstraintType()
    {
      return mMIConstraintType.miConstraintTypeKeyList;
    }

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
