/*
 * Owns an ArrayList of mMIParameter objects. Add wraps each parameter and handler pair,
 * get_Parameter reads one back by index, and Dispose disposes every stored parameter and then
 * drops the list.
 */
using System;
using System.Runtime.InteropServices;

using System.Data;
using System.Collections;
using Ixbemex;

namespace TeltaTro.DataAccessWrapper
{
  public partial class mMIParameterCollection : IDisposable
  {
    // Backing list
    ArrayList m_List;

    // Constructor
    public mMIParameterCollection()
    {
      m_List = null;
      m_List = new ArrayList();
    }

    void Destroy()
    {
      // A second Dispose returns here, since the first one set m_List to null; after that, Count
      // would throw NullReferenceException.
      if (m_List == null)
        return;
      int index = 0;
      mMIParameter parameter;
      // The count is read once before the loop, and null entries are skipped.
      int count = Count();
      if (0 < count)
      {
        do
        {
          parameter = (mMIParameter)m_List[index];
          if (parameter != null)
          {
            parameter.Dispose();
          }
          GC.KeepAlive(parameter);
          index = index + 1;
        }
        while (index < count);
      }
      m_List.Clear();
      this.m_List = null;
    }

    public int Count()
    {
      int count = m_List.Count;
      GC.KeepAlive(this);
      return count;
    }

    public int Add(IDataParameter parameter, IInternalObjectHandler internalObject)
    {
      mMIParameter newParameter = new mMIParameter(parameter, internalObject);
      // Returns the zero-based index, so the first Add gives 0 and the second gives 1.
      return m_List.Add(newParameter);
    }

    public mMIParameter get_Parameter(int i)
    {
      return (mMIParameter)m_List[i];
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
