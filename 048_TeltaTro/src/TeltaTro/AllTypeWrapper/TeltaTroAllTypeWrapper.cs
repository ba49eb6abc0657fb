using System.Runtime.CompilerServices;
using System.Security.Permissions;

namespace TeltaTro.AllTypeWrapper
{
    /// <summary>
    /// All type wrapper type safe enum.
    /// </summary>
    public enum ALLTYPE_TYPE
    {
        /// <summary>
        /// Values are fixed codes shared with the native engine and gaps are deliberate, so
        /// existing numbers must not be renumbered.
        /// </summary>
        DT_NONE = 0,
        DT_CHAR = 1,
        DT_DECIMAL = 2,
        DT_INTEGER = 3,
        DT_SMALLINT = 4,
        DT_DATE = 5,
        DT_LOGICAL = 6,
        DT_FLOAT = 8,
        DT_MEMO = 9,
        DT_PCHAR = 10,
        DT_PEN = 11,
        DT_BRUSH = 12,
        DT_OBJECT = 13,
        DT_SYMBOL = 14,
        DT_FONT = 15,
        DT_FLSTRING = 16,
        DT_NULL = 17,
        DT_KEY = 18,
        DT_KEYWORD = 20,
        DT_IDENT = 21,
        DT_SUBEDIDENT = 22,
        DT_PIDENT = 24,
        DT_BINARY = 27,
        DT_ARRAY = 28,
        DT_STRUCT = 29,
        DT_PARAMETER = 30,
        DT_SUBSELECT = 31,
        DT_DEPSUBSELECT = 32,
        DT_VARBYVAL = 33,
        DT_VARBYREF = 34,
        DT_STYLE =36,
        DT_RASTER = 37,
        DT_GRID = 38,
        DT_WMS = 39,
        DT_INTEGER64 = 40,
        DT_TIMESPAN = 41,
        DT_TIME = 42,
        DT_DATETIME = 43
    };

    /// <summary>
    /// All type Ownership type safe enum.
    /// </summary>
    public enum ALLTYPE_OWNERSHIP {Adopt,Copy,Pointer};

    /// <summary>
    /// All type Compare code type safe enum.
    /// </summary>
    public enum ALLTYPE_CMP {ALLTYPE_CMP_NULL,ALLTYPE_CMP_LT,ALLTYPE_CMP_EQUAL,ALLTYPE_CMP_GT};
}
