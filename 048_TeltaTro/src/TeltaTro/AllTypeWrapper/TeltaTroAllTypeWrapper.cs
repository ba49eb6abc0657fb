/*
 * Defines the type codes carried by wrapped values, plus the ownership modes and three-way compare
 * results that go with them. The DT_ members hold the engine's numeric codes. The ALLTYPE_ and
 * MI_TYPE_ members mostly reuse those codes under other names, and names with no engine code take
 * values from 1000 upward. Because many names share one value, converting a number back to a name
 * may give any of them, and a switch can hold only one case per value.
 */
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
        /// Zero is the enum's default, so an uninitialised field reads as DT_NONE; the DT codes
        /// skip 7, 19, 23, 25, 26 and 35.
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
        DT_DATETIME = 43,
        // Names by which the engine API and other parts call these values (new values above the engine codes stand for names no code here holds).
        ALLTYPE_NONE = DT_NONE,
        ALLTYPE_CHAR = DT_CHAR,
        ALLTYPE_SCHAR = DT_FLSTRING,
        ALLTYPE_TEXT = DT_PCHAR,
        ALLTYPE_DFLOAT = DT_DECIMAL,
        ALLTYPE_FLOAT = DT_FLOAT,
        ALLTYPE_INTEGER = DT_INTEGER,
        /// <summary>
        /// ALLTYPE_INT repeats 3, as do DT_INTEGER, ALLTYPE_INTEGER and MI_TYPE_INT, so a switch
        /// may name only one of the four.
        /// </summary>
        ALLTYPE_INT = DT_INTEGER,
        ALLTYPE_INTEGER16 = DT_SMALLINT,
        ALLTYPE_SHORT = DT_SMALLINT,
        ALLTYPE_INTEGER64 = DT_INTEGER64,
        ALLTYPE_INT64 = DT_INTEGER64,
        /// <summary>
        /// Codes 1000 through 1017 lie above the largest DT code, 43, so they cannot collide with
        /// an engine value.
        /// </summary>
        ALLTYPE_LONG = 1000,
        ALLTYPE_UNSIGNED = 1001,
        ALLTYPE_DATE = DT_DATE,
        ALLTYPE_DATETIME = DT_DATETIME,
        ALLTYPE_TIME = DT_TIME,
        ALLTYPE_BOOLEAN = DT_LOGICAL,
        ALLTYPE_LOGICAL = DT_LOGICAL,
        ALLTYPE_BINARY = DT_BINARY,
        ALLTYPE_OBJECT = DT_OBJECT,
        ALLTYPE_STYLE = DT_STYLE,
        ALLTYPE_RASTER = DT_RASTER,
        ALLTYPE_GRID = DT_GRID,
        ALLTYPE_WMS = DT_WMS,
        /// <summary>
        /// Each image-info name shares its code with the plain name above it; for example,
        /// ALLTYPE_RASTERIMAGEINFO and ALLTYPE_RASTER are both 37.
        /// </summary>
        ALLTYPE_RASTERIMAGEINFO = DT_RASTER,
        ALLTYPE_GRIDIMAGEINFO = DT_GRID,
        ALLTYPE_WMSIMAGEINFO = DT_WMS,
        ALLTYPE_MIDATAKEY = DT_KEY,
        /// <summary>
        /// ALLTYPE_ROWID is 1002, while MI_TYPE_ROWID further down equals DT_KEY, 18, so the two
        /// row-id names do not compare equal.
        /// </summary>
        ALLTYPE_ROWID = 1002,
        ALLTYPE_LPVOID = 1003,
        ALLTYPE_HWND = 1004,
        ALLTYPE_SAMECMD = 1005,
        ALLTYPE_BITSET = 1006,
        ALLTYPE_PFFBLK = 1007,
        ALLTYPE_BROWSER = 1008,
        ALLTYPE_LAYER = 1009,
        ALLTYPE_MAP = 1010,
        ALLTYPE_TYPE_NCMAP_GEOCOL = 1011,
        MI_TYPE_UNDEF = DT_NONE,
        /// <summary>
        /// MI_TYPE_NULL is 17 and stays distinct from MI_TYPE_UNDEF, which is 0.
        /// </summary>
        MI_TYPE_NULL = DT_NULL,
        MI_TYPE_ALPHA = DT_CHAR,
        MI_TYPE_LONGALPHA = DT_MEMO,
        MI_TYPE_DECIMAL = DT_DECIMAL,
        MI_TYPE_FLOAT = DT_FLOAT,
        MI_TYPE_SMALLINT = DT_SMALLINT,
        MI_TYPE_INT = DT_INTEGER,
        MI_TYPE_BIGINT = DT_INTEGER64,
        MI_TYPE_LOGICAL = DT_LOGICAL,
        MI_TYPE_DATE = DT_DATE,
        MI_TYPE_DATETIME = DT_DATETIME,
        MI_TYPE_TIME = DT_TIME,
        MI_TYPE_BINARY = DT_BINARY,
        MI_TYPE_OBJECT = DT_OBJECT,
        MI_TYPE_ROWID = DT_KEY,
        MI_TYPE_STYLE = DT_STYLE,
        MI_TYPE_RASTERSTYLE = DT_RASTER,
        MI_TYPE_GRIDSTYLE = DT_GRID,
        MI_TYPE_WMS = DT_WMS,
        MI_TYPE_ANY = 1012,
        MI_TYPE_CURSORTYPE = 1013,
        MI_TYPE_DECIMALPERCENT = 1014,
        MI_TYPE_FLOATPERCENT = 1015,
        MI_TYPE_FLOATANGLE = 1016,
        MI_TYPE_MONTHTYPE = 1017,
    };

    /// <summary>
    /// All type Ownership type safe enum.
    /// </summary>
    public enum ALLTYPE_OWNERSHIP {Adopt,Copy,Pointer,
        // Names by which the engine API and other parts call these values (aliases).
        ALLTYPE_OWNS = Adopt, ALLTYPE_OS_UNOWNED = Pointer, AT_STANDARD = Copy, AT_MM = Copy, eDATA = Copy};

    /// <summary>
    /// All type Compare code type safe enum.
    /// </summary>
    public enum ALLTYPE_CMP {ALLTYPE_CMP_NULL,ALLTYPE_CMP_LT,ALLTYPE_CMP_EQUAL,ALLTYPE_CMP_GT};
}
