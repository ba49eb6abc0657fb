/*
 * Applies styles to ribbon tabs and turns style values into brushes. The public extension sets a
 * tab's button style, skipping a null tab or style and silently discarding any exception from the
 * assignment; the private helper reads a value from StyleProvider.
 */
using TeltaTro.StyleResources.Converters;
using Syncfusion.Windows.Tools.Controls;
using System.Windows;
using System.Windows.Media;

namespace TeltaTro.StyleResources
{
    public static class StyleExtentions
    {
        #region Public Extensions
        public static void UpdateRibbonTabStyle(this RibbonTab tab, Style tabButtonStyle)
        {
            if (tab == null) return;

            try
            {
                if (tabButtonStyle != null) tab.TabButtonStyle = tabButtonStyle;
            }
            catch
            {
            }
        }
        #endregion

        #region Private Methods

        private static object GetValueFromStyleConfiguration(string key)
        {
            var val = StyleProvider.GetStyleValue(key);
            // Yields null when the key has no value or the text fails ColorValidator; otherwise
            // BrushConverter parses the text into a brush.
            return val != null && ColorValidator.IsValidColor(val)
                ? new BrushConverter().ConvertFrom(val)
                : null;
        }

        #endregion
    }
}
