using System;


using System.Runtime.InteropServices;

using TeltaTro.AllTypeWrapper;
using TeltaTro.Engine;
using TeltaTro.Common;
using TeltaTro.Eventing;
using TeltaTro.Geometry;

namespace TeltaTro.DataAccessWrapper
{
    public partial class mMICommonCursor
    {
        #region Protected data members

        private protected unsafe MIDataAccessor* m_pDataAccessor;

        private protected unsafe mtl.VectorData* m_pAllTypeVec;

        private protected mAllTypeVector m_pmAllTypeVec;

        private protected unsafe MITable* m_pTable;

        private protected unsafe MIColumnInfo* m_pColumnInfo;

        private protected mMIDataKey m_pBoundKey;

        private protected unsafe SQLSelectExprPacketItem* m_Stmt;
        #endregion

        /// <summary>
        /// Replaces the caller's value with a fresh AllType and fills it through the overload that
        /// takes an AllType, so the caller sees what that overload writes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool GetData(UInt32 ord, ref AllType value)
        {
            AllType allType = new AllType();
            value = allType;
            bool bResult = GetData(ord, allType);
            GC.KeepAlive(this);
            return bResult;
        }

        /// <summary>
        /// Returns the shared wrapper itself, so changes through it are seen by the cursor.
        /// </summary>
        public mAllTypeVector AllTypes()
        {
            return m_pmAllTypeVec;
        }
    }

} // namespace TeltaTro.DataAccessWrapper
