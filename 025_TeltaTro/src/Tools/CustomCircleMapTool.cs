/*
 * Builds a custom circle tool that has no insertion layer or style. It derives from MapTool rather
 * than AddMapTool, so only MapToolData goes to mMITool.CreateCustomCircleTool. The alterobject,
 * callcomplete and drawrubberobject flags pass through unchanged, along with the viewer's window
 * records and the handle.
 */
using TeltaTro.Mapping;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.WindowWrapper;
using TeltaTro.ToolsWrapper;

namespace TeltaTro.Tools
{
	/// <summary>
	/// Creates an CustomInteractiveMaptool that can be used to draw a circle with a mouse drag on the map.
	/// </summary>
	public class CustomCircleMapTool : MapTool
	{
		public CustomCircleMapTool(bool alterobject, bool callcomplete, bool drawrubberobject, FeatureViewer featureViewer, int hwnd, MapTools maptools, IMouseToolProperties iMouseToolProperties, IMapToolProperties iMapToolProperties) : base(featureViewer, iMouseToolProperties, iMapToolProperties)
		{
			// This tool uses the general maptools.ToolStatus, whereas the add tools use
			// AddToolStatus. MapToolData is already set, because the MapTool constructor has run.
			Init(alterobject, callcomplete, drawrubberobject, featureViewer.mObjWin, featureViewer.Window, hwnd, maptools.ToolStatus._mtoolstatus, this.MapToolData);
		}

		private void Init(bool alterobject, bool callcomplete, bool drawrubberobject, mOBJWINCLASSREC mObjWin, mWindow window, int hwnd, mToolStatus mtoolstatus, IToolData iToolData)
		{
			_toolswrapper = mMITool.CreateCustomCircleTool(iToolData, alterobject, callcomplete, drawrubberobject, mObjWin, window, hwnd, mtoolstatus);
		}
	}
}
