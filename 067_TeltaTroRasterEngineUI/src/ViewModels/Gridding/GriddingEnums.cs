namespace TeltaTro.RasterEngine.UI.ViewModels.Gridding
{
    /// <summary>
    /// The group of gridding methods that share one dialog.
    /// </summary>
    public enum GriddingOptionGroup
    {
        Heatmap,
        Interpolation,
        Assignment,
        LidarAnalysis
    }

    /// <summary>
    /// The kinds of input file that the multi-file gridding input accepts.
    /// </summary>
    public enum FileTypeToExtensionEnum
    {
        TAB,
        LAS,
        LAZ,
        CSV,
        ASCII,
        ASCII_XYZ,
        ASCII_GND,
        ASCII_Generic,
        ZIP,
        Extension
    }

    /// <summary>
    /// The part of a date or time that date-time grouping groups values by.
    /// </summary>
    public enum DateTimeRetrievalFormat
    {
        Unique,
        Year,
        Month,
        DayOfMonth,
        DayOfYear,
        DayOfWeek,
        HourOfDay,
        MinuteOfHour,
        SecondOfMinute,
        MilisecondOfSecond
    }

    /// <summary>
    /// Whether a grouping column holds dates, times or both.
    /// </summary>
    public enum DateTimeColumnType
    {
        Date,
        Time,
        DateTime
    }
}
