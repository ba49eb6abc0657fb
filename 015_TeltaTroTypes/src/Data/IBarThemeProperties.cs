using System.Linq;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// An interface used to set/retrieve properties of bar thematic.
    /// </summary>
    [MapBasicExclude]
    public interface IBarThemeProperties : IThemeProperties
    {
        /// <summary>
        /// Gets or sets the symbol graduation method.
        /// </summary>
        GraduatedMethod GraduationMethod { get; set; }
        /// <summary>
        /// Gets or sets the symbol graduation method used when vary by is set.
        /// </summary>
        GraduationMethodVaryBy MethodVaryBy { get; set; }
        /// <summary>
        /// Gets or sets the maximum bar width (in points).
        /// </summary>
        double Width { get; set; }
        /// <summary>
        /// Gets or sets the maximum bar height (in points).
        /// </summary>
        double Height { get; set; }
        /// <summary>
        /// Gets or sets the value at which maximum width is reached.
        /// </summary>
        double ValueAtMax { get; set; }
        /// <summary>
        /// Gets or sets the orientation of the bar.
        /// </summary>
        ThemeObjOrientation Orientation { get; set; }
        /// <summary>
        /// Gets or sets whether the bar chart is stacked.
        /// </summary>
        bool IsStacked { get; set; }
        /// <summary>
        /// Gets or sets the border pen of the bar.
        /// </summary>
        string BorderPen { get; set; }
        /// <summary>
        /// Gets or sets the frame of the bar chart.
        /// NOTE: The Bar Chart Frame brush setting is not supported.
        /// </summary>
        string FrameBrush { get; set; }
        /// <summary>
        /// Sets the bar thematic expression at the specified index.
        /// </summary>
        void SetExpressionBrush(int expressionIndex, string brushClause);
        /// <summary>
        /// Gets the bar thematic expression from the specified expression index.
        /// </summary>
        string GetExpressionBrush(int expressionIndex);
    }
}
