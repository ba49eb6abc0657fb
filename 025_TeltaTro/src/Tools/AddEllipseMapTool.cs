/*
 * Builds a tool that adds ellipses. The AddMapTool base constructor first creates the tool's
 * property and data objects. Init then passes these to mMITool.CreateAddEllipseTool, together with
 * the alterobject flag, the viewer's window records, the window handle and the add-tool status
 * from maptools, and keeps the result in _toolswrapper.
 */
using TeltaTro.Mapping;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.WindowWrapper;
using TeltaTro.ToolsWrapper;

namespace TeltaTro.Tools
{
	public class AddEllipseMapTool : AddMapTool
	{
		public AddEllipseMapTool(bool alterobject, FeatureViewer featureViewer, int hwnd, MapTools maptools, IMouseToolProperties iMouseToolProperties, IMapToolProperties iMapToolProperties, IAddMapToolProperties iAddMapToolProperties) : base(featureViewer, iMouseToolProperties, iMapToolProperties, iAddMapToolProperties)
		{
			// The base constructors finish before this body runs, so both data objects are already
			// set when they are read here.
			Init(alterobject, featureViewer.mObjWin, featureViewer.Window, hwnd, maptools.AddToolStatus._mtoolstatus, this.MapToolData, this.AddMapToolData);
		}

		private void Init(bool alterobject, mOBJWINCLASSREC mObjWin, mWindow window, int hwnd, mToolStatus mtoolstatus, IToolData iToolData, IAddToolData iAddToolData)
		{
			_toolswrapper = mMITool.CreateAddEllipseTool(iToolData, iAddToolData, alterobject, mObjWin, window, hwnd, mtoolstatus);
		}
	}
}
