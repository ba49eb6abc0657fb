using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.Views.Scalebars
{
    public  class SolidScaleBarSection : Shape
    {
        /// <summary>
        /// A default RectangleGeometry has an empty rect, so this shape draws nothing.
        /// </summary>
        protected override Geometry DefiningGeometry => new RectangleGeometry();
    }
}
