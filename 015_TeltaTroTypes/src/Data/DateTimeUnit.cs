/*
 * Lists the time units that Date, Time and DateTime column values can be measured in, numbered 0
 * to 9 without gaps.
 */
using System;
using System.ComponentModel;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// An enum value that defines the date time unit used by database column data types Date, Time or DateTime
    /// </summary>
    [MapBasicExclude]
    public enum DateTimeUnit
    {
        /// <summary>
        /// Each member carries two attributes: a Description with a short fixed text, and a
        /// LocalizedDescription naming a key in the Resources class built as DateTimeUnit_ plus the
        /// member name plus _DisplayName.
        /// </summary>
        [Description(""), LocalizedDescription("DateTimeUnit_None_DisplayName", null, typeof(TeltaTro.Types.Properties.Resources))]
        None = 0,
        /// <summary>
        /// Codes rise with unit length, from Second at 1 to Century at 9, so a larger code means a
        /// coarser unit.
        /// </summary>
        [Description("sec"), LocalizedDescription("DateTimeUnit_Second_DisplayName", null, typeof(TeltaTro.Types.Properties.Resources))]
        Second = 1,
        [Description("min"), LocalizedDescription("DateTimeUnit_Minute_DisplayName", null, typeof(TeltaTro.Types.Properties.Resources))]
        Minute = 2,
        [Description("hr"), LocalizedDescription("DateTimeUnit_Hour_DisplayName", null, typeof(TeltaTro.Types.Properties.Resources))]
        Hour = 3,
        [Description("day"), LocalizedDescription("DateTimeUnit_Day_DisplayName", null, typeof(TeltaTro.Types.Properties.Resources))]
        Day = 4,
        [Description("week"), LocalizedDescription("DateTimeUnit_Week_DisplayName", null, typeof(TeltaTro.Types.Properties.Resources))]
        Week = 5,
        [Description("month"), LocalizedDescription("DateTimeUnit_Month_DisplayName", null, typeof(TeltaTro.Types.Properties.Resources))]
        Month = 6,
        [Description("year"), LocalizedDescription("DateTimeUnit_Year_DisplayName", null, typeof(TeltaTro.Types.Properties.Resources))]
        Year = 7,
        [Description("decade"), LocalizedDescription("DateTimeUnit_Decade_DisplayName", null, typeof(TeltaTro.Types.Properties.Resources))]
        Decade = 8,
        /// <summary>
        /// A new member would need both attributes and its own resource key to match the pattern of
        /// the others.
        /// </summary>
        [Description("century"), LocalizedDescription("DateTimeUnit_Century_DisplayName", null, typeof(TeltaTro.Types.Properties.Resources))]
        Century = 9
    }
}
