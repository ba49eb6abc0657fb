using System;

namespace TeltaTro.SelectionWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/SelectionWrapper/Selection.cs
    public partial class mKeyList
    {
        private TeltaTro.DataAccessWrapper.mMITable m_pmTable;
        private TeltaTro.DataAccessWrapper.mMIDataAccessEngine m_pmDAE;

        private unsafe MITable* m_pTable;
        private unsafe MIDataKey* m_pKey;
        private unsafe SelectionSet* m_pKeyList;
        private unsafe KeyListIndex.KeyListIndexEnum* m_pKeyListIndexEnum;
        private unsafe KeyList.KeyListEnum* m_pKeyListEnum;
        public TeltaTro.DataAccessWrapper.mMITable GetTable()
        {
            return m_pmTable;
        }
        public unsafe mKeyList Clone()
        {
            // The copy shares the native table and selection pointers with this instance rather
            // than duplicating them.
            mKeyList result = new mKeyList(m_pmDAE, m_pTable, m_pKeyList);
            // Keeps this wrapper reachable until the constructor has read its native pointers.
            GC.KeepAlive(this);
            return result;
        }
        internal unsafe SelectionSet* GetUnManagedInternalKeyList()
        {
            return m_pKeyList;
        }
    }
#endif
}
