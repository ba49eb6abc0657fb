using System;

namespace TeltaTro.Types.Controls
{
    /// <summary>
    /// The slider tool tip formatter interface
    /// </summary>
    public interface ISliderToolTipFormatter
    {
        /// <summary>
        /// Get the tool tip as string for slider thumbs
        /// </summary>
        string GetFormattedToolTip(Double value, bool bAddValue = false);
    }
}
