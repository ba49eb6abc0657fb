using System.ComponentModel;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// An enum value that is used in text adornment object constructors
    /// </summary>
    [MapBasicExclude]
    public enum AdornmentRelativePosition
    {
        /// <summary>
        /// Valid for Adornment.SetRelativePositionPercentage as well as when constructing Adornment.Text and Adornment.TextOffsetPercentage objects
        /// </summary>
        [LocalizedDescription("TopLeft", null, null)]
        TopLeft = 0x00,

        /// <summary>
        /// Valid for Adornment.SetRelativePositionPercentage as well as when constructing Adornment.Text and Adornment.TextOffsetPercentage objects
        /// </summary>
        [LocalizedDescription("TopCenter", null, null)]
        TopCenter = 0x01,

        /// <summary>
        /// Valid for Adornment.SetRelativePositionPercentage as well as when constructing Adornment.Text and Adornment.TextOffsetPercentage objects
        /// </summary>
        [Description("TopRight")]
        TopRight = 0x02,

        /// <summary>
        /// Valid for Adornment.SetRelativePositionPercentage as well as when constructing Adornment.Text and Adornment.TextOffsetPercentage objects
        /// </summary>
        [LocalizedDescription("CenterLeft", null, null)]
        CenterLeft = 0x03,

        /// <summary>
        /// Valid for Adornment.SetRelativePositionPercentage as well as when constructing Adornment.Text and Adornment.TextOffsetPercentage objects
        /// </summary>
        [LocalizedDescription("CenterCenter", null, null)]
        CenterCenter = 0x04,

        /// <summary>
        /// Valid for Adornment.SetRelativePositionPercentage as well as when constructing Adornment.Text and Adornment.TextOffsetPercentage objects
        /// </summary>
        [Description("CenterRight")]
        CenterRight = 0x05,

        /// <summary>
        /// Valid for Adornment.SetRelativePositionPercentage as well as when constructing Adornment.Text and Adornment.TextOffsetPercentage objects
        /// </summary>
        [Description("BottomLeft")]
        BottomLeft = 0x06,

        /// <summary>
        /// Valid for Adornment.SetRelativePositionPercentage as well as when constructing Adornment.Text and Adornment.TextOffsetPercentage objects
        /// </summary>
        [LocalizedDescription("BottomCenter", null, null)]
        BottomCenter = 0x07,

        /// <summary>
        /// Valid for Adornment.SetRelativePositionPercentage as well as when constructing Adornment.Text and Adornment.TextOffsetPercentage objects
        /// </summary>
        [LocalizedDescription("BottomRight", null, null)]
        BottomRight = 0x08
    }
}
