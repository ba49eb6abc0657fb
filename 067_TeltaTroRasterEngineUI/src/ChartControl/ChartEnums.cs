namespace TeltaTro.RasterEngine.UI.ChartControl
{
    /// <summary>
    /// The shape of the marker the profile charts show on a point.
    /// </summary>
    public enum MarkerStyle
    {
        Circle,
        Square,
        Triangle,
        Cross
    }

    /// <summary>
    /// Where a chart places its legend.
    /// </summary>
    public enum ContentPlacement
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }

    /// <summary>
    /// The symbol drawn at each point of a data series.
    /// </summary>
    public enum SymbolType
    {
        None,
        Rectangle,
        Circle
    }
}
