/*
 * Static helpers that classify ColumnType values and turn a numeric MapBasic type code into a
 * ColumnType. IsNumeric and IsDateTime are plain membership tests, while FromAllTypeType is a
 * lookup that falls back to Char.
 */
using System;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Provides helpers for column types.
    /// </summary>
    public static class ColumnTypeExtension
    {
        /// <summary>
        /// Determines if the data type is numeric or not
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool IsNumeric(this ColumnType type)
        {
            // Decimal, SmallInt, Integer, LargeInt and Float count as numeric; any other value,
            // such as Char or Date, yields false.
            return type == ColumnType.Decimal || type == ColumnType.SmallInt || type == ColumnType.Integer || type == ColumnType.LargeInt || type == ColumnType.Float;
        }

        /// <summary>
        /// Convert MapBasic AllTypeType to ColumnType
        /// </summary>
        /// <param name="atType"></param>
        /// <returns></returns>
        public static ColumnType FromAllTypeType(uint atType)
        {
            // Starting at Char means a code not listed below, for example 0 or 40, also comes back
            // as Char.
            var colType = ColumnType.Char;
            switch (atType)
            {
                case 1: colType = ColumnType.Char; break;
                case 2: colType = ColumnType.Decimal; break;
                case 3: colType = ColumnType.Integer; break;
                case 4: colType = ColumnType.SmallInt; break;
                case 5: colType = ColumnType.Date; break;
                case 6: colType = ColumnType.Logical; break;
                case 7: colType = ColumnType.Geometry; break;
                case 8: colType = ColumnType.Float; break;
                case 37: colType = ColumnType.Time; break;
                case 38: colType = ColumnType.DateTime; break;
                case 39: colType = ColumnType.LargeInt; break;
                //pictype is not supported
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                // Codes 9 through 16 are listed explicitly, yet they give the same Char result as
                // an unknown code.
                case 16: colType = ColumnType.Char; break;
            }
            return colType;
        }

        public static bool IsDateTime(this ColumnType type)
        {
            // Time counts along with Date and DateTime, so a time-only column also returns true.
            return type == ColumnType.Date || type == ColumnType.DateTime || type == ColumnType.Time;
        }
    }
}
