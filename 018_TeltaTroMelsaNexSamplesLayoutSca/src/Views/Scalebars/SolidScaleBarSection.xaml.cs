using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.Views.Scalebars
{
    public  class SolidScaleBarSection : Shape
    {
        /// <summary>
        /// A rectangle over the whole size the section is laid out at.
        /// </summary>
        protected override Geometry DefiningGeometry => new RectangleGeometry(new Rect(RenderSize));
    }
}
