using System;
namespace TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.Scalebars
{
    /// <summary>
    /// This class holds the Model definition for the scalebar.
    /// </summary>
    [Serializable]
    public class ScaleBarModelInfo
    {
        /// <summary>
        /// The scalebar's layout map frame information
        /// </summary>
        /// <value>
        /// The map frame information.
        /// </value>
        public LayoutMapFrameInfo MapFrameInfo { get; set; }

        /// <summary>
        /// The scalebar's RequestedScaleBarHeight
        /// </summary>
        /// <value>
        /// Requested height of the scale bar in paper units.
        /// </value>
        public double RequestedScaleBarHeight { get; set; }
        /// <summary>
        /// The scalebar's RequestedScaleBarLength
        /// </summary>
        /// <value>
        /// The width of the scale bar in paper units.
        /// </value>
        public double RequestedScaleBarLength { get; set; }
        /// <summary>
        /// The scalebar's PaperWidthUnits
        /// </summary>
        /// <value>
        /// The paper width units.
        /// </value>
        public string PaperWidthUnits { get; set; }
        /// <summary>
        /// The scalebar's GroundDistanceUnits
        /// </summary>
        /// <value>
        /// The ground distance units.
        /// </value>
        public string GroundDistanceUnits { get; set; }
        /// <summary>
        /// The scalebar's DisplayBarUnits
        /// </summary>
        /// <value>
        /// The display bar units.
        /// </value>
        public string DisplayBarUnits { get; set; }

        /// <summary>
        /// Whether DisplayBarUnits should be serialized or not
        /// </summary>
        /// <returns>
        /// <c>true</c> if user has explicitly set a value for DisplayBarUnits, otherwise false
        /// </returns>
        public bool ShouldSerializeDisplayBarUnits()
        {
            // Serializers that follow the ShouldSerialize{Name} pattern omit DisplayBarUnits while
            // it is null, so loading such output leaves it null. An empty string counts as set and
            // is written. The [Serializable] attribute on this class does not consult this method.
            return this.DisplayBarUnits != null;
        }

        /// <summary>
        /// The Font's size
        /// </summary>
        /// <value>
        /// The size of the font.
        /// </value>
        public double FontSize { get; set; }

        /// <summary>
        /// Scale bar units need to be set automatically
        /// </summary>
        /// <value>
        ///   <c>true</c> if [automatic scaling]; otherwise, <c>false</c>.
        /// </value>
        public bool AutomaticScaling { get; set; }

        /// <summary>
        /// shoule display Cartographic Scale string.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show cartographic scale string]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowCartographicScaleString { get; set; }

        /// <summary>
        /// Gets or sets the scale bar look information.
        /// </summary>
        /// <value>
        /// The scale bar look information.
        /// </value>
        public ScaleBarStyleInfo ScaleBarStyleInfo { get; set; }
    }
}
