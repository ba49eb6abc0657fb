using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TeltaTro.SelectionWrapper
{
#if DUPLICATE_COPY // piece that adds nothing to the class built from 048_TeltaTro/src/TeltaTro/SelectionWrapper/Selection.cs
    internal class mRSTableSet
    {
#if DUPLICATE_COPY // repeat of the member kept in Selection.cs:70
        /// <summary>
        /// pmTable is null when the native event carries no result-set table.
        /// </summary>
        public delegate void SelectionChangedEventHandler(mKeyList pmKeyList, bool bSelect, TeltaTro.DataAccessWrapper.mMITable pmTable);
#endif

#if DUPLICATE_COPY // repeat of _onSelectionChanged kept in Selection.cs (048), under another name
        private SelectionChangedEventHandler m_pSelectionChanged;
#endif
#if DUPLICATE_COPY // repeat of the member kept in Selection.cs:72
        private unsafe MIRSTableSet* m_pInternal;
#endif
#if DUPLICATE_COPY // repeat of the member kept in Selection.cs:73
        private unsafe MISelectionEventSink* m_pSink;
#endif
#if DUPLICATE_COPY // repeat of the member kept in Selection.cs:74
        private unsafe MIRSTableSetSelectionEventSink* m_pLocalSink;
#endif
#if DUPLICATE_COPY // repeat of the member kept in Selection.cs:75
        private TeltaTro.DataAccessWrapper.mMIDataAccessEngine m_pmDAE;
#endif
#if DUPLICATE_COPY // repeat of the member kept in Selection.cs:108
        internal unsafe MIRSTableSet* GetUnManagedInternal()
        {
            return m_pInternal;
        }
#endif
#if DUPLICATE_COPY // repeat of the member kept in Selection.cs:113
        internal TeltaTro.DataAccessWrapper.mMIDataAccessEngine GetDAEngine()
        {
            return this.m_pmDAE;
        }
#endif
#if DUPLICATE_COPY // repeat of the member kept in Selection.cs (048)
        /// <summary>
        /// Called from native code when a selection changes; it does nothing when no handler is
        /// attached, so no wrappers are built.
        /// </summary>
        internal unsafe void _OnSelectionChanged(MITable* table, SelectionSet* selection,
            [MarshalAs(UnmanagedType.U1)] bool bSelect, MITable* pResultSetTable)
        {
            if (null != this.m_pSelectionChanged)
            {
                TeltaTro.DataAccessWrapper.mMITable pmTable;
                // A fresh key list wrapper is built for every event over the native selection
                // passed in.
                mKeyList pmKeyList = new mKeyList(m_pmDAE, table, selection);
                pmTable = null;
                if (pResultSetTable != null)
                {
                    pmTable = new TeltaTro.DataAccessWrapper.mMITable(pResultSetTable, m_pmDAE);
                }
                this.raise_OnSelectionChanged(pmKeyList, bSelect, pmTable);
                GC.KeepAlive(this);
            }
        }
#endif
#if DUPLICATE_COPY // repeat of the member kept in Selection.cs:85
        public event SelectionChangedEventHandler OnSelectionChanged
        {
            // Add, remove and raise all lock this instance, so handler changes cannot interleave
            // with a raise.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_pSelectionChanged = (SelectionChangedEventHandler)Delegate.Combine(m_pSelectionChanged, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_pSelectionChanged = (SelectionChangedEventHandler)Delegate.Remove(m_pSelectionChanged, value); }
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in Selection.cs:100
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected void raise_OnSelectionChanged(mKeyList pmKeyList, bool bSelect, TeltaTro.DataAccessWrapper.mMITable pmTable)
        {
            // Checked again under the lock because a handler may have been removed since the
            // unsynchronized check in _OnSelectionChanged.
            if (m_pSelectionChanged != null)
            {
                m_pSelectionChanged.Invoke(pmKeyList, bSelect, pmTable);
            }
        }
#endif
    }
#endif
}
