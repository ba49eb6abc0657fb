/*
 * Nine label positions: center is 0, then top, middle and bottom rows, left to right.
 */
namespace TeltaTro.Types.Data
{

    [MapBasicExclude]
    public enum LabelPosition
    {
        Center = 0,
        TopLeft = 1,
        TopCenter = 2,
        TopRight = 3,
        CenterLeft = 4,
        CenterRight = 5,
        BottomLeft = 6,
        BotomCenter = 7,
        BottomRight = 8
    }
}
