using System;
using System.Windows.Forms;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Windows.Controls;
using TeltaTro.ToolsWrapper;
using TeltaTro.GeoObjectWrapper;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.WindowWrapper;

namespace TeltaTro.Tools
{
    /// <summary>
	/// SelectRadiusMapTool inherits from SelectMapTool.  It is used for control the interaction of the 
	/// mouse with the map control for doing selection by radius.
	/// </summary>
	public class SelectRadiusMapTool : SelectMapTool
	{
        /// <summary>
        /// Public constructor
        /// </summary>
        /// <param name="alterobject">Sets whether the tool behaviour is an alter object tool</param>
        /// <param name="featureViewer">The FeatureViewer that provides an interface to the underlying TeltaTro Engine</param>
        /// <param name="hwnd">The handle to the FeatureViewer/Map Control</param>
        /// <param name="maptools">The MapTools that contains TeltaTro tools available for this map</param>
        /// <param name="iMouseToolProperties">Provides access to Mouse properties</param>
        /// <param name="iMapToolProperties">Provides access to Map Control properties</param>
        /// <param name="iSelectMapToolProperties">Provides access to Select Tool properties</param>
        public SelectRadiusMapTool(bool alterobject, FeatureViewer featureViewer, int hwnd, MapTools maptools,
            TeltaTro.Tools.IMouseToolProperties iMouseToolProperties,
            TeltaTro.Tools.IMapToolProperties iMapToolProperties,
            TeltaTro.Tools.ISelectMapToolProperties iSelectMapToolProperties)
            : base(featureViewer, iMouseToolProperties, iMapToolProperties, iSelectMapToolProperties)
        {
            // Init runs after the base constructor, so MapToolData and SelectMapToolData are
            // already set up when they are handed to the engine. The select tool status is taken
            // from the MapTools passed in, so this tool shares that status with the other select
            // tools.
            Init(alterobject, featureViewer.mObjWin, featureViewer.Window, hwnd, maptools.SelectToolStatus._mtoolstatus, this.MapToolData, this.SelectMapToolData);
        }

        /// <summary>
        /// This Mouse Up event handler overrides the base implementation. It set the cursor to that of a
        /// wait cursor prior to calling the base OnMouseUp. When the base method completes the cursor is changed to the 
        /// default cursor. This element is a work around for the time to create the redraw to show the selected
        /// objects, which can be quite large after this tool has been used.
        /// </summary>
        /// <param name="sender">The System Control that invoked the Event</param>
        /// <param name="mea">The MouseEventArgs that described the Mouse Up event</param>
        public override void OnMouseUp(Object sender, MouseEventArgs mea)
        {
            // The wait cursor is set before the base handler runs because the redraw of a large
            // selection can take a long time. The Default cursor is only restored after it
            // returns; if the base call throws, the wait cursor stays on.
            Cursor.Current = Cursors.WaitCursor;

            base.OnMouseUp(sender, mea);

            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Initialise the Select Radius Tool
        /// </summary>
        /// <param name="alterobject">Set whether the tool alters the data object being selected. 
        /// Typically used to create new objects while mapping</param>
        private void Init(bool alterobject, mOBJWINCLASSREC mObjWin, mWindow window, int hwnd, mToolStatus mtoolstatus, IToolData iToolData, ISelectToolData iSelectToolData)
        {
            // The engine tool is stored in _toolswrapper, which the base class uses. Every
            // constructor must assign it before the tool receives any mouse events.
            _toolswrapper = mMITool.CreateSelectRadiusTool(iToolData, iSelectToolData, alterobject, mObjWin, window, hwnd, mtoolstatus);
        }
	}
}
