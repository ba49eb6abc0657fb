using System.Collections.Generic;
using System.Windows.Media;
using TeltaTro.Types.Data;
using TeltaTro.Wpf.Data;

namespace TeltaTro.MelsaNex.Models
{
    /// <summary>
    /// The kind of theme a theme dialog edits: multi-range (bivariate ranges) and multi-variable
    /// (bar and pie charts) themes take several fields.
    /// </summary>
    public enum ThematicType
    {
        Range,
        MultiRange,
        MultiVariable,
        Graduated,
        Dotdensity,
        Unique,
        Grid
    }

    /// <summary>
    /// The settings of a theme as the host's theme dialogs hold them.
    /// </summary>
    public class ThemeModelBase
    {
        public ThematicType ThematicType { get; set; }

        public List<string> Fields { get; set; } = new List<string>();

        public bool IgnoreZerosOrNull { get; set; }
    }

    /// <summary>
    /// A dot-density theme: the dot shape (method), colour, size and value of one dot.
    /// </summary>
    public class DotDensityThemeModel : ThemeModelBase
    {
        public ThemeDotDensityMethod Method { get; set; }

        public Color DotColor { get; set; }

        public int Size { get; set; }

        public double ValuePerDot { get; set; }
    }

    /// <summary>
    /// What ranged and individual-value themes share: how their ranges (or values) style the layer,
    /// and the colours of the ranges (or values), as 0xRRGGBB.
    /// </summary>
    public class StyledThemeModel : ThemeModelBase
    {
        public bool ReplaceLayerStyle { get; set; }

        public VaryStyleBy VaryStyle { get; set; } = VaryStyleBy.All;

        public ThemeStyle DefaultStyle { get; set; } = new ThemeStyle();

        public List<int> Colors { get; set; } = new List<int>();
    }

    /// <summary>
    /// A ranged theme: the number of ranges, their rounding and distribution.
    /// </summary>
    public class RangeThemeModel : StyledThemeModel
    {
        public int NumRanges { get; set; }

        public double RoundBy { get; set; }

        public RangeDistributionMethod Method { get; set; }
    }

    /// <summary>
    /// An individual-value theme.
    /// </summary>
    public class IndividualThemeModel : StyledThemeModel
    {
    }

    /// <summary>
    /// What graduated-symbol and chart themes share: how the size grows with the value, up to the
    /// value at the largest size.
    /// </summary>
    public class ScaledThemeModel : ThemeModelBase
    {
        public GraduationMethodVaryBy MethodVaryBy { get; set; }

        public double ValueAtMax { get; set; }
    }

    /// <summary>
    /// A graduated-symbol theme: the symbol, and the one for negative values.
    /// </summary>
    public class GraduatedSymbolThemeModel : ScaledThemeModel
    {
        public bool ShowNegativeValueSymbol { get; set; }

        public string SymbolStyleClause { get; set; }

        public string NegativeSymbolStyleClause { get; set; }
    }

    /// <summary>
    /// The settings bar and pie chart themes share: where the charts stand, their border and the
    /// brush of each field.
    /// </summary>
    public class ChartThemeModel : ScaledThemeModel
    {
        public ThemeObjOrientation Orientation { get; set; } = ThemeObjOrientation.Center;

        public string BorderPen { get; set; }

        public List<string> ExpressionBrushes { get; set; } = new List<string>();
    }

    public class BarThemeModel : ChartThemeModel
    {
        public GraduatedMethod GraduationMethod { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public bool IsStacked { get; set; }

        public string FrameBrush { get; set; }
    }

    public class PieThemeModel : ChartThemeModel
    {
        public short StartAngle { get; set; }

        public bool IsHalfPie { get; set; }

        public double MaxSize { get; set; }

        public bool IsClockWise { get; set; }

        public bool IsGraduated { get; set; }
    }
}
