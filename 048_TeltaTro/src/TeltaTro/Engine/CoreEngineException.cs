using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Text;
using TeltaTro.ApplicationWrapper;
using TeltaTro.Styles;
using TeltaTro.Wms.Client; 
using Utility=TeltaTro.AllTypeWrapper.mUtiltyWrapper;
using TeltaTro.DataAccessWrapper;
using TeltaTro.DBMSWrapper;
using TeltaTro.Wfs.Client;
using TeltaTro.WebServer;
using TeltaTro.AllTypeWrapper;
using TeltaTro.CoordSysWrapper;
using TeltaTro.GeosetWrapper;
using TeltaTro.GeoDictionaryWrapper;
using TeltaTro.AreaStyleWrapper;
using TeltaTro.LineStyleWrapper;
using TeltaTro.PointStyleWrapper;
using TeltaTro.SymbolStyleWrapper;
using TeltaTro.TextStyleWrapper;
using TeltaTro.MapperWrapper;
using TeltaTro.LegendWrapper;
using TeltaTro.GridSiteWrapper;
using TeltaTro.GeophysicsWrapper;
using TeltaTro.RasterWrapper;
using TeltaTro.Data;




namespace TeltaTro.Engine
{
#if DUPLICATE_COPY // repeat of the attribute on the piece in 008_TeltaTro/src/Engine/CoreEngineException.cs
    [Serializable()]
#endif
    public partial class CoreEngineException : ApplicationException
    {
#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:22
        /// <summary>
        /// Each thread keeps its own resource manager, so SetIxbemexResMngr must run on every thread
        /// that formats messages. On a thread where it has not run, GetIxbemexResource returns null.
        /// </summary>
        [ThreadStatic]
        private static IResources m_sResMngr;
#endif
#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:25
        /// <summary>
        /// Per-thread like m_sResMngr. It is filled only by SetIxbemexResMngr.
        /// </summary>
        [ThreadStatic]
        private static Hashtable m_sGUIDToFileNameTable;
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:35
        /// <summary>
        /// Serialization constructor, needed so the exception can cross serialization boundaries.
        /// </summary>
        private CoreEngineException( System.Runtime.Serialization.SerializationInfo A_0, System.Runtime.Serialization.StreamingContext A_1 ) : base( A_0, A_1 )
        {
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:43
	    public CoreEngineException( string A_0,System.Exception A_1) : base(ConcatIxbemexMessage(A_0),A_1) {}
#endif
	
#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:49
	    public CoreEngineException( string A_0 ) : base(ConcatIxbemexMessage(A_0)) {}
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:61
        /// <summary>
        /// The message text is looked up by name in the given table, then placeholders ^0 and ^1
        /// are filled with pMsg0 and pMsg1.
        /// </summary>
        public CoreEngineException(string ixbemexTable, string resName, string pMsg0, string pMsg1) : base(ConcatIxbemexMessage( GetIxbemexResource(ixbemexTable, resName, pMsg0, pMsg1))) { }
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:71
        public CoreEngineException(string ixbemexTable, string resName, string pMsg0) : base(ConcatIxbemexMessage(GetIxbemexResource(ixbemexTable, resName, pMsg0))) { }
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:80
        public CoreEngineException(string ixbemexTable, string resName) : base(ConcatIxbemexMessage(GetIxbemexResource(ixbemexTable, resName))) { }
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:92
        /// <summary>
        /// The numeric ID is turned into its decimal text and used as the resource name. For
        /// example, 42 looks up "42".
        /// </summary>
        public CoreEngineException(string ixbemexTable, int iResID, string pMsg0, string pMsg1) : base(ConcatIxbemexMessage(GetIxbemexResource(ixbemexTable, iResID, pMsg0, pMsg1))) { }
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:103
        public CoreEngineException(string ixbemexTable, int iResID, string pMsg0) : base(ConcatIxbemexMessage(GetIxbemexResource(ixbemexTable, iResID, pMsg0))) { }
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:113
        public CoreEngineException(string ixbemexTable, int iResID) : base(ConcatIxbemexMessage(GetIxbemexResource(ixbemexTable, iResID))) { }
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:122
        /// <summary>
        /// Uses the "Strings" table.
        /// </summary>
        public CoreEngineException(int iResID) : base(ConcatIxbemexMessage(GetIxbemexResource("Strings", iResID))) { }
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:130
        public CoreEngineException() : base(ConcatIxbemexMessage("")) { }
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:138
        /// <summary>
        /// Returned as a one-byte bool to match the native boolean size.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool HaveErrors()
        {
            bool result;

            result = global::UnsafeNativeMethods.__cHaveIxbemexErrors();

            return result;

        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:143
        /// <summary>
        /// Throws only when the native layer has pending errors. The message comes from iResID in
        /// the "Strings" table, not from the native error text.
        /// </summary>
        internal static void ReportAnyIxbemexErrors(int iResID)
        {
            if (HaveErrors())
            {

                throw (new CoreEngineException(iResID));
            }
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:151
        /// <summary>
        /// Same check as the other overload, but pErrStr is used directly as the message text.
        /// </summary>
        internal static void ReportAnyIxbemexErrors(string pErrStr)
        {
            if (global::UnsafeNativeMethods.__cHaveIxbemexErrors())
            {

                throw (new CoreEngineException(pErrStr));
            }
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:163
        /// <summary>
        /// Passing null clears the manager but leaves any existing table in place. A non-null
        /// manager rebuilds the table on every call. Keys must stay distinct because Hashtable.Add
        /// throws on a duplicate key.
        /// </summary>
        internal static void SetIxbemexResMngr(IResources pRes)
        {
            m_sResMngr = pRes;
            if (m_sResMngr != null)
            { 
                m_sGUIDToFileNameTable = new Hashtable(28);
                m_sGUIDToFileNameTable.Add("{D5CC7180-733A-11D2-BB9D-0060089F5A53}", "IxbemexDAEngineResources");
                m_sGUIDToFileNameTable.Add("{9FA72FD3-7008-11D2-BB9D-0060089F5A53}", "IxbemexAlltypeResources");
                m_sGUIDToFileNameTable.Add("{11B18180-7355-11D2-BB9D-0060089F5A53}", "IxbemexCommandProcessorResources");
                m_sGUIDToFileNameTable.Add("{EE011B72-700B-11D2-BB9D-0060089F5A53}", "IxbemexUtilityResources");
                m_sGUIDToFileNameTable.Add("{FE9E8630-7034-11D2-BB9D-0060089F5A53}", "IxbemexCoordSysResources");
                m_sGUIDToFileNameTable.Add("{D5750AB0-7035-11D2-BB9D-0060089F5A53}", "IxbemexDBInfoResources");
                m_sGUIDToFileNameTable.Add("{A0E7F630-7295-11D2-BB9D-0060089F5A53}", "IxbemexDBLayerResources");
                m_sGUIDToFileNameTable.Add("{46F0F330-7351-11D2-BB9D-0060089F5A53}", "IxbemexExprPacketResources");
                m_sGUIDToFileNameTable.Add("{D1AE9710-7361-11D2-BB9D-0060089F5A53}", "IxbemexExprPacketCreatorResources");
                m_sGUIDToFileNameTable.Add("{8203C631-B7A5-11D2-BCAF-00104B2CE85C}", "IxbemexFcnInfoServerResources");
                m_sGUIDToFileNameTable.Add("{3EB2EBB1-E77E-11D2-803F-0060089F5A53}", "IxbemexFindResources");
                m_sGUIDToFileNameTable.Add("{E8EB4121-8626-11D3-BD18-00104B2CE85C}", "IxbemexGeoResources");
                m_sGUIDToFileNameTable.Add("{5F5DB6B0-7036-11D2-BB9D-0060089F5A53}", "IxbemexGeoObjectResources");
                m_sGUIDToFileNameTable.Add("{69A26A09-3119-46AA-B4BA-91A9C72531F2}", "IxbemexGeoObjectProcessResources");



                // These two GUIDs deliberately map to the same resource name.
                m_sGUIDToFileNameTable.Add("{C2E04580-7036-11D2-BB9D-0060089F5A53}", "IxbemexMapperResources");
                m_sGUIDToFileNameTable.Add("{16A8158E-2F19-4BC4-8FEA-6B4473979C29}", "IxbemexMapperResources");

                m_sGUIDToFileNameTable.Add("{AD00FAF0-73FC-11D2-BB9D-0060089F5A53}", "IxbemexGeosetResources");
                m_sGUIDToFileNameTable.Add("{51832770-ABEA-11D2-BBBA-0060089F5A53}", "IxbemexLegendResources");
                m_sGUIDToFileNameTable.Add("{D6899860-7294-11D2-BB9D-0060089F5A53}", "IxbemexMILexerResources");
                m_sGUIDToFileNameTable.Add("{40DB3F91-B7BC-11D2-BCAF-00104B2CE85C}", "IxbemexMapBasicInternalFcnResources");
                m_sGUIDToFileNameTable.Add("{7253D491-45F7-11D3-A629-0060089F5A5D}", "IxbemexCommandExecutorResources");
                m_sGUIDToFileNameTable.Add("{57C63BF0-7297-11D2-BB9D-0060089F5A53}", "IxbemexProgramResources");
                m_sGUIDToFileNameTable.Add("{7BB63270-703F-11D2-BB9D-0060089F5A53}", "IxbemexRasterResources");
                m_sGUIDToFileNameTable.Add("{3FAAF7D0-734B-11D2-BB9D-0060089F5A53}", "IxbemexTextFileReaderResources");
                m_sGUIDToFileNameTable.Add("{249D9D70-25A0-11D3-A49B-0060089F59F6}", "IxbemexThematicsResources");
                m_sGUIDToFileNameTable.Add("{9FA72FD4-7008-11D2-BB9D-0060089F5A53}", "IxbemexXMLUtilResources");
                m_sGUIDToFileNameTable.Add("{20856220-AFEC-11D2-8C59-006008320255}", "IxbemexMIRDBResources");
                m_sGUIDToFileNameTable.Add("{3454CB80-BBA4-11D2-8C5B-006008320255}", "IxbemexMIRDBSpatialResources");
                System.GC.KeepAlive(m_sGUIDToFileNameTable);

            }

        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:213
        /// <summary>
        /// Returns null when this thread has no resource manager. In the text, "^0" becomes pMsg0,
        /// "^1" becomes pMsg1, and "^^" becomes "^". For example, "Table ^0 has ^^1 rows" with
        /// pMsg0 "a.tab" gives "Table a.tab has ^1 rows".
        /// </summary>
        internal static string GetIxbemexResource(string ixbemexTable, string resName, string pMsg0, string pMsg1)
        {
            int iMsg = 0;
            int iNextIndex = 0;
            StringBuilder pWithMessages = null;

            if (null == m_sResMngr)
                return null;

            pWithMessages = new StringBuilder(m_sResMngr.GetTableString(ixbemexTable, resName));

            iMsg = 0;
            // The scan reads pairs of characters, so strings shorter than two characters are
            // returned unchanged.
            if (0 < pWithMessages.Length - 1)
            {
                do
                {
                    char c = pWithMessages[iMsg];
                    iNextIndex = iMsg + 1;
                    char c2 = pWithMessages[iNextIndex];

                    if (c == '^')
                    {
                        if (c2 == '0')
                        {
                            if ((null == pMsg0))
                            { // stop if no replacement String here (must do this so index positions don't shift later)                            
                                // A null argument leaves the placeholder in the text, and the scan
                                // steps past both of its characters.
                                iMsg = iMsg + 2;
                            }
                            else
                            {
                                pWithMessages.Remove(iMsg, 2);
                                pWithMessages.Insert(iMsg, pMsg0);
                                // Skips the inserted text so it is not scanned again, which keeps
                                // a "^0" inside the argument literal.
                                iMsg = pMsg0.Length + iMsg;
                            }
                        }
                        else if (c2 == '1')
                        {
                            if ((null == pMsg1))
                            { // stop if no replacement String here (must do this so index positions don't shift later)
                                iMsg = iMsg + 2;
                            }
                            else
                            {
                                pWithMessages.Remove(iMsg, 2);
                                pWithMessages.Insert(iMsg, pMsg1);
                                iMsg = pMsg1.Length + iMsg;
                            }
                        }
                        else if (c2 == '^')
                        {
                            // Drops one caret. The kept caret is then skipped, so "^^0" ends as a
                            // literal "^0" and is not substituted.
                            pWithMessages.Remove(iMsg, 1);
                            iMsg = iNextIndex;
                        }
                        else
                        {
                            iMsg = iNextIndex;
                        }
                    }
                    else
                    {
                        iMsg = iNextIndex;
                    }
                }
                while (iMsg < (pWithMessages.Length - 1));
            }
            return pWithMessages.ToString();
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:274
        internal static string GetIxbemexResource(string ixbemexTable, string resName, string pMsg0)
        {
            return GetIxbemexResource(ixbemexTable, resName, pMsg0, null);
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:279
        internal static string GetIxbemexResource(string ixbemexTable, string resName)
        {
            return GetIxbemexResource(ixbemexTable, resName, null, null);
        }
#endif

        internal static string GetIxbemexResource(string ixbemexTable, int iResID, string pMsg0, string pMsg1)
        {
            int iTemp = iResID;
            return GetIxbemexResource(ixbemexTable, iTemp.ToString(), pMsg0, pMsg1);
        }

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:284
        internal static string GetIxbemexResource(string ixbemexTable, int iResID, string pMsg0)
        {
            return GetIxbemexResource(ixbemexTable, iResID, pMsg0, null);
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in CoreEngineException.cs:289
        internal static string GetIxbemexResource(string ixbemexTable, int iResID)
        {
            return GetIxbemexResource(ixbemexTable, iResID, null, null);
        }
#endif
    }
}
