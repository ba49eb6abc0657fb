/*
 * Collects column bindings for each statement handle and applies them later. BindColumn appends a
 * definition to a list keyed by hstmt, creating the list on first use. BindStatementCols walks
 * that list in insertion order and binds each entry.
 */
using System;
using System.Collections;

namespace TeltaTro.MBServerWrapper
{
    internal partial class Server
    {
        private unsafe RDBSpatialEngine* m_pRDBSpatialEngine;
        private unsafe EnumConnectionsHandle* m_pRDBConnections;
        private unsafe BufferHolder* m_pRDBStatements;
        private unsafe EnumOwnersHandle* m_pDatasourceEnum;
        private Hashtable m_pBindCols;
        public void BindColumn(int hstmt, int ord, TeltaTro.AllTypeWrapper.AllType pAlt, TeltaTro.AllTypeWrapper.AllType stat)
        {
            // Ordinals start at 1, and zero or a negative value throws before anything is stored.
            // Duplicate ordinals are not checked, so both are appended.
            if (ord <= 0)
                throw new TeltaTro.Engine.CoreEngineException("Ordinal out of range");
            if (!m_pBindCols.Contains(hstmt))
            {
                m_pBindCols.Add(hstmt, new ArrayList());
            }
            (((ArrayList)m_pBindCols[hstmt])).Add(new sBindColDef(ord, pAlt, stat));
            GC.KeepAlive(pAlt);
            GC.KeepAlive(stat);
            GC.KeepAlive(this);
        }
        public int NumDrivers()
        {
            return 2;
        }
        private void BindStatementCols(int hstmt)
        {
            // A handle with no recorded bindings is skipped. For example, three BindColumn calls
            // for hstmt 5 lead to three BindColToAlltype calls, in call order.
            if (m_pBindCols.Contains(hstmt))
            {
                ArrayList pALTDef;
                sBindColDef pdef;
                int j;
                pALTDef = (ArrayList)m_pBindCols[hstmt];
                j = 0;
                if (0 < pALTDef.Count)
                {
                    do
                    {
                        pdef = (sBindColDef)pALTDef[j];
                        this.BindColToAlltype(hstmt, pdef);
                        j = j + 1;
                    }
                    while (j < pALTDef.Count);
                }
            }
            GC.KeepAlive(this);
        }
    }
}
