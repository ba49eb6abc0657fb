/*
 * Routed event arguments that carry a ColorGroup, set once by the constructor in SelectedColor.
 */
using System.Windows;
using TeltaTro.Types.ColorPaletteUtilities;

namespace TeltaTro.Types.Controls
{
    public class SelectedColorEventArgs : RoutedEventArgs
    {
        public ColorGroup SelectedColor { get; private set; }

        public SelectedColorEventArgs(RoutedEvent e, ColorGroup selectedColor) : base(e)
        {
            this.SelectedColor = selectedColor;
        }
    }
}
