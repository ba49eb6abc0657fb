using System;

namespace TeltaTro.DataAccessWrapper
{
    /// <summary>
    /// Class representing column information on a table.
    /// </summary>
    public partial class mMIColumnInfo
    {
#if DUPLICATE_COPY // repeat of the member kept in mMIColumnInfo.cs:9
        /// <summary>
        /// Ordinal of the column.
        /// </summary>
        public int tOrdinal;
#endif
#if DUPLICATE_COPY // repeat of the member kept in mMIColumnInfo.cs:10
        /// <summary>
        /// Name of column.
        /// </summary>
        public string chName;
#endif
#if DUPLICATE_COPY // repeat of the member kept in mMIColumnInfo.cs:11
        /// <summary>
        /// Flag indicating whether the column if Read_ Only.
        /// </summary>
        public bool bReadOnly;
#endif
#if DUPLICATE_COPY // repeat of the member kept in mMIColumnInfo.cs:12
        /// <summary>
        /// Flag indicating whether the columne is NULLable.
        /// </summary>
        public bool bNullable;
#endif
#if DUPLICATE_COPY // repeat of the member kept in mMIColumnInfo.cs:13
        /// <summary>
        /// Type of the column.
        /// </summary>
        public TeltaTro.AllTypeWrapper.ALLTYPE_TYPE tAlltypeType;
#endif
#if DUPLICATE_COPY // repeat of the member kept in mMIColumnInfo.cs:14
        /// <summary>
        /// Column width.
        /// </summary>
        public int tColumnWidth;
#endif
#if DUPLICATE_COPY // repeat of the member kept in mMIColumnInfo.cs:15
        /// <summary>
        /// Number of decimal places for the column.
        /// </summary>
        public int tColumnDecimal;
#endif
#if DUPLICATE_COPY // repeat of the member kept in mMIColumnInfo.cs:16
        /// <summary>
        /// Column specification.
        /// </summary>
        public string strColumnSpecification;
#endif
#if DUPLICATE_COPY // repeat of the member kept in mMIColumnInfo.cs:17
        /// <summary>
        /// Coordinate system for the column.
        /// </summary>
        public TeltaTro.CoordSysWrapper.mCoordSys pmCSYS;
#endif
#if DUPLICATE_COPY // repeat of the member kept in mMIColumnInfo.cs:18
        /// <summary>
        /// Flag indicating whether the column is indexed.
        /// </summary>
        public bool bIsIndexed;
#endif
#if DUPLICATE_COPY // repeat of the member kept in mMIColumnInfo.cs:19
        /// <summary>
        /// Name of the index.
        /// </summary>
        public string chIndexName;
#endif
#if DUPLICATE_COPY // repeat of the member kept in mMIColumnInfo.cs:20
        /// <summary>
        /// Enumeration representing the Type of column
        /// </summary>
        public EmMIColumnType eColumnType;
#endif
#if DUPLICATE_COPY // repeat of the member kept in mMIColumnInfo.cs:21
        /// <summary>
        /// Column Expression.
        /// </summary>
        public string strExpression;
#endif
        /// <summary>
        /// Un-managed code use ONLY.
        /// </summary>
        internal unsafe void Init(MIColumnInfo* pci)
        {
            bIsIndexed = pci->bIsIndexed;
            bNullable = pci->bNullable;
            bReadOnly = pci->bReadOnly;
            chIndexName = new string(pci->chIndexName);
            chName = new string(pci->chName);
            MIQiString* str = &pci->strColumnSpecification;
            // A null p means the text sits in the inline buffer.
            strColumnSpecification = new string((str->p == null) ? str->rgb : str->p);
            tAlltypeType = (TeltaTro.AllTypeWrapper.ALLTYPE_TYPE)pci->tAlltypeType;
            tColumnDecimal = pci->tColumnDecimal;
            tColumnWidth = pci->tColumnWidth;
            tOrdinal = pci->tOrdinal;
            eColumnType = (EmMIColumnType)pci->eColumnType;
            // Left null when the native record has no coordinate system; otherwise a no-op
            // coordinate system wraps the native one.
            pmCSYS = null;
            if (pci->pCSYS != null)
            {
                pmCSYS = TeltaTro.CoordSysWrapper.mCoordSys.InitNoOpCSYS();
                pmCSYS.SetUnManagedInternal(pci->pCSYS);
            }
            // The native record carries no expression, so it is always reset here.
            strExpression = null;
        }

#if DUPLICATE_COPY // repeat of the member kept in mMIColumnInfo.cs:23
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public mMIColumnInfo()
        {
            tOrdinal = 0;
            chName = null;

            bReadOnly = false;
            bNullable = true;
            tAlltypeType = TeltaTro.AllTypeWrapper.ALLTYPE_TYPE.DT_NONE;
            tColumnWidth = 0;
            tColumnDecimal = 0;
            strColumnSpecification = null;

            pmCSYS = null;

            bIsIndexed = false;
            chIndexName = null;
            eColumnType = EmMIColumnType.eColTypePHYSICAL;
            strExpression = null;
        }
#endif
    }
}
