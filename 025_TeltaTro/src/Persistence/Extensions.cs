/*
 * Turns a chart effect value into the text written when exporting: Flat and As3D get fixed
 * lowercase strings, and any other value falls back to its enum name through ToString.
 */
using TeltaTro.Mapping.Thematics;

namespace TeltaTro.Persistence
{
    /// <summary>
    /// Extension methods used when exporting.
    /// </summary>
	/// <exclude/>
    public static class Extensions
    {
        public static string GetValue(this ChartEffectType chartEffect)
        {
            switch (chartEffect)
            {
                case ChartEffectType.Flat:
                    return "flat";
                case ChartEffectType.As3D:
                    return "as3D";
            }
            return chartEffect.ToString();
        }
    }
}
