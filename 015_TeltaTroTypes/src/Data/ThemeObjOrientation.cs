/*
 * Nine placements for pie theme objects, numbered row by row from top-left 0 to bottom-right 8.
 */
using System.ComponentModel;

namespace TeltaTro.Types.Data
{
    [MapBasicExclude]
    public enum ThemeObjOrientation
    {
        /// <summary>
        /// Descriptions put the horizontal word first, then Above, Center or Below, so TopLeft
        /// reads "Left Above".
        /// </summary>
        [Description("Left Above")]
        TopLeft = 0,
        
        [Description("Center Above")]
        TopCenter = 1,
        
        [Description("Right Above")]
        TopRight = 2,

        [Description("Left Center")]
        CenterLeft = 3,

        [Description("Center Center")]
        Center = 4,

        [Description("Right Center")]
        CenterRight = 5,

        [Description("Left Below")]
        BottomLeft = 6,

        [Description("Center Below")]
        BottomCenter = 7,

        [Description("Right Below")]
        BottomRight = 8
    }
}
