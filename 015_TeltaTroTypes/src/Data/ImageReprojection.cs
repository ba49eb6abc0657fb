/*
 * Image reprojection choices numbered 0 to 2, each with a Description string.
 */
using System.ComponentModel;

namespace TeltaTro.Types.Data
{
    [MapBasicExclude]
    public enum ImageReprojection
    {
        [Description("None")]
        none = 0,

        [Description("Always")]
        Always = 1,

        [Description("Auto")]
        Auto = 2
    }
}
