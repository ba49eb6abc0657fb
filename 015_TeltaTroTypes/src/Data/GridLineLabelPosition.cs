using System.ComponentModel;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Defines the position of a Grid Line Label
    /// </summary>
    [MapBasicExclude]
    public enum GridLineLabelPosition
    {
        /// <summary>
        /// Single sides have no description; the combined positions carry space-separated
        /// descriptions.
        /// </summary>
        none = 0,
        Left = 1,
        Right = 2,
        Top = 3,
        Bottom = 4,
        [Description("left right")]
        LeftRight = 5,
        [Description("top bottom")]
        TopBottom = 6
    }
}
