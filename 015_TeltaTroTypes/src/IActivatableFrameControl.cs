using TeltaTro.Types;

namespace TeltaTro.Types
{
    /// <summary>
    /// TeltaTro's Layout with active Frame (Map Frame)
    /// </summary>
    [MapBasicExclude]
    public interface IActivatableFrameControl : IFrameControl
    {
        /// <summary>
        /// Activate/Deactivate the Framecontrol
        /// </summary>
        bool Active { get; set; }
    }
}
