/*
 * Units for the width and height of exported images, each with its short abbreviation as the
 * Description string.
 */
using System.ComponentModel;
namespace TeltaTro.Types.Data
{

    [MapBasicExclude]
    public enum SizeUnit
    {
        [Description("cm")]
        Centimeters = 0,

        [Description("mm")]
        Millimeters = 1,

        [Description("in")]
        Inches = 2,

        [Description("pt")]
        Points = 3,

        [Description("pica")]
        Pica = 4
    }
}
