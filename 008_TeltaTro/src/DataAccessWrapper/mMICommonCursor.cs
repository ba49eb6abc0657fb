using System;


using System.Runtime.InteropServices;

using TeltaTro.AllTypeWrapper;
using TeltaTro.Engine;
using TeltaTro.Common;
using TeltaTro.Eventing;
using TeltaTro.Geometry;
// The managed AllType, not the native struct of the same name.
using AllType = TeltaTro.AllTypeWrapper.AllType;

namespace TeltaTro.DataAccessWrapper
{
    public partial class mMICommonCursor
    {
        #region Protected data members

#if DUPLICATE_COPY // repeat of the member kept in mMICommonCursor.cs:16
        private protected unsafe MIDataAccessor* m_pDataAccessor;
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMICommonCursor.cs:17
        private protected unsafe mtl.VectorData* m_pAllTypeVec;
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMICommonCursor.cs:18
        private protected mAllTypeVector m_pmAllTypeVec;
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMICommonCursor.cs:19
        private protected unsafe MITable* m_pTable;
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMICommonCursor.cs:20
        private protected unsafe MIColumnInfo* m_pColumnInfo;
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMICommonCursor.cs:21
        private protected mMIDataKey m_pBoundKey;
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMICommonCursor.cs:22
        private protected unsafe SQLSelectExprPacketItem* m_Stmt;
#endif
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

#if DUPLICATE_COPY // repeat of the member kept in mMICommonCursor.cs:47
        /// <summary>
        /// Returns the shared wrapper itself, so changes through it are seen by the cursor.
        /// </summary>
        public mAllTypeVector AllTypes()
        {
            return m_pmAllTypeVec;
        }
#endif
    }

} // namespace TeltaTro.DataAccessWrapper
