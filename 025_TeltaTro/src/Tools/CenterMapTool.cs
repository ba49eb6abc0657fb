using TeltaTro.Mapping;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.WindowWrapper;
using TeltaTro.ToolsWrapper;

namespace TeltaTro.Tools
{
	/// <summary>
	/// Creates a MapTool that can be used to center the Map 
	/// (changes the center of the map’s current view without also changing the zoom).
	/// </summary>
	public class CenterMapTool : MapTool
	{
		public CenterMapTool(FeatureViewer featureViewer, int hwnd, MapTools maptools, IMouseToolProperties iMouseToolProperties, IMapToolProperties iMapToolProperties) : base(featureViewer, iMouseToolProperties, iMapToolProperties)
		{
			// Uses the general ToolStatus rather than AddToolStatus, and passes no add-tool data
			// because it creates no objects.
			Init(featureViewer.mObjWin, featureViewer.Window, hwnd, maptools.ToolStatus._mtoolstatus, this.MapToolData);
		}

		private void Init(mOBJWINCLASSREC mObjWin, mWindow window, int hwnd, mToolStatus mtoolstatus, IToolData iToolData)
		{
			_toolswrapper = mMITool.CreateCenterTool(iToolData, mObjWin, window, hwnd, mtoolstatus);
		}
	}
}
