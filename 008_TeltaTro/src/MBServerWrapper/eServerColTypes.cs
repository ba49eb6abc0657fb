/*
 * Numbers server column data types; zero means no type, and values 7 and 9 to 15 name no member.
 */
namespace TeltaTro.MBServerWrapper
{
	internal enum eServerColTypes
	{
		SRV_COL_TYPE_BIN_STRING = 17,
		SRV_COL_TYPE_FIXED_LEN_STRING = 16,
		SRV_COL_TYPE_FLOAT = 8,
		SRV_COL_TYPE_LOGICAL = 6,
		SRV_COL_TYPE_DATE = 5,
		SRV_COL_TYPE_SMALLINT = 4,
		SRV_COL_TYPE_INTEGER = 3,
		SRV_COL_TYPE_DECIMAL = 2,
		SRV_COL_TYPE_CHAR = 1,
		SRV_COL_TYPE_NONE = 0
	}
}
