using System;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// An enum value that defines options for displaying coordinates in the Info tool and the cursor position in the Status Bar
    /// </summary>
    [MapBasicExclude]
    public enum CoordinatesDisplay
    {
        /// <summary>
        /// Display coordinates as decimal degrees
        /// </summary>
        Decimal = 0,

        /// <summary>
        /// Display coordinates as degrees, minutes, seconds
        /// </summary>
        DMS = 1,

        /// <summary>
        /// Display coordinates in MilitaryGridReference System
        /// </summary>
        MGRS = 2,

        /// <summary>
        /// Display coordinates in United States National Grid using WGS84 datum
        /// </summary>
        USNG_WGS84 = 3,

        /// <summary>
        /// Display coordinates in United States National Grid using NAD27 datum
        /// </summary>
        USNG_NAD27 = 4,
    }
}
