using System;
using System.Resources;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using TeltaTro.CoreTypes.Util;

#pragma warning disable 628  // Clears compiler warning from /doc, where protected doc would normally be generated

namespace TeltaTro.Engine
{
    /// <summary>
    /// This Exception type can be thrown by any .NET method ONLY IN RESPONCE to a SQL based error.
    /// </summary>
    [Serializable()]
    public partial class CoreEngineException : System.ApplicationException
    {
        // Hack to get around "thread-unsafe" C++ thread static initialization issue in retail)
        [ThreadStatic]
        private static IResources m_sResMngr;
        // Hack to get around "thread-unsafe" C++ thread static initialization issue in retail)
        [ThreadStatic]
        private static Hashtable m_sGUIDToFileNameTable;

        ///<overloads>
        ///<summary>
        ///Supports the standard, runtime-defined use of a throwable exception.
        ///</summary>
        ///<remarks>
        ///<para>Resource-based exceptions will have the exception message be a read-only property.</para>
        ///</remarks>
        ///</overloads>
        private CoreEngineException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
        /// <summary>
        /// Creates a new CoreEngineException
        /// </summary>
        /// <param name="pMessage">message that is thrown in the .NET exception</param>
        /// <param name="innerException">exception that caused this one</param>
        public CoreEngineException (String pMessage, Exception innerException) : base(ConcatIxbemexMessage(pMessage), innerException)
        {
        }
        /// <summary>
        /// Creates a new CoreEngineException
        /// </summary>
        public CoreEngineException(string pMessage) : base(ConcatIxbemexMessage(pMessage))
        {
        }
        // Ixbemex based constructors!

        /// <summary>
        /// Creates a new CoreEngineException with two messages passed in.
        /// </summary>
        /// <param name="ixbemexTable">name of the ixbemex table</param>
        /// <param name="resName">name of the ixbemex string in the table</param>
        /// <param name="pMsg0">string to insert into the ^0</param>
        /// <param name="pMsg1">string to insert into the ^1</param>
        public CoreEngineException(string ixbemexTable, string resName, string pMsg0, string pMsg1):
            base(ConcatIxbemexMessage(GetIxbemexResource(ixbemexTable, resName, pMsg0, pMsg1)))
        {
        }
        /// <summary>
        /// Creates a new CoreEngineException with one message passed in.
        /// </summary>
        /// <param name="ixbemexTable">name of the ixbemex table</param>
        /// <param name="resName">name of the ixbemex string in the table</param>
        /// <param name="pMsg0">string to insert into the ^0</param>
        public CoreEngineException(string ixbemexTable, string resName, string pMsg0):
            base(ConcatIxbemexMessage(GetIxbemexResource(ixbemexTable, resName, pMsg0)))
        {
        }
        /// <summary>
        /// Creates a new CoreEngineException with one message passed in.
        /// </summary>
        /// <param name="ixbemexTable">name of the ixbemex table</param>
        /// <param name="resName">name of the ixbemex string in the table</param>
        public CoreEngineException(string ixbemexTable, string resName):
            base(ConcatIxbemexMessage(GetIxbemexResource(ixbemexTable, resName)))
        {
        }

        /// <summary>
        /// Creates a new CoreEngineException with two messages passed in.
        /// </summary>
        /// <param name="ixbemexTable">name of the ixbemex table</param>
        /// <param name="iResID">id of the ixbemex string in the table</param>
        /// <param name="pMsg0">string to insert into the ^0</param>
        /// <param name="pMsg1">string to insert into the ^1</param>
        public CoreEngineException(string ixbemexTable, int iResID, string pMsg0, string pMsg1):
            base(ConcatIxbemexMessage(GetIxbemexResource(ixbemexTable, iResID, pMsg0, pMsg1)))
        {
        }

        /// <summary>
        /// Creates a new CoreEngineException with one message passed in.
        /// </summary>
        /// <param name="ixbemexTable">name of the ixbemex table</param>
        /// <param name="iResID">id of the ixbemex string in the table</param>
        /// <param name="pMsg0">string to insert into the ^0</param>
        public CoreEngineException(string ixbemexTable, int iResID, string pMsg0):
            base(ConcatIxbemexMessage(GetIxbemexResource(ixbemexTable, iResID, pMsg0)))
        {
        }

        /// <summary>
        /// Creates a new CoreEngineException.
        /// </summary>
        /// <param name="ixbemexTable">name of the ixbemex table</param>
        /// <param name="iResID">id of the ixbemex string in the table</param>
        public CoreEngineException(string ixbemexTable, int iResID):
            base(ConcatIxbemexMessage(GetIxbemexResource(ixbemexTable, iResID)))
        {
        }

        /// <summary>
        /// Creates a new CoreEngineException with one message passed in.
        /// </summary>
        /// <param name="iResID">id of the ixbemex string in the table</param>
        public CoreEngineException(int iResID):
            base(ConcatIxbemexMessage(GetIxbemexResource("Strings",iResID)))
        {
        }

        /// <summary>
        /// Creates a new CoreEngineException.
        /// </summary>
        public CoreEngineException():base(ConcatIxbemexMessage(""))
        {
        }

        /// <summary>
        /// A function to call other methods to see what resources need to be loaded.
        /// </summary>
        /// <returns>Returns true if errors occured opening ixbemex or false if there was no problem</returns>
        internal static bool HaveErrors()
        {
            return Module.HaveErrors() ;
        }

        internal static void ReportAnyIxbemexErrors(int iResID)
        {
            // Checks the engine error state first and throws only when it reports a failure, using
            // the "Strings" table entry for iResID.
            if (HaveErrors())
                throw new CoreEngineException(iResID);
        }

        internal static void ReportAnyIxbemexErrors(String pErrStr)
        {
            // Same check as above, but the message is taken as given instead of being looked up in
            // a table.
            if (HaveErrors())
                throw new CoreEngineException(pErrStr);
        }

        /// <summary>
        /// A function to set the static m_sResMngr and the GUID to resource file mapping.
        /// </summary>
        /// <param name="pRes">The IResources interface to use.</param>
        internal static void SetIxbemexResMngr(IResources pRes)
        {
            // Both fields are thread-static, so this only sets up the calling thread; other
            // threads still see null until they call it too.
            m_sResMngr = pRes;
            // Passing null clears the manager but leaves any table this thread built earlier in
            // place.
            if (null != m_sResMngr)
            {
                // The capacity of 29 is only an initial size; the Add calls below may exceed it
                // and the table grows as needed.
                m_sGUIDToFileNameTable = new Hashtable(29);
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
                // Two different GUIDs map to the same resource file name; the keys stay unique, so
                // Add does not throw.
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
                m_sGUIDToFileNameTable.Add("{B62B7E93-1E27-4530-9B52-2ADD3EF9541C}", "IxbemexMILicensingResources");
                GC.KeepAlive(m_sGUIDToFileNameTable);
            }
        }

        ///<summary>
        ///Returns the resource string from a Ixbemex string table.
        ///</summary>
        internal static string GetIxbemexResource(String ixbemexTable, string resName, string pMsg0, string pMsg1)
        {
            // Before SetIxbemexResMngr has run on this thread this returns null, so the
            // resource-based constructors build their message from null.
            if (m_sResMngr == null) // resource manager has not been set yet ...
                return null;

            // First get the resource from Ixbemex
            StringBuilder b = new StringBuilder(m_sResMngr.GetTableString(ixbemexTable, resName));

            int i = 0;
            // The loop stops one short of the end so b[i + 1] is always in range; a lone '^' as
            // the last character is left as it is.
            while (i < b.Length - 1)
            {
                if (b[i] == '^')
                {
                    if (b[i + 1] == '0')
                    {
                        if (pMsg0 != null)
                        {
                            // Replacing "^0" in place and then skipping past the inserted text
                            // means a '^' inside pMsg0 is never expanded again. Example: "File ^0
                            // missing" with pMsg0 "a.tab" gives "File a.tab missing", and scanning
                            // resumes at " missing".
                            b.Remove(i, 2);
                            b.Insert(i, pMsg0);
                            i += pMsg0.Length;
                        }
                        else
                            i += 2;
                    }
                    else if (b[i + 1] == '1')
                    {
                        if (pMsg1 != null)
                        {
                            b.Remove(i, 2);
                            b.Insert(i, pMsg1);
                            i += pMsg1.Length;
                        }
                        else
                            i += 2;
                    }
                    else if (b[i + 1] == '^')
                    {
                        // "^^" collapses to a single '^', and the increment skips that kept '^' so
                        // it cannot start a new marker. Example: "50^^0" becomes "50^0", not a
                        // substitution.
                        b.Remove(i, 1);
                        ++i;
                    }
                    else
                        ++i;
                }
                else
                    ++i;
            }

            return b.ToString();
        }

        internal static string GetIxbemexResource(String ixbemexTable, string resName, string pMsg0)
        {
            return GetIxbemexResource(ixbemexTable, resName, pMsg0, null);
        }

        internal static string GetIxbemexResource(String ixbemexTable, string resName)
        {
            return GetIxbemexResource(ixbemexTable, resName, null, null);
        }

        internal static string GetIxbemexResource(String ixbemexTable, int iResID, string pMsg0)
        {
            return GetIxbemexResource(ixbemexTable, iResID, pMsg0, null);
        }

        internal static string GetIxbemexResource(String ixbemexTable, int iResID)
        {
            return GetIxbemexResource(ixbemexTable, iResID, null, null);
        }
    }
}

namespace TeltaTro.DataAccessWrapper
{
    using TeltaTro.AllTypeWrapper;

    /// <summary>
    /// mAllTypeVector is a placeholder type object that contains a list of AllType Variants.
    /// </summary>
    public partial class mAllTypeVector :System.Collections.CollectionBase
    {
        ///<summary>
        ///Public constructor for mAllTypeVector
        ///</summary>
        public  mAllTypeVector ()
        {
        }

        ///<summary>
        ///Appends an AllType value to the collection
        ///</summary>
        public void Add(AllType a)
        {
            // KeepAlive keeps the wrapper reachable until the add has finished.
            List.Add(a);
            GC.KeepAlive(this);
        }


        ///<summary>
        ///Returns the AllType value at the given index. The native wrapper exposed it as the
        ///named indexed property "At", which C# callers reach as get_At(i) (below); the indexer
        ///keeps the default name so that get_At can be declared.
        ///</summary>
        public AllType this [int i]
        {
            get
            {
                // The cast throws InvalidCastException if the stored item is not an AllType; an
                // index outside the list throws ArgumentOutOfRangeException.
                object ret = List[i];
                GC.KeepAlive(this);
                return (AllType) ret;
            }
        }

        ///<summary>
        ///The accessor of the "At" property as C# callers name it (same as this[i]).
        ///</summary>
        public AllType get_At(int i)
        {
            return this[i];
        }
    }

    /// <summary>
    /// Table Enumerator object.
    /// </summary>
    public partial class mMITableEnumerator : IDisposable
    {
        private unsafe EnumTablesHandle* m_pEnumTables;
        private mMIDataAccessEngine m_pmDAEngine;

        internal unsafe mMITableEnumerator (EnumTablesHandle* pEnumTables, mMIDataAccessEngine pmDAEngine)
        {
            m_pEnumTables = pEnumTables;
            m_pmDAEngine = pmDAEngine;
        }
    }


    /// <summary>
    /// mDataAccessEngine represents a reference to the Data Access Engine.
    /// Use this object to perform all database and table access/manipulation.
    /// </summary>
    public partial class mMIDataAccessEngine :IDisposable
    {
        private mMISQLEngine m_SQLEngine;
        private unsafe MIDataAccessEngine* m_pDAE;
        private unsafe CommandProcessor* m_pCP;
        /// <summary>
        /// This flag stays false in the constructor shown, so an engine built from an mMIApp is
        /// marked as not responsible for deleting the native engine.
        /// </summary>
        private bool m_bAmIResponsibleForDelete;

        ///<summary>
        ///This constructor should never be called by client developers.
        ///</summary>
        public unsafe mMIDataAccessEngine(TeltaTro.ApplicationWrapper.mMIApp _app)
        {
            // The fields are set to their empty state before the argument check, so an object
            // whose constructor throws has no pointers set.
            m_SQLEngine = null;
            m_pDAE = null;
            m_pCP = null;
            m_bAmIResponsibleForDelete = false ;

            if(_app == null) {
               throw new ArgumentNullException("_app");
            }

            // Build internal pointer objects
            m_pDAE = (MIDataAccessEngine*) _app.GetInternalDataAccessEngine();
            m_pCP = (CommandProcessor*) _app.GetInternalCommandProcessor();

            // The SQL engine gets this wrapper and the command processor; both pointers come from
            // _app, and the KeepAlive below keeps _app alive until they have been read.
            m_SQLEngine = new mMISQLEngine(this, m_pCP);
            GC.KeepAlive(_app); // ensures that the Garbage Collector does not reclaim prematurely
        }

        /// <summary>
        /// The function is a convience method for SWIG/C++ that allows
        /// code to get a C VOID* pointer to the internal MIDataAccessEngine
        /// object.  It is NOT intended for developer use at all.
        /// </summary>
        public unsafe void* GetInternal()
        {
            return m_pDAE;
        }

        public unsafe void* GetCommandProcessor()
        {
            return m_pCP;
        }

        /// <summary>
        /// Releases the engine.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Returns a SQLEngine object if available.
        /// </summary>
        public mMISQLEngine SQLEngine()
        {
            return m_SQLEngine;
        }

        /// <summary>
        /// Opens a table
        /// </summary>
        public mMITable OpenTable(string kpchDataspec, TeltaTro.MetadataWrapper.mMetadata pmdt)
        {
            return OpenTable(kpchDataspec, pmdt, null);
        }

        /// <summary>
        /// This method opens a table for use by the Map Engine.
        /// </summary>
        /// <param name="FileName">Path to Table.</param>
        /// <returns><see cref="mMITable"/></returns>
        /// <seealso cref="mMITable"/>
        public mMITable OpenTable (string FileName, mMITableSessionMetadata pmdtSession)
        {
            return OpenTable(FileName, pmdtSession, null);
        }

#if DUPLICATE_COPY // repeat of the member kept in 048_TeltaTro/src/TeltaTro/DataAccessWrapper/mMIDataAccessEngine.cs (whose casts pick the overload)
        /// <summary>
        /// This method opens a table for use by the Map Engine.
        /// </summary>
        /// <param name="FileName">Path to Table.</param>
        /// <returns><see cref="mMITable"/></returns>
        /// <seealso cref="mMITable"/>
        public mMITable OpenTable (string FileName)
        {
            return OpenTable(FileName, null, null);
        }
#endif

        /// <summary>
        /// This method creates a table for use by the Map Engine.
        /// </summary>
        /// <param name="kpchDataspec">Path to Table.</param>
        /// <param name="pmdt">table definition.</param>
        /// <returns><see cref="mMITable"/></returns>
        /// <seealso cref="mMITable"/>
        public mMITable CreateTable (string kpchDataspec, TeltaTro.MetadataWrapper.mMetadata pmdt)
        {
            return CreateTable(kpchDataspec, pmdt, null);
        }

        /// <summary>
        /// This method returns the metadata of the table at the given path.
        /// </summary>
        /// <param name="FileName">Path to Table.</param>
        public TeltaTro.MetadataWrapper.mMetadata MetadataFromFileSpec (string FileName)
        {
            return MetadataFromFileSpec (FileName, null);
        }

        /// <summary>
        /// Writes a TeltaTro TAB file using the given file spec and metadata.
        /// </summary>
        /// <param name="pszDataspec">Table File Path.</param>
        /// <returns></returns>
        public static bool WriteTabFile (string pszDataspec, TeltaTro.MetadataWrapper.mMetadata pMetadata)
        {
            return WriteTabFile(pszDataspec, pMetadata, null);
        }
    }
}

namespace TeltaTro.DBMSWrapper
{
    using TeltaTro.DataAccessWrapper;

    /// <summary>
    /// mDBMSColumnDesc represents columns in DBMS
    /// </summary>
    public partial class mDBMSColumnDesc
    {
        private string m_TableName;
        private string m_ColumnName;

        internal mDBMSColumnDesc (string tableName, string columnName)
        {
            m_TableName = tableName;
            m_ColumnName = columnName;
        }

        /// <summary>
        /// The function returns a table name associated with the column.
        /// </summary>
        /// <returns>A table name</returns>
        public string TableName ()
        {
            return m_TableName;
        }

        /// <summary>
        /// The function returns a column name. 
        /// </summary>
        ///<returns>A column name</returns>
        public string ColumnName ()
        {
            return m_ColumnName;
        }
   } // mDBMSColumnDesc
 
    /// <summary>
    /// mMIDBMSTableDesc represents a table in the DBMS
    /// </summary>
    public partial class mDBMSTableDesc
    {
        string m_OwnerName;
        string m_TableName;
        string m_FullTableName;

        internal mDBMSTableDesc (string ownerName, string tableName)
        {
            m_OwnerName = ownerName;
            m_TableName = tableName;
            m_FullTableName = ownerName + "." + tableName;
        }

        /// <summary>
        /// The function returns a owner name.
        /// </summary>
        ///<returns>Owner name</returns>
        public string Owner ()
        {
            return m_OwnerName;
        }

        /// <summary>
        /// The function returns a table name. 
        /// </summary>
        ///<returns>Table name</returns>
        public string Name ()
        {
            return m_TableName;
        }

        /// <summary>
        /// The function returns a full table name (OwnerName.TableName). 
        /// </summary>
        ///<returns>Full Table name</returns>
        public string FullTableName ()
        {
            return m_FullTableName;
        }

    } //class mDBMSTableDesc
    
    /// <summary>
    /// mDBMSColumnEnumerator enumerates columns for a given table or temp table.
    /// </summary>
    public partial class mDBMSColumnEnumerator
    {
        unsafe private EnumColumnsHandle* m_pEnumColumns;

        internal unsafe mDBMSColumnEnumerator (EnumColumnsHandle* pEnumColumns)
        {
            m_pEnumColumns = pEnumColumns;
        }

    } // class mDBMSColumnEnumerator

    /// <summary>
    /// mDBMSTableEnumerator enumerates tables for a given owner.
    /// </summary>
    public partial class mDBMSTableEnumerator
    {
        private unsafe EnumDbTablesHandle* m_pEnumTables;

        internal unsafe mDBMSTableEnumerator (EnumDbTablesHandle* pEnumTables)
        {
            m_pEnumTables = pEnumTables;
        }

    } // class mDBMSTableEnumerator


    /// <summary>
    /// mDBMSOwnerEnumerator enumerates owners for a given DBMS connection.
    /// </summary>
    public partial class mDBMSOwnerEnumerator
    {
        unsafe private EnumOwnersHandle* m_pEnumOwners;

        internal unsafe mDBMSOwnerEnumerator (EnumOwnersHandle* pEnumOwners)
        {
            m_pEnumOwners = pEnumOwners;
        }

    } // class mDBMSOwnerEnumerator

    /// <summary>
    /// mDBMSConnection Object Definition.
    /// </summary>
    public partial class mDBMSConnection
    {

        unsafe private RDBSpatialConnection* m_pInternal;
        private string m_DSName;

        /// <summary>
        /// This method cleans-up the mDBMSConnection.
        /// </summary>
        public unsafe void Dispose ()
        {
            m_pInternal = null;
        }


        /// <summary>
        /// Get the DBMS connection string 
        /// </summary>
        ///<returns>connection string</returns>
        public string GetDSName ()
        {
            return m_DSName;
        }
    } // class mDBMSConnection

    /// <summary>
    /// mMIDBMSConnectionEnumerator 
    /// </summary>
    public partial class mDBMSConnectionEnumerator
    {
        unsafe private EnumConnectionsHandle* m_pEnumConnections;

        internal unsafe mDBMSConnectionEnumerator (EnumConnectionsHandle* pEnumConnections)
        {
            m_pEnumConnections = pEnumConnections;
        }

    } // class mDBMSConnectionEnumerator

    /// <summary>
    /// Event Data object for mDBMSEngine events.
    /// </summary>
    public partial class mMIConnectionEventData
    {

        private unsafe MIConnectionEventData* m_pData;

        public unsafe mMIConnectionEventData (MIConnectionEventData* pData)
        {
            m_pData = pData;
        }
    } // mMIConnectionEventData

    /// <summary>
    /// This object provides all RDBMS Spatial and RDMBS connection.
    /// </summary>
    public partial class mDBMSEngine
    {
        public delegate bool ConnectionFailedEventHandler(mMIConnectionEventData pData);
        
        private ConnectionFailedEventHandler m_ConnectionFailedHandler;
        unsafe private RDBSpatialEngine* m_pInternal;
        unsafe private MIDAConnectionEventSink* m_pSink;

        internal unsafe mDBMSEngine (RDBSpatialEngine* pSEngine)
        {
            m_ConnectionFailedHandler = null;
            m_ConnectionFailedHandler = null;
            m_pInternal = pSEngine;

            // hook-up event sink
            MIDAConnectionEventSink* pSink = null;

            // 20 bytes are allocated for the native sink before it is constructed; if construction
            // throws, ok stays false and the finally block frees that memory.
            pSink = ((MIDAConnectionEventSink*) Module.@new(20u));
            bool ok = false;
            try {
                if (pSink != null) {
                    pSink = Module.eix(pSink, this, 1);
                    ok = true;
                }
                else {
                    // If the allocation returned null, the engine runs with no sink and no
                    // connection-failure events arrive.
                    pSink = null;
                    ok = true;
                }
            }
            finally {
                if (!ok)
                    Module.delete(pSink);
            }
            m_pSink = pSink;
        }

        /// <summary>
        /// This method returns internal RDBSpatialEngine object pointer
        /// </summary>
        unsafe public RDBSpatialEngine* GetRDBSpatialEngine ()
        {
            return m_pInternal;
        }

        internal unsafe bool _ConnectionFailed(MIConnectionEventData* pData)
        {
            bool result = false;
            // A new object reference is never null, so the check below always passes; the handler
            // result goes back to the native caller.
            mMIConnectionEventData pmEvent = new mMIConnectionEventData (pData);

            if (pmEvent != null)
                result = raise_OnConnectionFailed (pmEvent);

            return result;
        }

		/// <summary>
        /// Used to capture the connection failure event during fetching table from RDBMS.
		/// </summary>
		public event ConnectionFailedEventHandler OnConnectionFailed
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { m_ConnectionFailedHandler += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { m_ConnectionFailedHandler -= value; }
		}

        /// <summary>
        /// Synchronized locks on this instance, the same lock used by add and remove, so a handler
        /// cannot be detached while the delegate is being read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected bool raise_OnConnectionFailed(mMIConnectionEventData pData)
		{
			// With no subscribers a connection failure reports false.
			if (m_ConnectionFailedHandler != null)
				return m_ConnectionFailedHandler(pData);
			return false;
		}
    }
}

namespace TeltaTro.ThematicsWrapper
{
    internal partial class mDotDensityTheme
    {
        private TeltaTro.ApplicationWrapper.mMIApp m_pmApp;
        private TeltaTro.DataAccessWrapper.mMITable m_pmTable;
        private unsafe DotDensityTheme* m_pTheme;

        private unsafe mDotDensityTheme(DotDensityTheme* pTheme) {
        }
        private mDotDensityTheme(mDotDensityTheme other) {
        }
        private mDotDensityTheme() {
        }

        /// <summary>
        /// GetDotDensityTheme()
        /// </summary>
        /// <returns>Pointer to theme object</returns>
        /// <remarks>Internal use only!</remarks>
        internal unsafe DotDensityTheme* GetDotDensityTheme()
        {
            return m_pTheme;
        }

        /// <summary>
        /// Size of the dot on the map.
        /// </summary>
        public enum eDotSize
        {
            large = 1,
            tiny = 0
        }
    }
}

namespace TeltaTro.ExprPacketWrapper
{
    /// <summary>
    /// Base Class Object
    /// </summary>
    internal partial class MbExprPacket : IDisposable
    {
        unsafe protected ExprPacket* _packet;

        public unsafe MbExprPacket(TeltaTro.AllTypeWrapper.AllType allType)
        {
	        AllType* a = (AllType*) allType.GetUnManagedInternal();
            _packet = Module.hmv(a, 0, false, 0);
            GC.KeepAlive(allType);
        }

        public unsafe MbExprPacket(short mbxFunctionNumber)
        {
            _packet = Module.CreateInternalFcnInterpreterExprPacket(mbxFunctionNumber);
        }

        public unsafe MbExprPacket(OPCODE opcode)
        {
            _packet = Module.CreateOpcodeInterpreterExprPacket((byte) opcode);
        }

        public unsafe MbExprPacket(double dbl)
        {
            _packet = Module.CreateDecimalInterpreterExprPacket(dbl);
        }


        public unsafe MbExprPacket(void /*ExprPacket*/ *packet)
        {
            _packet = (ExprPacket*) packet;
        }


        /// <summary>
        /// This constructor is protected and is used by derived types.
        /// </summary>
        protected MbExprPacket()
        {
        }
        /// <summary>
        /// This method returns an internal ExprPacket pointer.
        /// </summary>
        /// <returns>pointer to the ExprPacket.</returns>
        public unsafe ExprPacket* GetInternal()
        {
            return _packet;
        }

        /// <summary>
        /// Do we have a valid packet
        /// </summary>
        public unsafe bool HasaPacket()
        {
            int result;
            // True only when a native packet pointer is held; the protected constructor leaves it
            // null.
            if (_packet == null) {
                result = 0;
            } else {
                result = 1;
            }
            return result != 0;
        }
    } // MbExprPacket
} // namespace TeltaTro.ExprPacketWrapper


namespace TeltaTro.ExprPacketWrapper
{
    /// <summary>
    /// Select expression packet.
    /// </summary>
    internal partial class MbSelectExprPacket : MbExprPacket, IDisposable // can be used to pass a select expression
    {
        unsafe private SQLSelectExprPacketItem* _item;

        private MbSelectExprPacket()
        {
        }
        public override unsafe void Dispose()
        {
            // Dispose only drops the item pointer; it does not free the native item.
            GC.SuppressFinalize(this);
            _item = null;
            GC.KeepAlive(this);
        }
    } // class MbSelectExprPacket
} // namespace TeltaTro.ExprPacketWrapper

namespace TeltaTro.GeoDictionaryWrapper
{
    internal partial class mGeoTable
    {
        private unsafe CGeoTable* m_pInternal;
        private unsafe GEOSEARCHINFO* m_pGeoSearchInfo;
    }


    internal partial class mGeoTableEnum
    {
        unsafe private EnumGeoTablesHandle* m_pInternal;
        private mGeoDictionary m_mpGeoDictionary;
        internal unsafe mGeoTableEnum(EnumGeoTablesHandle* m_pEnumGeoTables, mGeoDictionary mpGeoDictionary)
        {
            // Our internal
            m_pInternal = m_pEnumGeoTables;

            // Internal references we need to form proper objects
            m_mpGeoDictionary = mpGeoDictionary;
        }
    }

    internal partial class mGeoDictionary
    {
        unsafe private GeoDictionary* m_pInternal;
        private string m_FilePath;

        internal unsafe mGeoDictionary()
        {
            m_pInternal = Module.hni(0);
            m_FilePath = null;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The function returns geo dictionary path.
        /// </summary>
        public string GetFilePath()
        {
            return m_FilePath;
        }
    }
}


namespace TeltaTro.StylesWrapper
{
    /// <summary>
    /// Style tool settings
    /// </summary>
    public partial class mToolSettings
    {
        unsafe private cToolSettings* m_pInternal;

        public unsafe mToolSettings(mAreaStyle pAreaStyle, Pen pLinePen, ISymbol pSymbol, mTextStyle pTextStyle)
        {
            // Each argument is dereferenced without a null check, so a null style throws
            // NullReferenceException; the KeepAlive calls keep the managed wrappers alive until
            // the native call has taken their pointers.
            m_pInternal = Module.hoa(
                (cAreaStyle*)pAreaStyle.GetUnManagedcAreaStyleInternal(),
                (NativePen*)pLinePen.GetUnManagedcPenInternal(),
                (cSymbol*)pSymbol.GetUnManagedcSymbolInternal(),
                (cTextStyle*)pTextStyle.GetUnManagedcTextStyleInternal());
            GC.KeepAlive(pAreaStyle);
            GC.KeepAlive(pLinePen);
            GC.KeepAlive(pSymbol);
            GC.KeepAlive(pTextStyle);
        }

        public unsafe mToolSettings ()
        {
            m_pInternal = Module.hnz(0);
        }
    }

    /// <summary>
    /// StyleToolSettings array container
    /// </summary>
    internal partial class mStyleToolSettingsArray
    {
        /// <summary>
        /// m_nTop is the last valid index, so the logical count is m_nTop + 1 and an empty array
        /// has m_nTop = -1.
        /// </summary>
        int m_nTop; // indexes the current element in our array, m_pList
        System.Collections.ArrayList m_pList; // holds our 1 or N-many mStyleToolSettings objects

        ///<summary>
        ///Constructor
        ///</summary>
        public mStyleToolSettingsArray ()
        {
            m_pList = new System.Collections.ArrayList();
            m_nTop = -1; // no current element, m_pList is empty
        }

        ///<overloads>
        ///<summary>
        ///Adds a StyleToolSettings object to the array.
        ///</summary>
        ///</overloads>
        public void Add(mToolSettings pmToolSettings)
        {
            m_pList.Add(pmToolSettings);
            m_nTop++; // increment the current element
        }

        /// <summary>
        /// Adds a StyleToolSettings object to the array.
        /// </summary>
        public mToolSettings AddNew()
        {
            mToolSettings pmToolSettings = new mToolSettings();
            m_pList.Add(pmToolSettings);
            m_nTop++; // increment the current element
            return pmToolSettings;
        }

        /// <summary>
        /// Returns the current element of the array.
        /// </summary>
        public mToolSettings GetCurrent ()
        {
            // On an empty array m_nTop is -1 and the indexer throws ArgumentOutOfRangeException;
            // GetFirst avoids this by adding an element first.
            return (mToolSettings) m_pList[m_nTop];
        }

        ///<overloads>
        ///<summary>
        ///Returns the first element of the array.
        ///</summary>
        ///<remarks>
        ///<para>If the array is empty GetFirst will call AddNew() before obtaining the Current item.</para>
        ///</remarks>
        ///</overloads>
        public mToolSettings GetFirst ()
        {
            // An empty array gets a default element, so GetFirst never fails on empty input.
            if (-1 == m_nTop)
                AddNew();
            return GetCurrent();
        }

        /// <summary>
        /// Returns an element from the array.
        /// </summary>
        /// <param name="nIndex">Index of the desired member of the array.</param>
        public mToolSettings GetItem (int nIndex)
        {
            // The index is checked against the whole list, not against GetCount, so an item past a
            // reduced count can still be read.
            return (mToolSettings) m_pList[nIndex];
        }

        /// <summary>
        /// Returns the number of items in the array.
        /// </summary>
        public int GetCount ()
        {
            return (1 + m_nTop);
        }

        ///<summary>
        ///Returns the size of the memory allocated for the array.
        ///</summary>
        ///<remarks>
        ///<para>Note that this value may be larger than the GetCount() value.</para>
        ///<para>For the useful values, see the GetCount() function which returns the number of elements.</para>
        ///</remarks>
        public int GetCapacity ()
        {
            // This is the number of stored objects, which may be more than GetCount after SetCount
            // reduces the count.
            return m_pList.Count;
        }

        ///<summary>
        ///Sets the number of items in the array
        ///</summary>
        public void SetCount (int n)
        {
            // Only the logical count changes; nothing is added to or removed from the list. Values
            // larger than the list size let GetCurrent index past the end.
            m_nTop = n - 1;
        }
    }
}


namespace TeltaTro.ThematicsWrapper
{
    /// <summary>
    /// These entities are internalized here and are not intended for user
    /// interface/consumption.
    /// </summary>
    internal partial class mGradSymbolTheme : mObjectTheme
    {
        unsafe private GradSymbolTheme* m_pTheme;

        unsafe private mGradSymbolTheme(GradSymbolTheme* pTheme) {
        }
        private mGradSymbolTheme(mGradSymbolTheme other) {
        }
        private mGradSymbolTheme() {
        }


        /// <summary>
        /// GetGradSymbolTheme()
        /// </summary>
        /// <returns>Pointer to theme object</returns>
        /// <remarks>Internal use only!</remarks>
        internal unsafe GradSymbolTheme* GetGradSymbolTheme() { return m_pTheme; }


    }

}

namespace TeltaTro.RasterWrapper
{
#if DUPLICATE_COPY // built from the fuller copy in 048_TeltaTro
    /// <summary>
    /// mHillshadeWrite OBJECT FOR .NET
    /// 
    /// Interface to TeltaTro Hillshade Structure and Operations.
    /// </summary>
    internal class mHillshadeWrite
    {
        private unsafe HillshadeWrite* m_pInternal;
        bool m_bOwnInternal;
        bool m_bOwnGridEngine;

        #region Constructors
        /// <summary>
        /// DO NOT CALL - INTERNAL SUPPORT FUNCTION
        /// </summary>
        unsafe public mHillshadeWrite (HillshadeWrite* pInternal, bool bOwnInternal, bool bOwnEngine)
        {
            m_bOwnInternal = bOwnInternal;
            m_pInternal = pInternal;
            m_bOwnGridEngine = bOwnEngine;
        }
        #endregion

        /// <summary>
        /// This method returns pointer of mHillshadeWrite unmanaged class.
        /// </summary>
        public virtual unsafe void* GetInternal ()
        {
            return m_pInternal;
        }
    }
#endif
}

namespace TeltaTro.RasterWrapper
{
    /// <summary>
    /// 
    /// Control Point object
    /// 
    /// </summary>
    internal struct ControlPoint
    {
        /// <summary>
        /// 
        /// Control point error.
        /// 
        /// </summary>
        public double m_dErr;

        /// <summary>
        /// 
        /// User typed control point (may be x,y or lat,long except for in sx).
        /// 
        /// </summary>
        public TeltaTro.Geometry.DPoint m_dpntUserPnt;

        /// <summary>
        /// 
        /// Control point.
        /// 
        /// </summary>
        public TeltaTro.Geometry.DPoint m_dpntLLPnt;

        /// <summary>
        /// 
        /// Pixel value of control point.
        /// 
        /// </summary>
        public TeltaTro.Geometry.LPoint m_lpntDigPnt;

        /// <summary>
        /// 
        /// Label for control point.
        /// </summary>
        public LabelHandle m_pchLabel;
    }

    /// <summary>
    /// 
    /// Control Point collection object
    /// 
    /// </summary>
    internal struct ControlPointCollection
    {
        /// <summary>
        /// The number of control points in the collection pControlPoints
        /// 
        /// </summary>
        public int m_iCount;

        /// <summary>
        /// 
        /// An array of control points
        /// 
        /// </summary>
        unsafe public ControlPoint* m_pControlPoints;

        /// <summary>
        /// 
        /// MBR of the object.
        /// 
        /// </summary>
        public TeltaTro.Geometry.LRect m_rectMBR;

        /// <summary>
        /// 
        /// Set to false for new structures so that the image can calculate the
        /// MBR for the control points. This is necessary because this is not easily
        /// done from .net.
        /// 
        /// </summary>
        public bool m_bIsValid;
    }

#if DUPLICATE_COPY // built from the fuller copy in 048_TeltaTro
    /// <summary>
    /// Image registration information object.
    /// </summary>
    public partial class mImageRegistrationInfo
    {
        private unsafe ImageRegistrationInfo* m_pInternal;
        private bool m_bOwnInternal;

        /// <summary>
        /// DO NOT CALL - INTERNAL SUPPORT FUNCTION
        /// </summary>
        unsafe public mImageRegistrationInfo (ImageRegistrationInfo* pInternal, bool bOwnInternal)
        {
            m_bOwnInternal = bOwnInternal;
            m_pInternal = pInternal;
        }

        /// <summary>
        /// Creates an mImageRegistrationInfo for the given internal object, or returns null if there is none.
        /// </summary>
        unsafe public static mImageRegistrationInfo Create (ImageRegistrationInfo* pInternal, bool bOwnInternal)
        {
            // A null native pointer gives a null wrapper, so callers must check the result.
            if (pInternal != null)
                return new mImageRegistrationInfo(pInternal, bOwnInternal);
            return null;
        }

        /// <summary>
        /// This method returns pointer of mImageRegistrationInfo unmanaged class.
        /// </summary>
        public unsafe void* GetInternal ()
        {
            return m_pInternal;
        }

        /// <summary>
        /// This method sets the unmanaged object without taking ownership of it.
        /// </summary>
        public unsafe void SetInternal (void* pInt)
        {
            // Passing false means the wrapper will not own pInt.
            SetInternal(pInt, false);
        }
    }
#endif
}

namespace TeltaTro.ThematicsWrapper
{
    internal abstract partial class mModifierTheme
    {
        unsafe private protected TeltaTro.ApplicationWrapper.mMIApp m_pmApp;
        unsafe private protected TeltaTro.DataAccessWrapper.mMITable m_pmTable;
        unsafe private protected ModifierTheme* m_pModTheme;

        public mModifierTheme()
        {
        }

        unsafe public mModifierTheme(TeltaTro.ApplicationWrapper.mMIApp pmApp, TeltaTro.DataAccessWrapper.mMITable pmTable)
        {
            m_pmApp = pmApp;
            m_pmTable = pmTable;
            m_pModTheme = null;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// method GetModifierTheme()
        /// </summary>
        /// <returns>Pointer to theme object</returns>
        /// <remarks>Internal use only!</remarks>
        unsafe internal ModifierTheme* GetModifierTheme() { return m_pModTheme; }
    }
}


namespace TeltaTro.ThematicsWrapper
{
    /// <summary>
    /// Provides theming based on indivdual values, rather than ranges.
    /// </summary>
    internal partial class mIndValueTheme : mModifierTheme
    {
        unsafe private protected IndValueTheme* m_pTheme;

        private protected mIndValueTheme(TeltaTro.ApplicationWrapper.mMIApp pmApp, TeltaTro.DataAccessWrapper.mMITable pmTable) : base(pmApp, pmTable) { }
        unsafe private mIndValueTheme(IndValueTheme* pTheme) {
        }
        private mIndValueTheme(mIndValueTheme other) {
        }
        private mIndValueTheme() {
        }

        /// <summary>
        /// GetIndValueTheme()
        /// </summary>
        /// <returns>Pointer to theme object</returns>
        /// <remarks>Internal use only!</remarks>
        unsafe internal IndValueTheme* GetIndValueTheme() { return m_pTheme; }
    }
}


namespace TeltaTro.ThematicsWrapper
{
#if DUPLICATE_COPY // piece that adds nothing to the class built from 048_TeltaTro/src/TeltaTro/ThematicsWrapper/mIndValueLabelTheme.cs
    /// <summary>
    /// mIndValueLabelTheme
    /// </summary>
    /// <remarks>Individual Value Label Theme</remarks>
    internal partial class mIndValueLabelTheme : mIndValueTheme
    {
    }
#endif
}


namespace TeltaTro.Licensing
{
#if DUPLICATE_COPY // built from the fuller copy in 048_TeltaTro
    /// <summary>
    /// TeltaTroLicenseProvider
    /// </summary>
    internal partial class TeltaTroLicenseProvider : System.ComponentModel.LicenseProvider
    {
        unsafe private MILicensing* m_pMILicensing;

        unsafe public TeltaTroLicenseProvider ()
        {
            m_pMILicensing = null;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private bool ValidateLicenseFixedDateTimeOut()
        {
            DateTime fixedDate, localDate;
            fixedDate = new DateTime(2004,03,31);
            localDate = DateTime.Now;

            // The check passes up to and including the fixed date, compared in local time.
            return (localDate <= fixedDate);
        }
    }
#endif
}


namespace TeltaTro.Licensing
{
#if DUPLICATE_COPY // built from the fuller copy in 048_TeltaTro
    /// <summary>
    /// TeltaTroLicense
    /// </summary>
    internal class TeltaTroLicense : System.ComponentModel.License, IDisposable
    {
        private TeltaTroLicenseProvider m_pLicenseProvider;
        private string m_pKey;
        private int m_ProductId;
        private string m_ProductName;
        private int m_NumRemainingTrialDays;

        public override string LicenseKey
        {
            get { return m_pKey; }
        }

        public virtual ProductFeatureID ProductID
        {
            get { return (ProductFeatureID) m_ProductId; }
        }

        public virtual Int32 TriaLicenseDaysRemaining
        {
            get {return m_NumRemainingTrialDays;}
        }

        public virtual TeltaTroLicenseProvider LicenseProvider
        {
            get {return m_pLicenseProvider;}
        }

        public override void Dispose()
        {
            // The license is checked in only when a provider was set; a license without one does
            // nothing when disposed.
            if (m_pLicenseProvider != null)
                m_pLicenseProvider.CheckInLicense(m_ProductId); // checks in the license.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
#endif
}
