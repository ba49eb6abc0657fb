/*
 * Builds a tool that adds points. The AddMapTool base constructor creates the property and data
 * objects. Init then passes them to mMITool.CreateAddPointTool with the viewer's window records,
 * the handle and the add-tool status. Unlike the other add tools, it takes no alterobject flag.
 */
using TeltaTro.Mapping;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.WindowWrapper;
using TeltaTro.ToolsWrapper;

namespace TeltaTro.Tools
{
	public class AddPointMapTool : AddMapTool
	{
		public AddPointMapTool(FeatureViewer featureViewer, int hwnd, MapTools maptools, IMouseToolProperties iMouseToolProperties, IMapToolProperties iMapToolProperties, IAddMapToolProperties iAddMapToolProperties) : base(featureViewer, iMouseToolProperties, iMapToolProperties, iAddMapToolProperties)
		{
			// Both data objects come from the base constructors, which have finished by the time
			// this body runs.
			Init(featureViewer.mObjWin, featureViewer.Window, hwnd, maptools.AddToolStatus._mtoolstatus, this.MapToolData, this.AddMapToolData);
		}

		private void Init(mOBJWINCLASSREC mObjWin, mWindow window, int hwnd, mToolStatus mtoolstatus, IToolData iToolData, IAddToolData iAddToolData)
		{
			_toolswrapper = mMITool.CreateAddPointTool(iToolData, iAddToolData, mObjWin, window, hwnd, mtoolstatus);
		}
	}
}
