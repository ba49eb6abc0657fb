/*
 * Pie theme settings on top of the shared theme properties: angle, orientation, half-pie,
 * graduated sizing, direction and border pen.
 */
namespace TeltaTro.Types.Data
{
    [MapBasicExclude]
    public interface IPieThemeProperties : IThemeProperties
    {
        short StartAngle { get; set; }

        ThemeObjOrientation Orientation { get; set; }

        bool IsHalfPie { get; set; }

        GraduationMethodVaryBy MethodVaryBy { get; set; }

        double MaxSize { get; set; }

        double ValueAtMax { get; set; }

        bool IsClockWise { get; set; }

        bool IsGraduated { get; set; }

        string BorderPen { get; set; }

        /// <summary>
        /// Brushes are addressed by expression index, the same index GetExpressionBrush takes.
        /// </summary>
        void SetExpressionBrush(int expressionIndex,string brushClause);

        string GetExpressionBrush(int expressionIndex);
    }
}
