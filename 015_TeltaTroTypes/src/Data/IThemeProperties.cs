using System;
namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Describes ThemeProperties
    /// </summary>
    [MapBasicExclude]
    public interface IThemeProperties
    {
        /// <summary>
        /// Expression supports Embedded Expression Syntax which is based upon regular expression.
        /// You can use these to refer to either a single expression, or to multiple expressions. In the following example:  Set Map Layer 3 Theme Ranges 5
        /// "(COL.REGION={'Northwest','West'})*(COL.INCOMELOW={46,47,48})*(COL.RACE={'Caucasian','Hispanic'})
        /// +
        /// (COL.REGION={'Midwest','South'})*(COL.INCOMELOW={66,67,68})*(COL.RACE={'Caucasian','Hispanic'})" 
        /// Set Map Layer 3 Theme Ranges 5 "COL.RACE={'Asian','Native American'} "
        /// gives:
        /// (COL.REGION={'Northwest','West','Midwest','South'})*(COL.INCOMELOW={46,47,48,66,67,68})*(COL.RACE={'Caucasian','Hispanic','Asian','Native American'})
        /// </summary>
        string[] ThemeExpression { get; set; }

        /// <summary>
        /// Option, for redistricting layout, whether to ignore zero values when applying graduation and dot density theme or not.
        /// </summary>
        bool IgnoreZerosOrNull { get; set; }

        /// <summary>
        /// When setting multiple properties at once the expression interpreter must do little work. Eg when providing a color palette for Range distribution.
        /// See <see cref="IRangeThemeProperties.ApplyColorPalette"/> for more details
        /// </summary>
        IDisposable DisableProcessing();
    }
}
