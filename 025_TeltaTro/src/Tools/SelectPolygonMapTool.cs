using System;
using System.Windows.Forms;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Windows.Controls;
using TeltaTro.ToolsWrapper;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.WindowWrapper;

namespace TeltaTro.Tools
{
    /// <summary>
    /// SelectPolygonMapTool provides an interface that TeltaTro Products can use to do selection by polygon.
    /// </summary>
    public class SelectPolygonMapTool : SelectMapTool
    {
        /// <summary>
        /// Overloaded Public Constructor
        /// </summary>
        /// <param name="alterobject">Sets whether the tool behaviour is an alter object tool</param>
        /// <param name="featureViewer">The featureViewer that provides an interface to the TeltaTro Engine</param>
        /// <param name="hwnd">The handle to the FeatureViewer/Map Control</param>
        /// <param name="maptools">The MapTools that contains TeltaTro tools available for this map</param>
        /// <param name="iMouseToolProperties">Provides access to Mouse properties</param>
        /// <param name="iMapToolProperties">Provides access to Map Control properties</param>
        /// <param name="iSelectMapToolProperties">Provides access to Select Tool properties</param>
        /// <remarks>
        /// <para>The <b>hwnd</b> (handle to window) is required to get a handle to the <b>Map</b> 
        /// window. The SelectPolygonMapTool needs a Window Handle to the Active Map window.</para>
        /// <para>The <i>maptools</i> object is a collection of MapTool objects containing one object for 
        /// each map tool. Use the Control's <b>MapTools</b> property to obtain a valid value for this 
        /// parameter.</para>
        /// </remarks>
        public SelectPolygonMapTool(bool alterobject, FeatureViewer featureViewer, int hwnd, MapTools maptools,
            TeltaTro.Tools.IMouseToolProperties iMouseToolProperties,
            TeltaTro.Tools.IMapToolProperties iMapToolProperties,
            TeltaTro.Tools.ISelectMapToolProperties iSelectMapToolProperties)
            : base(featureViewer, iMouseToolProperties, iMapToolProperties, iSelectMapToolProperties)
        {
            // Init is called after the base constructor so that MapToolData and SelectMapToolData
            // exist. The status object is the shared select tool status taken from maptools.
            Init(alterobject, featureViewer.mObjWin, featureViewer.Window, hwnd, maptools.SelectToolStatus._mtoolstatus, this.MapToolData, this.SelectMapToolData);
        }

        /// <summary>
        /// Show the wait cursor while the double click event that closes the selection region
        /// is processed.
        /// </summary>
        /// <param name="sender">The control that invoked this event.</param>
        /// <param name="mea">The arguments for the mouse event.</param>
        public override void OnMouseDown(Object sender, MouseEventArgs mea)
        {
            // Only a double click (Clicks == 2) closes the polygon and starts the selection, so
            // only that case gets the wait cursor. A single click just adds a vertex and returns
            // quickly.
            if (mea.Clicks == 2)
                Cursor.Current = Cursors.WaitCursor;

            base.OnMouseDown (sender, mea);

            // Clicks is checked again so that the cursor is reset only in the case where it was
            // changed. A single click leaves the cursor that the tool has set as it is.
            if (mea.Clicks == 2)
                Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The engine polygon tool is created with the same tool data, status and window handle as
        /// the other select tools. Only the factory method called is different.
        /// </summary>
        private void Init(bool alterobject, mOBJWINCLASSREC mObjWin, mWindow window, int hwnd, mToolStatus mtoolstatus, IToolData iToolData, ISelectToolData iSelectToolData)
        {
            _toolswrapper = mMITool.CreateSelectPolygonTool(iToolData, iSelectToolData, alterobject, mObjWin, window, hwnd, mtoolstatus);
        }
	}
}
