/*
 * Two label directionality choices, plus-minus and compass, numbered 0 and 1.
 */
namespace TeltaTro.Types.Data
{

    [MapBasicExclude]
    public enum LabelDirectionality
    {
        Plusminus = 0,
        Compass = 1
    }
}
