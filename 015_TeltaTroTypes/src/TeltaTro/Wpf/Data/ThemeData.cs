using System;

namespace TeltaTro.Wpf.Data
{
    // Parameter types of IDisplayLayer's theme methods (ShadeRanges, ShadeIndividual, charts).
    // No code in this tree reads their members, so they carry none.

    /// <summary>A style that a theme applies to a range or value.</summary>
    [Serializable]
    public class ThemeStyle
    {
    }

    /// <summary>One range of a ranged theme.</summary>
    [Serializable]
    public class ThemeRange
    {
    }

    /// <summary>One value of an individual-value theme.</summary>
    [Serializable]
    public class ThemeValue
    {
    }

    /// <summary>The size of the charts of a bar or pie theme.</summary>
    [Serializable]
    public class ThemeChartDimensions
    {
    }
}
