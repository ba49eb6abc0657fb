using TeltaTro.Types.ColorPaletteUtilities;
using TeltaTro.Types.Data;
using System.Linq;
using TeltaTro.Wpf.Data;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Represents a display layer.
    /// </summary>
    [MapBasicExclude]
    public interface IDisplayLayer : ILayer
    {
        /// <summary>
        ///  Gets hotlink definitions for the layer
        /// </summary>
        IHotLinkDefinitions HotLinkDefinitions { get; }
        /// <summary>
        /// Specifies whether filter on layer is enabled or not.
        /// </summary>
        bool FilterEnabled { get; set; }
        /// <summary>
        /// Gets or sets the filter expression for the layer.
        /// </summary>
        string FilterExpression { get; set; }
        /// <summary>
        /// Returns the alias of the table for the sql select statement specified by the "filter" field
        /// in MapBasic Add Map Layer command. 
        /// </summary>
        string FilterTableAlias { get; }
        /// <summary>
        /// Expression referring to the table that has the table name of the specified layer. You could then use it as table[column name] to refer to column in the actual table的 .
        /// </summary>
        string ActualTableName { get; }

        /// <summary>
        /// Shade a layer by individual values. This method will auto populate the range values from the table in the specified expression and create a theme.
        /// </summary>
        /// <param name="expr">Expression to Shade by. When null, this.TableName is used. When empty, the default layer style is restored.</param>
        /// <param name="colorPaletteColors">An array of Colors used to generate the range values. When null, a default array is used.</param>
        /// <param name="varyStyle">Specifies attributes to apply.</param>
        /// <param name="defaultThemeStyle">Specifies the new default style for the layer. When null, this.DefaultStyle is used.</param>
        /// <param name="replaceLayerStyle">Specifies whether to replace existing style override with theme style.</param>
        /// <param name="valueToIgnore">Value to remove from result.
        /// E.G: If the expression is “STATE”, and the value to remove is “EN” then THEME_VALUES() will not return a range value of “EN”
        ///NOTE: Theme_GetVals() will not be populated when using in an projection expression in a Select statement </param>
        ILayer ShadeIndividual(string expr = null, ColorPaletteColor[] colorPaletteColors = null, VaryStyleBy varyStyle = VaryStyleBy.All, ThemeStyle defaultThemeStyle = null, bool replaceLayerStyle = true, string valueToIgnore = null);

        /// <summary>
        /// Shade using with the specified range values. 
        /// </summary>
        /// <param name="values">An array of specified values.</param>
        /// <param name="expr">Expression to Shade by. When null, this.TableName is used. When empty, the default layer style is restored.</param>
        /// <param name="varyStyle">Specifies attributes to apply.</param>
        /// <param name="defaultThemeStyle">Specifies the new default style for the layer. When null, this.DefaultStyle is used.</param>
        /// <param name="replaceLayerStyle">Specifies whether to replace existing style override with theme style.</param>
        ILayer ShadeIndividual(ThemeValue[] values, string expr = null, VaryStyleBy varyStyle = VaryStyleBy.All, ThemeStyle defaultThemeStyle = null, bool replaceLayerStyle = true);

        /// <summary>
        /// Shade using range values. This method will auto populate the range values from the table in the specified expression and create a theme.
        /// </summary>
        /// <param name="expr">Expression to Shade by. When null, this.TableName is used. When empty, the default layer style is restored.</param>
        /// <param name="numRanges">Specifies the number of ranges to get the range values.NOTE: Automatic ranges are not guaranteed to have the specified number of ranges</param>
        /// <param name="rangeDistributionMethod">Specifies the range distribution.</param>
        /// <param name="themeStyleFrom">Specifies the style to use at the beginning of the range.</param>
        /// <param name="themeStyleTo">Specifies the style to use at the end of the range. When null, it is auto populated.</param>
        /// <param name="applyAttr">Specifies attributes to apply.</param>
        /// <param name="useAttr">Specifies attributes to use. Only attributes varied by in useAttrStyle will be applied Not used in automatic ranges</param>
        /// <param name="useAttrStyle">Specifies attributes of a style used to determine valid ranges.</param>
        /// <param name="replaceLayerStyle">Specifies whether to replace existing style override with theme style.</param>
        /// <param name="valueToIgnore">Value to remove from result.
        /// E.G: If the expression is “STATE”, and the value to remove is “EN” then THEME_RANGES() will not return a range value of “EN””
        ///NOTE: Theme_GetRanges() will not be populated when using in an projection expression in a Select statement </param>
        ILayer ShadeRanges(string expr = null, int numRanges = 4, RangeDistributionMethod rangeDistributionMethod = RangeDistributionMethod.EqualDistribution, ThemeStyle themeStyleFrom = null, ThemeStyle themeStyleTo = null, VaryStyleBy applyAttr = VaryStyleBy.All, VaryStyleBy useAttr = VaryStyleBy.All, ThemeStyle useAttrStyle = null, bool replaceLayerStyle = true, string valueToIgnore = null);

        /// <summary>
        /// Shade using the specified range values. 
        /// </summary>
        /// <param name="ranges">An array of ranges containing specified values.</param>
        /// <param name="expr">Expression to Shade by. When null, this.TableName is used. When empty, the default layer style is restored.</param>
        /// <param name="applyAttr">Specifies attributes to apply.</param>
        /// <param name="useAttr">Specifies attributes to use. Only attributes varied by in useAttrStyle will be applied.</param>
        /// <param name="useAttrStyle">Specifies attributes of a style used to determine valid ranges.</param>
        /// <param name="defaultThemeStyle">Specifies the new default style for the layer. When null, this.DefaultStyle is used.</param>
        /// <param name="replaceLayerStyle">Specifies whether to replace existing style override with theme style.</param>
        ILayer ShadeRanges(ThemeRange[] ranges, string expr = null, VaryStyleBy applyAttr = VaryStyleBy.All, VaryStyleBy useAttr = VaryStyleBy.All, ThemeStyle useAttrStyle = null, ThemeStyle defaultThemeStyle = null, bool replaceLayerStyle = true);

        /// <summary>
        /// Used to apply a Pie chart thematic map. This method will auto populate the range values from the table.
        /// </summary>
        /// <param name="exprs">ChartValueExpressions used to generate thematic.</param>
        /// <param name="IsGraduated">Specifies whether to shade proportionally to its value.</param>
        /// <param name="IsHalf">Specifies whether the chart should be in half circle.</param>
        /// <param name="IsClockwise">Specifies whether the chart is shown as clockwise.</param>
        /// <param name="angle">Angle of the first pie piece in a full circle graduated pie, when IsHalf is true, angle is the angle of the middle piece.</param>
        /// <param name="graduationMethodVaryBy">Graduation method to be used when IsGraduated is true.</param>
        /// <param name="orientation">Specifies where ChartAnchor point is.</param>
        /// <param name="themeChartDimensions">Provide width and height details depending on dimensionType.</param>
        /// <param name="borderPen">Default Border pen.</param>
        /// <param name="brushClauses">An array specifying brush clause of different exprs.</param>
        ILayer ShadePie(string[] exprs = null, bool IsGraduated = true, bool IsHalf = false, bool IsClockwise = true,
                        short angle = 180, GraduationMethodVaryBy graduationMethodVaryBy = GraduationMethodVaryBy.Sqrt,
                        ThemeObjOrientation orientation = ThemeObjOrientation.Center,
                        ThemeChartDimensions themeChartDimensions = null, string borderPen = null,
                        string[] brushClauses = null);

        /// <summary>
        /// Used to apply a bar chart thematic map. This method will auto populate the range values from the table.
        /// </summary>
        /// <param name="exprs">ChartValueExpressions used to generate thematic.</param>
        /// <param name="graduatedMethod">Specifies whether to shade proportionally to its value.</param>
        /// <param name="IsStacked">Specifies whether the chart is shown as a stacked chart.</param>
        /// <param name="graduationMethodVaryBy">Graduation method to be used when IsGraduated is true.</param>
        /// <param name="orientation">Specifies where ChartAnchor point is.</param>
        /// <param name="themeChartDimensions">Provide width and height details depending on dimensionType.</param>
        /// <param name="borderPen">Default Border pen.</param>
        /// <param name="frameBrush">The border frame brush.</param>
        /// <param name="brushClauses">An array specifying brush clause of different exprs.</param>
        ILayer ShadeBar(string[] exprs = null, GraduatedMethod graduatedMethod = GraduatedMethod.Graduated, bool IsStacked = false,
                        GraduationMethodVaryBy graduationMethodVaryBy = GraduationMethodVaryBy.Constant,
                        ThemeObjOrientation orientation = ThemeObjOrientation.Center,
                        ThemeChartDimensions themeChartDimensions = null, string borderPen = null,
                        string frameBrush = null,
                        string[] brushClauses = null);

        /// <summary>
        /// Shade using the dot density map
        /// </summary>
        /// <param name="expr">Expression to Shade by. Expression must be type Numeric. When null, this.TableName is used.</param>
        /// <param name="density">Value to divide expression values by to determine number of dots asociated with each object.
        /// If omitted or -1, then density is set to between 5,000 and 100,000 based on dynamic range.</param>
        /// <param name="width">Dot width in pixels.</param>
        /// <param name="method">Taken out of the brush clause, you still need to specify a pattern</param>
        /// <param name="colorRgb">RGB color value. If brushClause is specified then this value is ignored.</param>
        ILayer ShadeDotDensity(string expr = null, long density = -1, short width = 3, ThemeDotDensityMethod method = ThemeDotDensityMethod.Circle, int colorRgb = 0xFF0000);

        /// <summary>
        /// Shade the layer graduated by the given expression
        /// </summary>
        /// <param name="expr">Expression to Shade by.</param>
        /// <param name="minValue">Lowest value on the graduated Shade.</param>
        /// <param name="minSymbolSize">Symbol size for objects at and below the lowest value.</param>
        /// <param name="maxValue">Highest value on the graduated Shade.</param>
        /// <param name="maxSymbolSize">Symbol size for objects at and above the highest value.</param>
        /// <param name="symbolClause">Symbol clause for objects symbol style.</param>
        /// <param name="inflectSymbolClause">Symbol clause for the symbol style for symbols with negative values. When null, the symbol does not change for objects with negative values.</param>
        /// <param name="varyMethod">Method by which symbol size is varied.</param>
        /// <param name="valueToIgnore">Value to remove from result.
        /// E.G: If the expression is “STATE”, and the value to remove is “EN” then THEME_MIN and THEME_MAX will not have a value of “EN”</param>
        ILayer ShadeGraduated(string expr = null, double minValue = double.MinValue, short minSymbolSize = 0, double maxValue = double.MaxValue, short maxSymbolSize = 36, string symbolClause = null, string inflectSymbolClause = null, GraduationMethodVaryBy varyMethod = GraduationMethodVaryBy.Sqrt, string valueToIgnore = null);

        /// <summary>
        /// Shades all selected objects on a given display layer that have the same metadata
        /// i.e. the same value for MetadataSubjectWKTProperty and the same value for MetadataProv.
        /// The name of the provenance is used to label the ranges in the Style Shading Editor
        /// and will be shown in the MBDataExplorer.
        /// </summary>
        ILayer ShadeWithMetadata();
    }
}
