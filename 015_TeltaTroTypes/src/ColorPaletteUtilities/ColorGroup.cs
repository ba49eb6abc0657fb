using System.Collections.ObjectModel;
using System.Windows.Media;

namespace TeltaTro.Types.ColorPaletteUtilities
{
    /// <summary>
    /// One palette of a colour scheme (a ColorGroup element of ColorBrewer.xml): its colours in
    /// order and the region border styles that go with them.
    /// </summary>
    public class ColorGroup
    {
        public string Id { get; set; }

        public string GroupName { get; set; }

        public short NumOfColors { get; set; }

        public ObservableCollection<ColorPaletteColor> Colors { get; set; }

        public StyleAttributes StyleAttributes { get; set; }
    }

    /// <summary>
    /// Region border settings that a palette applies with its colours; each one only when its
    /// CanApply flag is set.
    /// </summary>
    public class StyleAttributes
    {
        public bool CanApplyBorderWidth { get; set; }

        public bool IsBorderWidthInPixels { get; set; } = true;

        public double BorderWidth { get; set; }

        public bool CanApplyBorderStyle { get; set; }

        public short BorderStyleNum { get; set; } = 1;

        public bool CanApplyBorderColor { get; set; }

        public Color BorderColor { get; set; } = Colors.Black;
    }
}
