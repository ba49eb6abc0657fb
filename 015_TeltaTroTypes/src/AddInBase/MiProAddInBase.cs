using System.Collections.Generic;
using System.Windows.Controls;

namespace TeltaTro.Types.AddInBase
{
    /// <summary>
    /// The windows that the raster add-in shows its gridding dialogs in.
    /// </summary>
    [MapBasicExclude]
    public enum RasterAddInWindowType
    {
        GriddingInterpolationWindow,
        GriddingHeatMapWindow,
        GriddingSurfaceWindow,
        GriddingAssignmentWindow,
        GriddingLiDARWindow
    }

    /// <summary>
    /// Base of the raster add-ins. The add-in registers each dialog control it creates in
    /// <see cref="RasterUserControlList"/> under its window type, so that view models can reach
    /// the control shown for a window and rebind it.
    /// </summary>
    [MapBasicExclude]
    public abstract class MiProAddInBase
    {
        private static readonly Dictionary<RasterAddInWindowType, UserControl> _rasterUserControlList =
            new Dictionary<RasterAddInWindowType, UserControl>();

        /// <summary>
        /// The dialog controls the add-in has created, by window type.
        /// </summary>
        public static Dictionary<RasterAddInWindowType, UserControl> RasterUserControlList
        {
            get { return _rasterUserControlList; }
        }
    }
}
