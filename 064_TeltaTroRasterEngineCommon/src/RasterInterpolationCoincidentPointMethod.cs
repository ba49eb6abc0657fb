using System.ComponentModel;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// RasterInterpolationCoincidentPointMethod
    /// </summary>
    public enum RasterInterpolationCoincidentPointMethod
    {
        /// <summary>
        /// None
        /// </summary>
        [Description("None")]
        None = 0,
        /// <summary>
        /// Use the first data value that has coincident coordinates with the 
        /// coordinates of the cell being interpolated.
        /// </summary>
        [Description("First")]
        First = 1,
        /// <summary>
        /// Use the last data value that has coincident coordinates with the 
        /// coordinates of the cell being interpolated.
        /// </summary>
        [Description("Last")]
        Last = 2,
        /// <summary>
        /// Use the first data value measured at coincident coordinates with a 
        /// point station (as opposed to a line station)
        /// </summary>
        [Description("FirstStation")]
        FirstStation = 3,

        /// <summary>
        /// Use the last data value measured at coincident coordinates with a 
        /// point station (as opposed to a line station)
        /// </summary>
        [Description("LastStation")]
        LastStation = 4,

        /// <summary>
        /// Use the minimum of all data values measured at coincident coordinates.
        /// </summary>
        [Description("Minimum")]
        Minimum = 5,

        /// <summary>
        /// Use the maximum of all data values measured at coincident coordinates.
        /// </summary>
        [Description("Maximum")]
        Maximum = 6,

        /// <summary>
        /// Use the midpoint of all data values measured at coincident coordinates.
        /// </summary>
        [Description("MidPoint")]
        MidPoint = 7,

        /// <summary>
        /// Use the mean of all data values measured at coincident coordinates.
        /// </summary>
        [Description("Mean")]
        Mean = 8
    }
}
