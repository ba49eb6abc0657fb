/*
 * Wraps a native find object and a table wrapper that GetTable returns; Dispose runs the native
 * teardown, and the parameterless Find calls the overload with true.
 */
using System;
using System.Runtime.InteropServices;

namespace TeltaTro.FindWrapper
{
    internal sealed partial class mFind : IDisposable
    {
        private unsafe FindObject* m_pInternal;
        private TeltaTro.DataAccessWrapper.mMITable m_pmTable;
        public void Dispose()
        {
            __dtor();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Find()
        {
            return Find(true);
        }
        public TeltaTro.DataAccessWrapper.mMITable GetTable()
        {
            return m_pmTable;
        }
    }
}
