using System;

using System.Collections;
using System.Data;

using System.Runtime.InteropServices;

using TeltaTro.AllTypeWrapper;
using TeltaTro.Engine;
using TeltaTro.Common;
using TeltaTro.Eventing;
using TeltaTro.Geometry;

namespace TeltaTro.DataAccessWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/DataAccessWrapper/mMIConstraint.cs
    /// <summary>
    /// Base constraint; it reports an unknown type unless a subclass overrides ConstraintType.
    /// </summary>
    internal class mMIConstraint
    {
        #region Constructors

        /// <summary>
        /// The table argument is not stored; a new constraint always starts enabled.
        /// </summary>
        public mMIConstraint(mMITable pmTable)
        {
            m_bEnabled = true;
        }

        public mMIConstraint()
        {
            m_bEnabled = true;
        }

        #endregion

        #region Public methods

        public virtual mMIConstraintType ConstraintType()
        {
            return mMIConstraintType.miConstraintTypeUnknown;
        }



        #endregion

        #region Private data members

        private bool m_bEnabled;

        #endregion
    }//mMIConstraint
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/DataAccessWrapper/mMIMBRConstraint.cs
    internal class mMIMBRConstraint : mMIConstraint
    {
        #region Public methods

        public TeltaTro.Geometry.DRect GetConstraintMBR()
        {
            return m_MBR;
        }

        public override mMIConstraintType ConstraintType()
        {
            return mMIConstraintType.miConstraintTypeMBR;
        }

        #endregion

        #region Private data members

        private TeltaTro.Geometry.DRect m_MBR;

		private unsafe MIMBRConstraint* m_pMBRConstraint;

        #endregion
    }//mMIMBRConstraint
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/DataAccessWrapper/mMIKeyListConstraint.cs
    internal partial class mMIKeyListConstraint : mMIConstraint
    {
        #region Public methods

        /// <summary>
        /// Adds each key in list order; every element must be an mMIDataKey or the cast throws. An
        /// empty list adds nothing.
        /// </summary>
        public void AddKeys(System.Collections.ArrayList pKeyList)
        {
            {
                System.Collections.IEnumerator EnumA = pKeyList.GetEnumerator();
                if (EnumA.MoveNext())
                {
                    do
                    {
                        this.AddKey((mMIDataKey)EnumA.Current);
                    } while (EnumA.MoveNext());
                }
            }
        }

        /// <summary>
        /// Removes each key in list order; every element must be an mMIDataKey or the cast throws.
        /// </summary>
        public void RemoveKeys(System.Collections.ArrayList pKeyList)
        {
            {
                System.Collections.IEnumerator EnumA = pKeyList.GetEnumerator();
                if (EnumA.MoveNext())
                {
                    do
                    {
                        this.RemoveKey((mMIDataKey)EnumA.Current);
                    } while (EnumA.MoveNext());
                }
            }

        }

        /// <summary>
        /// Clears the stored key list before AddKeys adds the passed keys.
        /// </summary>
        public void SetConstraintKeyList(System.Collections.ArrayList pKeyList)
        {
            m_pKeyList.RemoveRange(0, m_pKeyList.Count);

            this.AddKeys(pKeyList);

        }

        /// <summary>
        /// Returns the field by reference, so a caller can replace the stored list itself, not just
        /// its contents.
        /// </summary>
        public ref System.Collections.ArrayList GetConstraintKeyList()
        {
            return ref m_pKeyList;
        }

        public override mMIConstraintType ConstraintType()
        {
            return mMIConstraintType.miConstraintTypeKeyList;
        }



        #endregion

        #region Private data members

        private System.Collections.ArrayList m_pKeyList;

		private unsafe MIKeyListConstraint* m_pKeyListConstraint;

        #endregion
    }//mMIKeyListConstraint
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/DataAccessWrapper/mMIAllRecordsConstraint.cs
    internal class mMIAllRecordsConstraint : mMIConstraint
    {
        #region Public methods

        public override mMIConstraintType ConstraintType()
        {
            return mMIConstraintType.miConstraintTypeAllRecords;
        }



        #endregion

        #region Private data members

        private unsafe MIAllRecordsConstraint* m_pAllRecordsConstraint;

        #endregion
    }//mMIAllRecordsConstraint
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/DataAccessWrapper/mMIParameter.cs
    /// <summary>
    /// Holds a data parameter and its handler without owning either one.
    /// </summary>
    public class mMIParameter : IDisposable
    {
        #region Public Methods

        /// <summary>
        /// The parameter and handler are stored as given; null is not checked here.
        /// </summary>
        public mMIParameter(IDataParameter parameter, IInternalObjectHandler pInternalObject)
        {
            m_Parameter = parameter;
            m_InternalObject = pInternalObject;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Only the parameter reference is dropped; the internal object handler is kept.
        /// </summary>
        public virtual void Dispose()
        {
            // we don't own this
            m_Parameter = null;
            GC.SuppressFinalize(this);
        }

        public IDataParameter get_Parameter()
        {
            return m_Parameter;
        }

        public IInternalObjectHandler get_InternalObject()
        {
            return m_InternalObject;
        }
        #endregion Public Methods

        #region Private Data

        private IDataParameter m_Parameter;

        private IInternalObjectHandler m_InternalObject;

        #endregion Private Data

    }//mMIParameter
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/DataAccessWrapper/mMIParameterCollection.cs
    /// <summary>
    /// Owns the mMIParameter wrappers it creates and disposes them with itself.
    /// </summary>
    public class mMIParameterCollection : IDisposable
    {
        #region Public Methods

        public mMIParameterCollection()
        {
            m_List = null;
            m_List = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Count() reads m_List, so the list must still be set while the loop runs; it is set to
        /// null only after every entry is disposed.
        /// </summary>
        private void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing && (m_List != null))
            {
                for (int iCount = 0; iCount < Count(); iCount++)
                {
                    mMIParameter pPar = (mMIParameter)m_List[iCount];
                    if (pPar != null)
                    {
                        pPar.Dispose();
                    }
                    GC.KeepAlive(pPar);
                }
                m_List.Clear();
                m_List = null;
            }
            // Suppressing finalization here also covers the disposing false path.
            GC.SuppressFinalize(this);
        }

        public virtual void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Throws if called after Dispose, because m_List is null by then.
        /// </summary>
        public int Count()
        {
            int nCount = m_List.Count;
            GC.KeepAlive(this);
            return nCount;
        }

        /// <summary>
        /// Wraps the pair in a new mMIParameter and returns its index in the list.
        /// </summary>
        public int Add(IDataParameter parameter, IInternalObjectHandler internalObject)
        {
            mMIParameter pParameter = new mMIParameter(parameter, internalObject);
            return m_List.Add(pParameter);
        }

        /// <summary>
        /// Throws if i is outside 0 to Count() minus 1.
        /// </summary>
        public mMIParameter get_Parameter(int i)
        {
            return (mMIParameter)m_List[i];
        }

        #endregion Public Methods

        #region Private Data

        private System.Collections.ArrayList m_List;

        #endregion Private Data

    }//mMIParameterCollection
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/DataAccessWrapper/mMISQLStatement.cs
    public partial class mMISQLStatement : IDisposable
    {
        #region Public Methods

        public unsafe SQLSelectExprPacketItem* GetSQLSelectExprPacketItem()
        {
            return m_pSqlSelectItem;
        }

        #endregion Public Methods

        #region Private Data

        private mMIDataAccessEngine m_pmDAE;

        private unsafe MIDataAccessEngine* m_pDAE;
		
        private unsafe CommandProcessor* m_pCP;
        private string m_Query;

        private mMIParameterCollection m_Parameters;

        private unsafe ExprPacket* m_Expr;

        private unsafe SQLSelectExprPacketItem* m_pSqlSelectItem;

        private unsafe SQLInsertExprPacketItem* m_pSqlInsertItem;

        private unsafe SQLUpdateExprPacketItem* m_pSqlUpdateItem;

        private unsafe SQLDeleteExprPacketItem* m_pSqlDeleteItem;
        #endregion Private Data

    }//mMISQLStatement
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/DataAccessWrapper/mMISQLEngine.cs
    /// <summary>
    /// Holds the engine and command processor pointers without owning them; Dispose only clears the
    /// references.
    /// </summary>
    public class mMISQLEngine : IDisposable
    {
        public unsafe mMISQLEngine(mMIDataAccessEngine mDAE, CommandProcessor* pCP)
        {
            m_pmDAE = mDAE;
            m_pDAE = null;
            m_pCP = pCP;
            // The native engine pointer is taken from the managed wrapper, which must stay alive
            // while the pointer is in use.
            m_pDAE = (MIDataAccessEngine*)m_pmDAE.GetInternal();
            GC.KeepAlive(m_pmDAE);
        }

        public virtual unsafe void Dispose()
        {
            // this class does not own mDAE, or pCP,
            // so don't release then
            m_pmDAE = null;
            m_pDAE = null;
            m_pCP = null;
            GC.SuppressFinalize(this);
        }

        #region Private Data

        private mMIDataAccessEngine m_pmDAE;

        private unsafe MIDataAccessEngine* m_pDAE;

        private unsafe CommandProcessor* m_pCP;
        #endregion Private Data

    }//mMISQLEngine
#endif

    public partial class mMITableSessionMetadata : IDisposable
    {
        #region Public Methods

        /// <summary>
        /// Allocates an empty native session in place; if Init throws, the finally block frees the
        /// raw block so it does not leak.
        /// </summary>
        public unsafe mMITableSessionMetadata()
        {
            m_tmdSession = null;

            MITableSessionMetadata* pSession = (MITableSessionMetadata*)Module.@new(8u);
            MITableSessionMetadata* pNewSession = null;
            bool bConstructed = false;
            try
            {
                if (pSession != null)
                {
                    pNewSession = pSession->Init(null);
                }
                bConstructed = true;
            }
            finally
            {
                if (!bConstructed)
                {
                    Module.delete(pSession);
                }
            }

            m_tmdSession = pNewSession;

            // Any failure to build the native session is reported as InvalidProgramException, not
            // as out of memory.
            if (m_tmdSession == null)
            {
                throw new System.InvalidProgramException();
            }
        }
        #endregion Public Methods

#if DUPLICATE_COPY // repeat of the member kept in mMITableSessionMetadata.cs:16
        // NOT managed
        internal unsafe mMITableSessionMetadata(MITableSessionMetadata* pmdtSession)
        {
            m_tmdSession = pmdtSession;
            if (m_tmdSession == null)
            {
                throw new System.InvalidProgramException();
            }
        }
#endif


#if DUPLICATE_COPY // repeat of the member kept in mMITableSessionMetadata.cs:63
        public virtual void Dispose()
        {
            __dtor();
        }
#endif

        #region Private Methods

#if DUPLICATE_COPY // repeat of the member kept in mMITableSessionMetadata.cs:30
        // NOT Managed
        internal unsafe MITableSessionMetadata* GetUnmanagedTableSessionMetadataInternal()
        {
            return m_tmdSession;
        }
#endif
        #endregion Private Methods

        #region Private Data

#if DUPLICATE_COPY // repeat of the member kept in mMITableSessionMetadata.cs:11
        private unsafe MITableSessionMetadata* m_tmdSession;
#endif
        #endregion Private Data

    }//mMITableSessionMetadata

    internal partial class mMITableMetadata : IDisposable
    {
#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:1108
        public virtual void Dispose()
        {
            __dtor();
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:79
        /// <summary>
        /// Returns null when the table has no session. Otherwise it returns a new native copy built
        /// from the session's internal data, wrapped so it has its own lifetime apart from this
        /// metadata.
        /// </summary>
        public unsafe mMITableSessionMetadata GetSessionMetadata()
        {
            MITableSessionMetadata* pSession = m_tmd->SessionMetadata();
            if (pSession == null)
            {
                return null;
            }

            MITableSessionMetadata* pCopy = (MITableSessionMetadata*)Module.@new(8u);
            MITableSessionMetadata* pNewSession = null;
            bool bConstructed = false;
            try
            {
                if (pCopy != null)
                {
                    pNewSession = pCopy->Init(pSession->Internal());
                }
                bConstructed = true;
            }
            finally
            {
                if (!bConstructed)
                {
                    Module.delete(pCopy);
                }
            }

            // A null pNewSession makes the wrapper constructor throw InvalidProgramException.
            mMITableSessionMetadata sessionMetadata = new mMITableSessionMetadata(pNewSession);

            GC.KeepAlive(this);
            return sessionMetadata;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:167
        public unsafe void RemoveColumn(uint Ord)
        {
            m_tmd->RemoveColumn(Ord);
            GC.KeepAlive(this);
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:179
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool HasObjectColumn()
        {
            bool bTemp = m_tmd->HasObjectColumn();
            GC.KeepAlive(this);
            return bTemp;
        }
#endif

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool HasTitlesProperty()
        {
            bool bTemp = m_tmd->HasTitlesProperty();
            GC.KeepAlive(this);
            return bTemp;
        }

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:193
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool HasRaster()
        {
            bool bTemp = m_tmd->HasRaster();
            GC.KeepAlive(this);
            return bTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:207
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsGrid()
        {
            bool bTemp = m_tmd->IsGrid();
            GC.KeepAlive(this);
            return bTemp;
        }
#endif

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetIsGrid([MarshalAs(UnmanagedType.U1)] bool bFlag)
        {
            bool bTemp = m_tmd->SetIsGrid(bFlag);
            GC.KeepAlive(this);
            return bTemp;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool HasSeamlessProperty()
        {
            bool bTemp = m_tmd->HasSeamlessProperty();
            GC.KeepAlive(this);
            return bTemp;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool HasDrilldownProperty()
        {
            bool bTemp = m_tmd->HasDrilldownProperty();
            GC.KeepAlive(this);
            return bTemp;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool HasResultSetProperty()
        {
            bool bTemp = m_tmd->HasResultSetProperty();
            GC.KeepAlive(this);
            return bTemp;
        }

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:221
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsInitiallyEmpty()
        {
            bool bTemp = m_tmd->IsInitiallyEmpty();
            GC.KeepAlive(this);
            return bTemp;
        }
#endif

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetIsInitiallyEmpty([MarshalAs(UnmanagedType.U1)] bool bFlag)
        {
            bool bTemp = m_tmd->SetIsInitiallyEmpty(bFlag);
            GC.KeepAlive(this);
            return bTemp;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool HasTransactionProperty()
        {
            bool bTemp = m_tmd->HasTransactionProperty();
            GC.KeepAlive(this);
            return bTemp;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool HasTemporaryProperty()
        {
            bool bTemp = m_tmd->HasTemporaryProperty();
            GC.KeepAlive(this);
            return bTemp;
        }

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:250
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool HasReadOnly()
        {
            bool bTemp = m_tmd->HasReadOnly();
            GC.KeepAlive(this);
            return bTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:264
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetReadOnly([MarshalAs(UnmanagedType.U1)] bool bFlag)
        {
            bool bTemp = m_tmd->SetReadOnly(bFlag);
            GC.KeepAlive(this);
            return bTemp;
        }
#endif

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool HasEncryptedProperty()
        {
            bool bTemp = m_tmd->HasEncryptedProperty();
            GC.KeepAlive(this);
            return bTemp;
        }

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:284
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool HasCacheProperty()
        {
            bool bTemp = m_tmd->HasCacheProperty();
            GC.KeepAlive(this);
            return bTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:298
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool HasXYSchemaProperty()
        {
            bool bTemp = m_tmd->HasXYSchemaProperty();
            GC.KeepAlive(this);
            return bTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:312
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool HasPointRefSchemaProperty()
        {
            bool bTemp = m_tmd->HasPointRefSchemaProperty();
            GC.KeepAlive(this);
            return bTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:327
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetPaths()
        {
            // The && stops early, so if the first setter fails the second path is not cleared.
            bool bTemp = (m_tmd->SetWSExtraPath(null) &&
                          m_tmd->SetWSHDPath(null));

            GC.KeepAlive(this);
            return bTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:344
        /// <summary>
        /// Builds the string straight from the native char pointer, so a null path would not give
        /// an empty string; GetViewQuery below checks for null first.
        /// </summary>
        public unsafe String GetDataPath()
        {
            String sTemp = new string(m_tmd->GetWSExtraPath());
            GC.KeepAlive(this);
            return sTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:359
        public unsafe String GetTablePath()
        {
            String sTemp = new string(m_tmd->GetWSHDPath());

            GC.KeepAlive(this);
            return sTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:374
        public unsafe String GetDSTableName()
        {
            String sTemp = new string(m_tmd->GetDSTableName());

            GC.KeepAlive(this);
            return sTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:389
        public unsafe String GetPassword()
        {
            String sTemp = new string(m_tmd->GetPassword());

            GC.KeepAlive(this);
            return sTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:404
        public unsafe String GetDescription()
        {
            String sTemp = new string(m_tmd->GetDescription());

            GC.KeepAlive(this);
            return sTemp;
        }
#endif


#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:420
        /// <summary>
        /// The native char is read as a 16 bit unsigned value, so the int returned is between 0 and
        /// 65535.
        /// </summary>
        public unsafe int GetDelimiter()
        {

            ushort delimiter = (ushort)m_tmd->GetDelimiter();
            GC.KeepAlive(this);
            return delimiter;
        }
#endif

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetDelimiter(int delimeter)
        {

            // The cast keeps only the low 16 bits of the int.
            bool bTemp = m_tmd->SetDelimiter((Char)delimeter);

            GC.KeepAlive(this);
            return bTemp;
        }




#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:435
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetVersion(int iRead, int iReadAll, int iEdit)
        {
            // The setters run in order and stop at the first failure, so later fields keep their
            // old values.
            bool bTemp = (m_tmd->SetVersionRead(iRead) &&
                          m_tmd->SetVersionReadAll(iReadAll) &&
                          m_tmd->SetVersionEdit(iEdit));

            GC.KeepAlive(this);
            return bTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:469
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetVersion(int iRead, int iReadAll)
        {
            // An edit version of zero is written when only read and read all are given.
            bool bTemp = (m_tmd->SetVersionRead(iRead) &&
                          m_tmd->SetVersionReadAll(iReadAll) &&
                          m_tmd->SetVersionEdit((int)0));

            GC.KeepAlive(this);
            return bTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:502
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetVersion(int iRead)
        {
            // Read all and edit are both reset to zero.
            bool bTemp = (m_tmd->SetVersionRead(iRead) &&
                          m_tmd->SetVersionReadAll((int)0) &&
                          m_tmd->SetVersionEdit((int)0));

            GC.KeepAlive(this);
            return bTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:533
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetVersionRead(int iRead)
        {
            bool bTemp = m_tmd->SetVersionRead(iRead);

            GC.KeepAlive(this);
            return bTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:548
        public unsafe int GetVersionRead()
        {
            int iRead = m_tmd->GetVersionRead();
            GC.KeepAlive(this);
            return iRead;
        }
#endif


#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:560
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetVersionEdit(int iEdit)
        {
            bool bTemp = m_tmd->SetVersionEdit(iEdit);
            GC.KeepAlive(this);
            return bTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:575
        public unsafe int GetVersionEdit()
        {
            int iTemp = m_tmd->GetVersionEdit();
            GC.KeepAlive(this);
            return iTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:587
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetVersionReadAll(int iReadAll)
        {
            bool bTemp = m_tmd->SetVersionReadAll(iReadAll);
            GC.KeepAlive(this);
            return bTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:602
        public unsafe int GetVersionReadAll()
        {
            int iReadAll = m_tmd->GetVersionReadAll();
            GC.KeepAlive(this);
            return iReadAll;
        }
#endif


#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:614
        public unsafe String GetVersionAccess()
        {
            String sTemp = new string(m_tmd->GetVersionAccess());
            GC.KeepAlive(this);
            return sTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:628
        public unsafe int GetCharset()
        {
            int iTemp = m_tmd->GetCharset();
            GC.KeepAlive(this);
            return iTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:642
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetCharset(int cs)
        {
            bool bTemp = m_tmd->SetCharset(cs);
            GC.KeepAlive(this);
            return bTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:657
        public unsafe String GetProjection()
        {
            String sTemp = new string(m_tmd->GetProjection());
            GC.KeepAlive(this);
            return sTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:672
        /// <summary>
        /// Returns an all zero rectangle when the native side has no default view.
        /// </summary>
        public unsafe TeltaTro.Geometry.DRect GetDefaultViewMBR()
        {
            DRECT* pMBR = null;
            TeltaTro.Geometry.DRect rect = new TeltaTro.Geometry.DRect();

            rect = new TeltaTro.Geometry.DRect(0.0, 0.0, 0.0, 0.0);

            pMBR = m_tmd->GetDefaultViewMBR();
            if (pMBR != null)
            {
                rect.x1 = pMBR->x1;
                rect.y1 = pMBR->y1;
                rect.x2 = pMBR->x2;
                rect.y2 = pMBR->y2;
            }

            GC.KeepAlive(this);
            return rect;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:697
        public unsafe int GetComponentTableCount()
        {
            int n = m_tmd->GetComponentTableCount();
            GC.KeepAlive(this);
            return n;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:709
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetComponentTableCount(int count)
        {
            bool bTemp = m_tmd->SetComponentTableCount(count);
            GC.KeepAlive(this);
            return bTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:724
        public unsafe void RemoveComponentTable(int idx)
        {
            m_tmd->RemoveComponentTable(idx);
            GC.KeepAlive(this);
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:738
        public unsafe String GetViewQuery()
        {
            String sTemp = null;
            // Returns null rather than an empty string when there is no view query; the native
            // getter is called twice.
            if (null != m_tmd->GetViewQuery())
            {
                sTemp = new string(m_tmd->GetViewQuery());
            }

            GC.KeepAlive(this);
            return sTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:765
        /// <summary>
        /// Each component table getter that returns a string gives null when the native side has
        /// none for idx.
        /// </summary>
        public unsafe string GetComponentTableFilespec(int idx)
        {
            string sTemp = null;
            if (null != m_tmd->GetComponentTableFilespec(idx))
            {
                sTemp = new string(m_tmd->GetComponentTableFilespec(idx));
            }

            GC.KeepAlive(this);
            return sTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:793
        public unsafe string GetComponentTableAlias(int idx)
        {
            string sTemp = null;
            if (null != m_tmd->GetComponentTableAlias(idx))
            {
                sTemp = new string(m_tmd->GetComponentTableAlias(idx));
            }

            GC.KeepAlive(this);
            return sTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:820
        public unsafe string GetComponentTablePassword(int idx)
        {
            string sTemp = null;
            if (null != m_tmd->GetComponentTablePassword(idx))
            {
                sTemp = new string(m_tmd->GetComponentTablePassword(idx));
            }

            GC.KeepAlive(this);
            return sTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:847
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool GetComponentTableInteractive(int idx)
        {
            bool bTemp = m_tmd->GetComponentTableInteractive(idx);
            GC.KeepAlive(this);
            return bTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:863
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool GetComponentTableHide(int idx)
        {
            bool bTemp = m_tmd->GetComponentTableHide(idx);
            GC.KeepAlive(this);
            return bTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:879
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool GetComponentTableReadOnly(int idx)
        {
            bool bTemp = m_tmd->GetComponentTableReadOnly(idx);
            GC.KeepAlive(this);
            return bTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:895
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool GetComponentTableNoIndex(int idx)
        {
            bool bTemp = m_tmd->GetComponentTableNoIndex(idx);
            GC.KeepAlive(this);
            return bTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:911
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetComponentTableInteractive(int idx, [MarshalAs(UnmanagedType.U1)] bool bValue)
        {

            bool bTemp = m_tmd->SetComponentTableInteractive(idx, bValue);
            GC.KeepAlive(this);
            return bTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:932
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetComponentTableHide(int idx, [MarshalAs(UnmanagedType.U1)] bool bValue)
        {
            bool bTemp = m_tmd->SetComponentTableHide(idx, bValue);
            GC.KeepAlive(this);
            return bTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:953
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetComponentTableReadOnly(int idx, [MarshalAs(UnmanagedType.U1)] bool bValue)
        {
            bool bTemp = m_tmd->SetComponentTableReadOnly(idx, bValue);
            GC.KeepAlive(this);
            return bTemp;
        }
#endif

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:974
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetComponentTableNoIndex(int idx, [MarshalAs(UnmanagedType.U1)] bool bValue)
        {
            bool bTemp = m_tmd->SetComponentTableNoIndex(idx, bValue);
            GC.KeepAlive(this);
            return bTemp;
        }
#endif


        /// <summary>
        /// The coordinate system wrapper is kept alive until the native call returns, because only
        /// its internal pointer is passed on.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetCoordSys(TeltaTro.MetadataWrapper.mMetadata pmdtCoordSys)
        {
            bool bTemp;
            Metadata* pTableCoordSys = pmdtCoordSys.getInternal();

            bTemp = m_tmd->SetCoordSys(pTableCoordSys);
            GC.KeepAlive(pmdtCoordSys);

            GC.KeepAlive(this);
            return bTemp;
        }

        #region Private Data

#if DUPLICATE_COPY // repeat of the member kept in mMITableMetadata.cs:14
        private unsafe MITableMetadata *m_tmd;
#endif
        #endregion Private Data

    }//mMITableMetadata

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/DataAccessWrapper/mMIKeyCursor.cs
    public partial class mMIKeyCursor : mMICommonCursor, IDisposable
    {
        /// <summary>
        /// Gives the raw native cursor with no type and no ownership transfer; it is only valid
        /// while this wrapper lives.
        /// </summary>
        public unsafe void* GetInternal()
        {
            return m_pCursor;
        }

        #region Private Data

        private protected unsafe MIKeyCursor* m_pCursor;
        #endregion Private Data

    }//mMIKeyCursor
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/DataAccessWrapper/mMIScrollableCursor.cs
    public partial class mMIScrollableCursor : mMICommonCursor, IDisposable
    {
        public unsafe void* GetInternal()
        {
            return m_pCursor;
        }

        #region Private Data

        private protected unsafe MIScrollableCursor* m_pCursor;
        #endregion Private Data

    }//mMIScrollableCursor
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/DataAccessWrapper/mMISequentialCursor.cs
    public partial class mMISequentialCursor : mMICommonCursor, IDisposable
    {
        public unsafe void* GetInternal()
        {
            return m_pCursor;
        }

        #region Private Data

        private protected unsafe MISequentialCursor* m_pCursor;
        #endregion Private Data

    }//mMISequentialCursor
#endif

#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/DataAccessWrapper/mMITableModify.cs
    public class mMITableModify
    {
        #region Public Methods

        public mMITable GetTable()
        {
            return m_pmTable;
        }
        #endregion Public Methods

        #region Private Data

        private protected unsafe MITableModify *m_pModify;

        private protected mMITable m_pmTable;
        private protected unsafe mtl.VectorData* m_pModifyArrAllType;
        private protected unsafe mtl.OrdinalVector* m_pModifyOrdinalList;
        #endregion Private Data

    }//mMITableModify
#endif

}// namespace TeltaTro.DataAccessWrapper
