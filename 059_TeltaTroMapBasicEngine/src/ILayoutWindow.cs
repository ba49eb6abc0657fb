using TeltaTro.MapBasic;
using TeltaTro.Geometry;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// ILayoutWindow Interface.
    /// </summary>
    public interface ILayoutWindow : ICreateGeometryWindow
    {
        /// <summary>
        /// Set the center of the layout windows in Basic.
        /// </summary>
        /// <param name="x">x coordinate.</param>
        /// <param name="y">y coordinate.</param>
        void SetCenter(double x, double y);

        /// <summary>
        /// Adjusts the zoom so that all objects are being displayed.
        /// </summary>
        bool ExtentsToFit { set; }

        /// <summary>
        /// Sets the pageacross for printing of the layout.
        /// </summary>
        int PagesAcross { set; }

        /// <summary>
        /// Sets the pagedown for printing of the layout.
        /// </summary>
        int PagesDown { set; }

        /// <summary>
        /// Sets the pagebreilers to show or not.
        /// </summary>
        bool ShowPagebreaks { set; }

        /// <summary>
        /// Sets the display options for the layout.
        /// </summary>
        FrameContents FrameContents { set; }

        /// <summary>
        /// Sets the ruler on or off.
        /// </summary>
        bool ShowRuler { set; }

        /// <summary>
        /// Zooms the view to fit all objects in the layout.
        /// </summary> 
        bool ZoomToFit { set; }

        /// <summary>
        /// Sets the zoom to some percentage in layout window. Only useful if ZoomToFit is off.
        /// </summary>
        double ZoomPercent { set; }
    }
}
