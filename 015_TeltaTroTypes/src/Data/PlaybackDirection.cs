/*
 * Signed playback direction: backward is -1, none 0, forward +1.
 */
namespace TeltaTro.Types.Data
{
    public enum PlaybackDirection
    {
        Backward = -1,
        None = 0,
        Forward = 1

    }
}
