using System;

namespace TeltaTro.RasterEngine.Common
{
    ///<summary>
    /// Enumeration of types for presenting table date & time column values.
    /// Used by several 'ByDate' rendering methods.
    ///</summary>
    public enum RasterDateTimeGroupType
    {
        /// <summary>
        /// Unique value
        /// </summary>
        UniqueValue = 0,

        ///<summary>
        /// Separated into year values for all dates in the column.
        ///</summary>
        Year = 1,
        ///<summary>
        /// Separated into month of year values for all dates in the column.
        ///</summary>
        MonthOfYear = 2,
        ///<summary>
        /// Separated into day of year values for all dates in the column.
        ///</summary>
        DayOfYear = 3,
        ///<summary>
        /// Separated into day of month values for all dates in the column.
        ///</summary>
        DayOfMonth = 4,
        ///<summary>
        /// Separated into day of week values for all dates in the column.
        ///</summary>
        DayOfWeek = 5,
        ///<summary>
        /// Separated into hour of day values for all dates in the column.
        ///</summary>
        HourOfDay = 6,
        ///<summary>
        /// Separated into minute of hour values for all dates in the column.
        ///</summary>
        MinuteOfHour = 7,
        ///<summary>
        /// Separated into second of minute values for all dates in the column.
        ///</summary>
        SecondOfMinute = 8,
        ///<summary>
        /// Separated into month and year values for all dates in the column.
        ///</summary>
        MonthAndYear = 9
    }
}
