/*
 * An image control that adds a WPF Stretch setting to the icon properties.
 */
using System.Windows.Media;

namespace TeltaTro.Types
{
    public interface IImage : ITeltaTroControl, IImageControl
    {
        Stretch Stretch { get; set; }
    }
}
