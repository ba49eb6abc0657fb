namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// Specifies the TeltaTro Unit codes
    /// </summary>
    public enum TeltaTroUnitCode
    {
        ///<summary>
        /// Undefined Unit
        ///</summary>
        UndefinedUnitCode = -1,
        ///<summary>
        /// Miles
        ///</summary>
        Miles = 0,
        ///<summary>
        /// Kilometers
        ///</summary>
        Kilometers = 1,
        ///<summary>
        /// Inches
        ///</summary>
        Inches = 2,
        ///<summary>
        /// Feet
        ///</summary>
        Feet = 3,
        ///<summary>
        /// Yards
        ///</summary>
        Yards = 4,
        ///<summary>
        /// Millimeters
        ///</summary>
        Millimeters = 5,
        ///<summary>
        /// Centimeters
        ///</summary>
        Centimeters = 6,
        ///<summary>
        /// Meters
        ///</summary>
        Meters = 7,
        /// <summary>
        /// US Survey Feet
        /// </summary>
        USSurveyFeet = 8,
        /// <summary>
        /// Nautical Miles
        /// </summary>
        NauticalMiles = 9,
        /// <summary>
        /// Links
        /// </summary>
        Links = 30,
        /// <summary>
        /// Chains
        /// </summary>
        Chains = 31,
        /// <summary>
        /// Rods
        /// </summary>
        Rods = 32,
        /// <summary>
        /// Degree
        /// </summary>
        Degree = 64,
        /// <summary>
        /// Arc Minute
        /// </summary>
        ArcMinute = 65,
        /// <summary>
        /// Arc Second
        /// </summary>
        ArcSecond = 66,
        /// <summary>
        /// Milli ArcSecond
        /// </summary>
        MilliArcSecond = 67,
        ///<summary>
        /// Microseconds
        ///</summary>
        Microseconds = 100,
        ///<summary>
        /// Milliseconds
        ///</summary>
        Milliseconds = 101,
        ///<summary>
        /// Seconds
        ///</summary>
        Seconds = 102,
        ///<summary>
        /// Minutes
        ///</summary>
        Minutes = 103,
        ///<summary>
        /// Hours
        ///</summary>
        Hours = 104,
        ///<summary>
        /// Days
        ///</summary>
        Days = 105,
        ///<summary>
        /// Weeks
        ///</summary>
        Weeks = 106,
        ///<summary>
        /// Years
        ///</summary>
        Years = 107,
        ///<summary>
        /// dB
        ///</summary>
        dB = 128,
        ///<summary>
        /// dBm
        ///</summary>
        dBm,
        ///<summary>
        /// dBW
        ///</summary>
        dBW,
        ///<summary>
        /// dBuV per meter
        ///</summary>
        dBuVM,
        ///<summary>
        /// Radians
        ///</summary>
        Radians,
        ///<summary>
        /// Percent
        ///</summary>
        Percent,
        ///<summary>
        /// Degree dB per km
        ///</summary>
        DegreeDBP,
        ///<summary>
        /// CallsHrKm2
        ///</summary>
        CallsHrKm2,
        ///<summary>
        /// MsgsHrKm2
        ///</summary>
        MsgsHrKm2,
        ///<summary>
        /// ErlangsHrKm2
        ///</summary>
        ErlangsHrKm2,
        ///<summary>
        /// Sim calls / km2
        ///</summary>
        SimCallsKm2,
        /// <summary>
        /// Erlang
        /// </summary>
        Erlang = 140,
        /// <summary>
        /// BitsCell
        /// </summary>
        BitsCell,
        /// <summary>
        /// KBitsKm2
        /// </summary>
        KBitsKm2,
        /// <summary>
        /// MBitsKm2
        /// </summary>
        MBitsKm2,

        /// <summary>
        /// EventsSec
        /// </summary>
        EventsSec,

        /// <summary>
        /// Measurement units for GSM Engineering queries
        /// </summary>
        Kbps = 145,
        ///<summary>
        /// KbpsKm2Floor Calls
        ///</summary>
        KbpsKm2Floor,
        ///<summary>
        /// Subscribers
        ///</summary>
        Subscribers,
        /// <summary>
        /// SubscribersKm2
        /// </summary>
        SubscribersKm2,
        /// <summary>
        /// SubscribersKm2Floor
        /// </summary>
        SubscribersKm2Floor,
         ///<summary>
        /// ErlangsKm2
        ///</summary>
        ErlangsKm2,
        ///<summary>
        /// ErlangsKm2Floor Calls
        ///</summary>
        ErlangsKm2Floor,
        ///<summary>
        /// Mbps
        ///</summary>
        Mbps,
        ///<summary>
        /// BPS/Hz
        ///</summary>
        BitsSHz,
        /// <summary>
        /// Kbps / km2
        /// </summary>
        KbpsKm2,
        /// <summary>
        /// Kbps / MHz
        /// </summary>
        KbpsMHz,
        /// <summary>
        /// Calls (Originating Calls / s)
        /// </summary>
        Calls,

        // Members the raster dialogs (067) name; numbered after the ones above.
        Custom = 157,
        Invalid = 158,
        Ok = 159,
        Unknown = 160,
        UnknownUnits = 161
    }
}
