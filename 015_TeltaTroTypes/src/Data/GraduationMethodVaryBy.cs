using System.ComponentModel;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// An enum value that defines how a graduated size is varied
    /// </summary>
    [MapBasicExclude]
    public enum GraduationMethodVaryBy
    {
        /// <summary>
        /// Values are spaced by 0x10, giving distinct bits; NoMethod is 0x40.
        /// </summary>
        [Description("SQRT")]
        Sqrt = 0x00,
        [Description("CONST")]
        Constant = 0x10,
        [Description("LOG")]
        Log = 0x20,
        /// <summary>
        /// NoMethod has no description token.
        /// </summary>
        NoMethod = 0x40,
    }
}
