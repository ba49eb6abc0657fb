using System.Windows.Forms;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.Mapping;
using TeltaTro.ToolsWrapper;
using windowWrapper = TeltaTro.WindowWrapper;

namespace TeltaTro.Tools
{
    /// <summary>
    /// PanMapTool - Pan's the map to the mouse up location.
    /// </summary>
    public class PanMapTool : MapTool
    {
        /// <summary>
        /// PanMapTool constructor
        /// </summary>
        /// <param name="panAllWindowContents">Specifies whether the pan should include the entire contents of a layout window, as opposed to just what's shown in the current viewing area. Setting this value to true is equivalent to &quot;zoom layout&quot;</param>
        /// <param name="featureViewer">Map Control</param>
        /// <param name="hwnd">TeltaTro Window Handle</param>
        public PanMapTool(bool panAllWindowContents, FeatureViewer featureViewer, int hwnd, MapTools maptools, IMouseToolProperties iMouseToolProperties, IMapToolProperties iMapToolProperties) :
            base(featureViewer, iMouseToolProperties, iMapToolProperties)
        {
            // The native pan tool gets this tool's MapToolData and the shared status from
            // maptools; featureViewer and maptools must not be null.
            Init(panAllWindowContents, featureViewer.mObjWin, featureViewer.Window, hwnd, maptools.ToolStatus._mtoolstatus, this.MapToolData);
        }

        void Init(bool panAllWindowContents, mOBJWINCLASSREC mObjWin, windowWrapper.mWindow window, int hwnd, mToolStatus mtoolstatus, IToolData iToolData)
        {
            // The created native tool is kept in _toolswrapper, replacing any earlier one.
            this._toolswrapper = mMITool.CreatePanTool(iToolData, panAllWindowContents, mObjWin, window, hwnd, mtoolstatus);
        }
    }
}
