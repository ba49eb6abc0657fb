using System.Windows.Forms;

using TeltaTro.Mapping;
using TeltaTro.ToolsWrapper;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.WindowWrapper;

namespace TeltaTro.Tools
{
    /// <summary>
    /// The MapControl ZoomTool is used to zoom in and out of the map.
    /// </summary>
    public class ZoomMapTool : MapTool
    {
        private bool _zoomInTool;

        /// <summary>
        /// Creates a ZoomTool object on which to operate.
        /// </summary>
        /// <param name="zoomInTool">Indicates whether the user is zooming in.</param>
        /// <param name="featureViewer">The featureViewer that provides an interface to the TeltaTro Engine</param>
        /// <param name="hwnd">The handle to the FeatureViewer/Map Control</param>
        /// <param name="maptools">The MapTools that contains TeltaTro tools available for this featureViewer</param>
        /// <param name="iMouseToolProperties">Provides access to Mouse properties</param>
        /// <param name="iMapToolProperties">Provides access to Map Control properties</param>
        public ZoomMapTool(bool zoomInTool, FeatureViewer featureViewer, int hwnd, MapTools maptools, 
            TeltaTro.Tools.IMouseToolProperties iMouseToolProperties,
            TeltaTro.Tools.IMapToolProperties iMapToolProperties)
            : base(featureViewer, iMouseToolProperties, iMapToolProperties)
        {
            // _zoomInTool must be assigned before Init runs, because Init reads the field rather
            // than the constructor argument.
            _zoomInTool = zoomInTool;
            // Zoom uses maptools.ToolStatus and not SelectToolStatus, because it is a plain
            // MapTool and not a select tool.
            Init(featureViewer.mObjWin, featureViewer.Window, hwnd, maptools.ToolStatus._mtoolstatus,this.MapToolData);
        }

        private void Init(mOBJWINCLASSREC mObjWin, mWindow window, int hwnd, mToolStatus mtoolstatus, IToolData iToolData)
        {
            _toolswrapper = mMITool.CreateZoomTool(iToolData, _zoomInTool, mObjWin, window, hwnd, mtoolstatus);
        }
    }
}
