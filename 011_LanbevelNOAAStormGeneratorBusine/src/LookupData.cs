/*
 * Keeps the fixed choices and tables the storm generator picks from, as static read-only members.
 * Most of the dictionaries map a display label to a pair whose Key is the label's zero-based
 * position and whose Value is the number the label names, so a selection can be turned into either
 * an index or a quantity.
 */
using System.Collections.Generic;

namespace Lanbevel.NOAAStormGenerator.Business
{
    public static class LookupData
    {
        /// <summary>
        /// Members are in the same order as the display names in _method, so a member's numeric
        /// value is the position of its name there.
        /// </summary>
        public enum Method
        {
            NOAA_ATLAS_14,
            NRCS_REGIONAL,
            HUFF_DISTRIBUTION,
            BULLETIN_75,
            ALTERNATING_BLOCK
        }

        /// <summary>
        /// Values are minutes, the unit _durations uses for its labels (2-hr is 120).
        /// StormUtil.AltBlocks matches its generated durations against these entries by exact
        /// equality and reads precipitation at the matching position, so the 19 entries must stay
        /// in this order.
        /// </summary>
        public static readonly double[] _dStandardDurations = { 5, 10, 15, 30, 60, 120, 180, 360, 720, 1440, 2880, 4320, 5760, 10080, 14400, 28800, 43200, 64800, 86400 };
        public static readonly List<string> _method = new List<string> { "NOAA ATLAS 14", "NRCS Regional", "Huff Distribution", "Bulletin 75" , "Alternating Block"};

        public static readonly Dictionary<string, KeyValuePair<int, int>> _quartiles = new Dictionary<string, KeyValuePair<int, int>>
        {
            { "First", new KeyValuePair<int,int>(0, 1)},
            { "Second", new KeyValuePair<int, int>(1, 2) },
            { "Third", new KeyValuePair<int, int>(2, 3) },
            { "Fourth", new KeyValuePair<int, int>(3, 4) },
        };

        public static readonly Dictionary<string, KeyValuePair<int, int>> _percentOfOccurrence = new Dictionary<string, KeyValuePair<int, int>>
        {
            { "10%", new KeyValuePair<int,int>(0, 10)},
            { "20%", new KeyValuePair<int, int>(1, 20) },
            { "30%", new KeyValuePair<int, int>(2, 30) },
            { "40%", new KeyValuePair<int, int>(3, 40) },
            { "50%", new KeyValuePair<int, int>(4, 50) },
            { "60%", new KeyValuePair<int, int>(5, 60) },
            { "70%", new KeyValuePair<int, int>(6, 70) },
            { "80%", new KeyValuePair<int, int>(7, 80) },
            { "90%", new KeyValuePair<int, int>(8, 90) }
        };

        /// <summary>
        /// Its ten minute values are the entries of _dStandardDurations from 30 to 5760, but the
        /// positions differ: 30 is at 0 here and at 3 there.
        /// </summary>
        public static readonly Dictionary<string, KeyValuePair<int, int>> _durations = new Dictionary<string, KeyValuePair<int, int>>
        {
            { "30-min", new KeyValuePair<int,int>(0, 30)},
            { "60-min", new KeyValuePair<int, int>(1, 60) },
            { "2-hr", new KeyValuePair<int, int>(2, 120) },
            { "3-hr", new KeyValuePair<int, int>(3, 180) },
            { "6-hr", new KeyValuePair<int, int>(4, 360) },
            { "12-hr", new KeyValuePair<int, int>(5, 720) },
            { "24-hr", new KeyValuePair<int, int>(6, 1440) },
            { "48-hr", new KeyValuePair<int, int>(7, 2880) },
            { "72-hr", new KeyValuePair<int, int>(8, 4320) },
            { "96-hr", new KeyValuePair<int,int>(9, 5760) }
        };

        /// <summary>
        /// Values are hours, unlike the minutes of _durations.
        /// </summary>
        public static readonly Dictionary<string, KeyValuePair<int, int>> _patternDurations = new Dictionary<string, KeyValuePair<int, int>>
        {
            { "6-hours", new KeyValuePair<int,int>(0, 6)},
            { "12-hours", new KeyValuePair<int, int>(1, 12) },
            { "24-hours", new KeyValuePair<int, int>(2, 24) },
            { "96-hours", new KeyValuePair<int,int>(3, 96) }
        };

        /// <summary>
        /// Positions start at the 1 entry, which _AEP lacks, so one label maps to different
        /// positions in the two tables: "10" is 3 here and 2 in _AEP.
        /// </summary>
        public static readonly Dictionary<string, KeyValuePair<int, int>> _ARI = new Dictionary<string, KeyValuePair<int, int>>
        {
            { "1", new KeyValuePair<int,int>(0, 1)},
            { "2", new KeyValuePair<int, int>(1, 2) },
            { "5", new KeyValuePair<int, int>(2, 5) },
            { "10", new KeyValuePair<int, int>(3, 10) },
            { "25", new KeyValuePair<int, int>(4, 25) },
            { "50", new KeyValuePair<int, int>(5, 50) },
            { "100", new KeyValuePair<int, int>(6, 100) },
            { "200", new KeyValuePair<int,int>(7, 200) },
            { "500", new KeyValuePair<int,int>(8, 500) },
            { "1000", new KeyValuePair<int,int>(9, 1000) }
        };

        public static readonly Dictionary<string, KeyValuePair<int, int>> _AEP = new Dictionary<string, KeyValuePair<int, int>>
        {
            { "2", new KeyValuePair<int, int>(0, 2) },
            { "5", new KeyValuePair<int, int>(1, 5) },
            { "10", new KeyValuePair<int, int>(2, 10) },
            { "25", new KeyValuePair<int, int>(3, 25) },
            { "50", new KeyValuePair<int, int>(4, 50) },
            { "100", new KeyValuePair<int, int>(5, 100) },
            { "200", new KeyValuePair<int, int>(6, 200) },
            { "500", new KeyValuePair<int, int>(7, 500) },
            { "1000", new KeyValuePair<int, int>(8, 1000) }
        };

        public static readonly string[] _regions = 
        { 
            "Semiarid Southwest", 
            "Ohio River Basin and Surrounding States",
            "Puerto Rico and the U.S. Virgin Islands",
            "Hawaiian Islands" ,
            "Selected Pacific Islands",
            "California",
            "Alaska",
            "Midwestern States",
            "Southeastern States",
            "Northeastern States",
            "Texas"
        };

        /// <summary>
        /// Maps a group name to its distribution codes; the lists hold 6, 4, 4, 6 and 3 codes, so a
        /// code's index only has meaning within its own group.
        /// </summary>
        public static readonly Dictionary<string, List<string>> _NRCS = new Dictionary<string, List<string>>()
        {
            { "Midwest - Southeast", new List<string>() { "MSE1", "MSE2", "MSE3", "MSE4", "MSE5", "MSE6" } },
            { "NOAA", new List<string>() { "NO_A", "NO_B", "NO_C", "NO_D" } },
            { "NRCC", new List<string>() { "NR_A", "NR_B", "NR_C", "NR_D" } },
            { "California", new List<string>() { "CA-1", "CA-2", "CA-3", "CA-4", "CA-5", "CA-6" } }, 
            {"Nevada", new List<string>() { "NV_N", "NV_S", "NV_W" } }
        };

        /// <summary>
        /// Three labels, the same count as the outer groups of HuffTemporalDistributionTable._data.
        /// </summary>
        public static readonly List<string> _CatchmentAreas = new List<string> { "0-10 sq mi", "10-50 sq mi", "50-400 sq mi" };

        /// <summary>
        /// Percentages; the default time to peak of 50 set by AlternatingBlockTemporalDistribution
        /// is one of them.
        /// </summary>
        public static readonly List<double> _TimeToPeak = new List<double> { 25.00, 33.00, 50.00, 67.00, 75.00 };
    }
}
