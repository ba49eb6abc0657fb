/*
 * Gets and sets one WPF Color, NullDataColor.
 */
using System.Windows.Media;

namespace TeltaTro.RasterEngine.Models
{
    public interface IRenderingProperties
    {
        Color NullDataColor { get; set; }
    }
}
