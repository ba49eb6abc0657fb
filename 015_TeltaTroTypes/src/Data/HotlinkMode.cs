using System.ComponentModel;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// An enum value that defines hotlink display mode
    /// </summary>
    [MapBasicExclude]
    public enum HotlinkMode
    {
        /// <summary>
        /// Descriptions name what the hotlink is active on; BOTH combines both words with a space.
        /// </summary>
        [Description("Labels")]
        LABEL = 0,
        [Description("Objects")]
        OBJ = 1,
        [Description("Labels Objects")]
        BOTH = 2
    }
}
