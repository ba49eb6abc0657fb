using System;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Defines the data type for each column of a table
    /// </summary>
    [MapBasicExclude]
    public enum ColumnType
    {
        /// <summary>
        /// The column stores Unicode character data
        /// </summary>
        Char = 1,

        /// <summary>
        /// Only valid for open tables (no CREATE), or .MIF/.MID creations
        /// </summary>
        Decimal = 2,

        /// <summary>
        /// The column stores an integer
        /// .
        /// </summary>
        Integer = 3,

        /// <summary>
        /// The column stores a 16-bit integer
        /// </summary>
        SmallInt = 4,

        /// <summary>
        /// The column stores a date as an integer in the format YYYYMMDD
        /// </summary>
        Date = 5,

        /// <summary>
        /// Only valid for open tables (no CREATE), or .MIF/.MID creations
        /// </summary>
        Logical = 6,

        /// <summary>
        /// The column stores a floating point number
        /// </summary>
        Float = 8,

        /// <summary>
        /// The column stores map objects
        /// </summary>
        Geometry = 13,

        /// <summary>
        /// The column stores a time value as NNNNNN, in 24 hour HHMMSS format
        /// </summary>
        Time = 37,

        /// <summary>
        /// The column stores a date as an integer in the format YYYYMMDDHHMMSS
        /// </summary>
        DateTime = 38,

        /// <summary>
        /// The column stores a 64-bit integer
        /// </summary>
        LargeInt = 39
    }
}
