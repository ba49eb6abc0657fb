using System;
using TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.Models;
using System.Windows.Media;

namespace TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.Scalebars
{
    /// <summary>
    /// This class holds the scale bar's appearance information.
    /// </summary>
    [Serializable]
    public class ScaleBarStyleInfo
    {
        /// <summary>
        /// Gets or sets the scalebar font information.
        /// </summary>
        /// <value>
        /// The scalebar font information.
        /// </value>
        public MiProAddInFontPicker.FontInfo ScalebarFontInfo { get; set; }

        /// <summary>
        /// Gets or sets the scale bar color1.
        /// </summary>
        /// <value>
        /// The scale bar color1.
        /// </value>
        public SolidColorBrush ScaleBarColor1 { get; set; }

        /// <summary>
        /// Gets or sets the scale bar color2.
        /// </summary>
        /// <value>
        /// The scale bar color2.
        /// </value>
        public SolidColorBrush ScaleBarColor2 { get; set; }

        /// <summary>
        /// Gets or sets the color of the scale bar background.
        /// </summary>
        /// <value>
        /// The color of the scale bar background.
        /// </value>
        public SolidColorBrush ScaleBarBackgroundColor { get; set; }

        /// <summary>
        /// Gets or sets the type of the scale bar.
        /// </summary>
        /// <value>
        /// The type of the scale bar.
        /// </value>
        public ScaleBarType ScaleBarType { get; set; }
    }
}
