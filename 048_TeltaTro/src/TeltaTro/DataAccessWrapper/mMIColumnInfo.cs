/*
 * Holds the description of one table column as public fields. The constructor sets the defaults: a
 * nullable physical column with no data type (DT_NONE), a zero ordinal, width and decimals, and a
 * null name, specification, coordinate system, index name and expression.
 */
namespace TeltaTro.DataAccessWrapper
{
	public partial class mMIColumnInfo
	{
		public int tOrdinal;
		public string chName;
		public bool bReadOnly;
		public bool bNullable;
		public TeltaTro.AllTypeWrapper.ALLTYPE_TYPE tAlltypeType;
		public int tColumnWidth;
		public int tColumnDecimal;
		public string strColumnSpecification;
		public TeltaTro.CoordSysWrapper.mCoordSys pmCSYS;
		public bool bIsIndexed;
		public string chIndexName;
		public EmMIColumnType eColumnType;
		public string strExpression;

		public mMIColumnInfo()
		{
			tOrdinal = 0;
			chName = null;
			bReadOnly = false;
			// Nullable is the only flag that starts true; read-only and indexed both start false.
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
