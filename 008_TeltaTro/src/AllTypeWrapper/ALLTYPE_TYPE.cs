using TeltaTro.AllTypeWrapper;
using TeltaTro.Wrappers;
namespace TeltaTro.AllTypeWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/AllTypeWrapper/TeltaTroAllTypeWrapper.cs
	/// <summary>
	/// Summary for ALLTYPE_TYPE.
	/// </summary>
	public enum ALLTYPE_TYPE
	{
		/// <summary>
		/// Values are codes shared with native code and have gaps: 7, 19, 23, 25, 26 and 35 are
		/// unused. Never renumber them.
		/// </summary>
		DT_NONE = 0	,
		DT_CHAR = 1 ,
		DT_DECIMAL = 2 ,
		DT_INTEGER = 3 ,
		DT_SMALLINT =4 ,
		DT_DATE = 5 ,
		DT_LOGICAL = 6 ,
		DT_FLOAT = 8 ,
		DT_MEMO = 9 ,
		DT_PCHAR	= 10 ,
		DT_PEN = 11 ,
		DT_BRUSH = 12,
		DT_OBJECT = 13 ,
		DT_SYMBOL = 14 ,
		DT_FONT = 15 ,
		/// <summary>
		/// Listed before DT_FLSTRING but numbered after it. The order in the source has no effect
		/// on the values.
		/// </summary>
		DT_NULL = 17 ,
		DT_FLSTRING = 16 ,
		DT_KEY = 18 ,
		DT_KEYWORD =20 ,
		DT_IDENT = 21 ,
		DT_SUBEDIDENT = 22	,
		DT_PIDENT = 24 ,
		DT_BINARY = 27,
		DT_ARRAY = 28,
		DT_STRUCT = 29,
		DT_PARAMETER = 30,
		DT_SUBSELECT = 31,
		DT_DEPSUBSELECT = 32,
		DT_VARBYVAL = 33,
		DT_VARBYREF = 34,
		DT_STYLE = 36,
		DT_RASTER = 37,
		DT_GRID = 38,
		DT_WMS = 39,
	}
#endif
}
