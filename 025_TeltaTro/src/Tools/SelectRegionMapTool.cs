using System.Windows.Forms;

using TeltaTro.Mapping;
using TeltaTro.Windows.Controls;
using TeltaTro.ToolsWrapper;
using TeltaTro.WindowWrapper;
using TeltaTro.GeoObjectDocWrapper;

namespace TeltaTro.Tools
{
    /// <summary>
	/// SelectRegionMapTool inherits from SelectMapTool.  It is used for control the interaction of the 
	/// mouse with the map control.
	/// </summary>
	public class SelectRegionMapTool : SelectMapTool
	{
        /// <summary>
        /// Public constructor that provides region selection capabilities.
        /// <para>You can use a selection tool such as this to drag a bounding rectangle.
        /// When the arrow is released, all objects within the bounding rectangle are selected.</para>
        /// <para>Note that you do not need to click inside an object to select it, the bounding rectangle
        /// need only encompass part of the object.</para>
        /// </summary>
        /// <param name="alterobject">Sets whether the tool behaviour is an alter object tool</param>
        /// <param name="featureViewer">The featureViewer that provides an interface to the TeltaTro Engine</param>
        /// <param name="hwnd">The handle to the FeatureViewer/Map Control</param>
        /// <param name="maptools">The MapTools that contains TeltaTro tools available for this featureViewer</param>
        /// <param name="iMouseToolProperties">Provides access to the Mouse properties</param>
        /// <param name="iMapToolProperties">Provides access to the Map Control properties</param>
        /// <param name="iSelectMapToolProperties">Provides access to the Select Tool properties</param>
        public SelectRegionMapTool(bool alterobject, FeatureViewer featureViewer, int hwnd, MapTools maptools,
            TeltaTro.Tools.IMouseToolProperties iMouseToolProperties,
            TeltaTro.Tools.IMapToolProperties iMapToolProperties,
            TeltaTro.Tools.ISelectMapToolProperties iSelectMapToolProperties)
            : base(featureViewer, iMouseToolProperties, iMapToolProperties, iSelectMapToolProperties)
        {
            // This is the same setup order as the other select tools: the base constructor builds
            // the tool data first, then Init passes it to the engine together with the shared
            // select tool status.
            Init(alterobject, featureViewer.mObjWin, featureViewer.Window, hwnd, maptools.SelectToolStatus._mtoolstatus, this.MapToolData, this.SelectMapToolData);
        }

        /// <summary>
        /// The region tool does not override any mouse handlers, so no wait cursor is shown while
        /// it selects. All of its behaviour comes from the engine object created here.
        /// </summary>
        private void Init(bool alterobject, mOBJWINCLASSREC mObjWin, mWindow window, int hwnd, mToolStatus mtoolstatus, IToolData iToolData, ISelectToolData iSelectToolData)
        {
            _toolswrapper = mMITool.CreateSelectRegionTool(iToolData, iSelectToolData, alterobject, mObjWin, window, hwnd, mtoolstatus);
        }
	}
}
