/*
 * Label orientation choices: horizontal, parallel, or following the path.
 */
namespace TeltaTro.Types.Data
{

    [MapBasicExclude]
    public enum LabelOrientation
    {
        Horizontal = 0,
        Parallel = 1,
        FollowPath = 2
    }
}
