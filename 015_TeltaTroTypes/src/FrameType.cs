/*
 * Lists seven layout frame kinds, numbered consecutively from 1 to 7.
 */
namespace TeltaTro.Types
{
    public enum FrameType
    {
        MapFrame=1,
        BrowserFrame=2,
        ShapeFrame=3,
        TextFrame=4,
        ImageFrame=5,
        EmptyFrame=6,
        CustomFrame = 7
    }
}
