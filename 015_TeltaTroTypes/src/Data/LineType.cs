/*
 * Line kinds: none, simple or with an arrow, numbered from zero.
 */
namespace TeltaTro.Types.Data
{

    [MapBasicExclude]
    public enum LineType
    {
        none = 0,
        Simple = 1,
        Arrow = 2,
    }
}
