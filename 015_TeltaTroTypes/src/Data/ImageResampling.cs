/*
 * Image resampling choices, each tagged with a lowercase Description string.
 */
using System.ComponentModel;

namespace TeltaTro.Types.Data
{
    public enum ImageResampling
    {
        [Description("cubicconvolution")]
        CubicConvolution = 0,

        [Description("nearestneighbor")]
        NearestNeighbor = 1
    }
}
