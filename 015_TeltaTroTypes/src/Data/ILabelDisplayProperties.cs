using System;
using System.Linq;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Represents the label display properties of a Layer/>.
    /// </summary>
    [MapBasicExclude]
    public interface ILabelDisplayProperties
    {
        /// <summary>
        /// Gets or sets the transparency for the displayed labels
        /// </summary>
        short Translucency { get; set; }
        /// <summary>
        /// Gets or sets the expression corresponding to what should be labeled in the map window
        /// </summary>
        string Expression { get; set; }
        /// <summary>
        /// Gets or sets what type of line is drawn between the label and its object
        /// </summary>
        LineType LabelLines { get; set; }
        /// <summary>
        /// Gets or sets the posistion of the label with respect to the object being labeled
        /// </summary>
        LabelPosition LabelPosition { get; set; }
        /// <summary>
        /// Gets or sets the object labeling offset from the center point/line or centroid of the object in display units
        /// </summary>
        int LabelOffset { get; set; }
        /// <summary>
        /// Gets or sets whether or not the labels can overlap
        /// </summary>
        bool AllowOverlap { get; set; }
        /// <summary>
        /// Gets or sets whether or not to allow duplicate labels
        /// </summary>
        bool AllowDuplicates { get; set; }
        /// <summary>
        /// Gets or sets if objects whose centroid is outside the map views border will be labeled
        /// </summary>
        bool PartialLableObjects { get; set; }
        /// <summary>
        /// Gets or sets maximum number of labels that will be displayed in the window
        /// </summary>
        long MaxLabelCount { get; set; }
        /// <summary>
        /// Gets or sets if labels should automatically be positioned if labels were duplicated
        /// </summary>
        bool AutoPosition { get; set; }
        /// <summary>
        /// Gets or sets whether or not labels should be allowed to call out from objects. If )Allow Overlap) is checked, labels can be placed inside
        /// objects, but not overlap any over labels or objects when this attribute is set
        /// </summary>
        bool AllowCallouts { get; set; }
        /// <summary>
        /// Gets or sets whether labels should be suppressed until those labels can be displayed.
        /// </summary>
        bool SuppressIfNoFit { get; set; }
        /// <summary>
        /// Gets or sets whether or not to use an ]abbreviated expression] when displaying the label.
        /// </summary>
        bool UseAbbreviation { get; set; }
        /// <summary>
        /// Gets or sets the abbreviation used for the displayed label.
        /// </summary>
        string Abbreviation { get; set; }
        /// <summary>
        /// Gets or sets the current zoom setting
        /// </summary>
        LayerZoomRange ZoomRange { get; set; }
        /// <summary>
        /// Gets or sets the override settings for the labels
        /// </summary>
        StyleOverride StyleOverride { get; set; }
        /// <summary>
        /// Gets or sets label orientation.
        /// Allows orienting labels: with Fixed Horizontal pattern is horizontal, with Object and Fixed Angle pattern follows object path, for Curved orientation they are on curved paths
        /// </summary>
        LabelOrientation LabelOrientation { get; set; }
        /// <summary>
        /// Sets the labels max percentage overhang, required to be valid when OrientationCurved is chosen
        /// If not specified 25% default is used
        /// </summary>
        short LabelCurvedOverhangPercentage { get; set; }
        /// <summary>
        /// Gets or sets using this option helps label lines with straighter sections better. It tries to find straight sections of line longer than the expected line label length.
        /// </summary>
        bool LabelCurvedBestPosition { get; set; }
        /// <summary>
        /// Gets or sets using this option labels can fallback from curved to object representation which helps labels not fit or line objects with rapid direction changes.
        /// </summary>
        bool LabelCurvedFallback { get; set; }
        /// <summary>
        /// Gets or sets using this option increases the accuracy of duplicate avoidance for object representation
        /// </summary>
        bool PositionRetry { get; set; }
        /// <summary>
        /// Gets or sets label autosizing oncstraints. 0 to disable the autosize lower limit. Default is 5.
        /// </summary>
        int AutoSizes { get; set; }
        /// <summary>
        /// Get or sets label autosizing size change step (1 - 5).
        /// </summary>
        int AutoSizeStep { get; set; }
        /// <summary>
        /// Gets the label auto size override mode
        /// </summary>
        OverrideDisplayMode OverrideDisplayMode { get; }
    }
}
