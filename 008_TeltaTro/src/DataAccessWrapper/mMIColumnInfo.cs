using System;

namespace TeltaTro.DataAccessWrapper
{
    /// <summary>
    /// Class representing column information on a table.
    /// </summary>
    public class mMIColumnInfo
    {
        /// <summary>
        /// Ordinal of the column.
        /// </summary>
        public int tOrdinal;
        /// <summary>
        /// Name of column.
        /// </summary>
        public string chName;
        /// <summary>
        /// Flag indicating whether the column if Read_ Only.
        /// </summary>
        public bool bReadOnly;
        /// <summary>
        /// Flag indicating whether the columne is NULLable.
        /// </summary>
        public bool bNullable;
        /// <summary>
        /// Type of the column.
        /// </summary>
        public TeltaTro.AllTypeWrapper.ALLTYPE_TYPE tAlltypeType;
        /// <summary>
        /// Column width.
        /// </summary>
        public int tColumnWidth;
        /// <summary>
        /// Number of decimal places for the column.
        /// </summary>
        public int tColumnDecimal;
        /// <summary>
        /// Column specification.
        /// </summary>
        public string strColumnSpecification;
        /// <summary>
        /// Coordinate system for the column.
        /// </summary>
        public TeltaTro.CoordSysWrapper.mCoordSys pmCSYS;
        /// <summary>
        /// Flag indicating whether the column is indexed.
        /// </summary>
        public bool bIsIndexed;
        /// <summary>
        /// Name of the index.
        /// </summary>
        public string chIndexName;
        /// <summary>
        /// Enumeration representing the Type of column
        /// </summary>
        public EmMIColumnType eColumnType;
        /// <summary>
        /// Column Expression.
        /// </summary>
        public string strExpression;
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
            if (pci->pCSYS != 0)
            {
                pmCSYS = TeltaTro.CoordSysWrapper.mCoordSys.InitNoOpCSYS();
                pmCSYS.SetUnManagedInternal(pci->pCSYS);
            }
            // The native record carries no expression, so it is always reset here.
            strExpression = null;
        }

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
    }
}
