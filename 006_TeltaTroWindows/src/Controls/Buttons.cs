using System;
using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Engine;
using TeltaTro.Mapping;

namespace TeltaTro.Windows.Controls
{
    // -------------------------------------------------------------------
    /// <summary>
    /// ZoomOut Tool Strip Button.
    /// </summary>
    [ToolboxBitmap(typeof(Resources), "MI_ICON_ZOOM_OUT_24")]
    public class ZoomOutToolStripButton : MapToolStripButtonBase
    {
        /// <summary>
        /// Creates the ZoomOut Tool Strip Button.
        /// </summary>
        public ZoomOutToolStripButton()
            : base("Zoom Out", "ZoomOut", "MI_ICON_ZOOM_OUT_24")
        {

        }
    }

    // -------------------------------------------------------------------
    /// <summary>
    /// Center Tool Strip Button.
    /// </summary>
    [ToolboxBitmap(typeof(Resources), "ToolbarImageCenter")]
    public class CenterToolStripButton : MapToolStripButtonBase
    {
        /// <summary>
        /// Center Tool Strip Button.
        /// </summary>
        public CenterToolStripButton()
            : base("Center", "Center", "ToolbarImageCenter", Color.Gray)
        {

        }
    }

    // -------------------------------------------------------------------
    /// <summary>
    /// Pan Tool Strip Button.
    /// </summary>
    [ToolboxBitmap(typeof(Resources), "MI_ICON_GRABBER_24")]
    public class PanToolStripButton : MapToolStripButtonBase
    {
        /// <summary>
        /// Pan Tool Strip Button.
        /// </summary>
        public PanToolStripButton()
            : base("Pan", "Pan", "MI_ICON_GRABBER_24")
        {

        }
    }

    // -------------------------------------------------------------------
    /// <summary>
    /// Select (Arrow) Tool Strip Button.
    /// </summary>
    [ToolboxBitmap(typeof(Resources), "MI_ICON_ARROW_24")]
    public class SelectToolStripButton : MapToolStripButtonBase
    {
        /// <summary>
        /// Select Tool Strip Button.
        /// </summary>
        public SelectToolStripButton()
            : base("Select", "Select", "MI_ICON_ARROW_24")
        {

        }
    }

    // -------------------------------------------------------------------
    /// <summary>
    /// Select Rectangle Tool Strip Button.
    /// </summary>
    [ToolboxBitmap(typeof(Resources), "MI_ICON_SEARCH_RECT_24")]
    public class SelectRectToolStripButton : MapToolStripButtonBase
    {
        /// <summary>
        /// Select Rectangle Tool Strip Button.
        /// </summary>
        public SelectRectToolStripButton()
            : base("Select Rectangle", "SelectRect", "MI_ICON_SEARCH_RECT_24")
        {

        }
    }

    // -------------------------------------------------------------------
    /// <summary>
    /// Select Radius Tool Strip Button.
    /// </summary>
    [ToolboxBitmap(typeof(Resources), "MI_ICON_SEARCH_RADIUS_24")]
    public class SelectRadiusToolStripButton : MapToolStripButtonBase
    {
        /// <summary>
        /// Select Radius Tool Strip Button.
        /// </summary>
        public SelectRadiusToolStripButton()
            : base("Select Radius", "SelectRadius", "MI_ICON_SEARCH_RADIUS_24")
        {

        }
    }

    // -------------------------------------------------------------------
    /// <summary>
    /// Select Polygon Tool Strip Button.
    /// </summary>
    [ToolboxBitmap(typeof(Resources), "MI_ICON_SEARCH_POLYGON_24")]
    public class SelectPolygonToolStripButton : MapToolStripButtonBase
    {
        /// <summary>
        /// Select Polygon Tool Strip Button.
        /// </summary>
        public SelectPolygonToolStripButton()
            : base("Select Polygon", "SelectPolygon", "MI_ICON_SEARCH_POLYGON_24")
        {

        }
    }

    // -------------------------------------------------------------------
    /// <summary>
    /// Select Region Tool Strip Button.
    /// </summary>
    [ToolboxBitmap(typeof(Resources), "MI_ICON_SEARCH_BDY_24")]
    public class SelectRegionToolStripButton : MapToolStripButtonBase
    {
        /// <summary>
        /// Select Region Tool Strip Button.
        /// </summary>
        public SelectRegionToolStripButton()
            : base("Select Region", "SelectRegion", "MI_ICON_SEARCH_BDY_24")
        {

        }
    }

    // -------------------------------------------------------------------
    /// <summary>
    /// Unselect All Tool Strip Button.
    /// </summary>
    [ToolboxBitmap(typeof(Resources), "MI_ICON_UNSELECT_ALL_24")]
    public class UnSelectAllToolStripButton : MapToolStripButtonBase
    {
        /// <summary>
        /// Unselect All Tool Strip Button.
        /// </summary>
        public UnSelectAllToolStripButton()
            : base("Unselect All", "UnSelectAll", "MI_ICON_UNSELECT_ALL_24")
        {

        }

        /// <summary>
        /// Called when this button is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnClick(object sender, System.EventArgs e)
        {
            // Clears the session-wide default selection first; label selections live on each label
            // layer and are not part of it, so they must be cleared separately below.
            Session.Current.Selections.DefaultSelection.Clear();
            
            // Without an attached map only the default selection can be cleared, so the label
            // layers are skipped rather than dereferencing a null map control.
            if (mapControlInternal != null)
            {
                // Only layers of LayerType.Label are visited, and each is cast to LabelLayer; the
                // filter is what keeps that cast from failing on other layer kinds.
                foreach (LabelLayer ll in mapControlInternal.Map.Layers.GetMapLayerEnumerator(new FilterByLayerType( new LayerType[] { LayerType.Label })))
                {
                    ll.ClearSelection();
                }
            }
        }

        /// <summary>
        /// Hook the Map Events.
        /// </summary>
        /// <param name="map"></param>
        protected override void HookMapEvents(TeltaTro.Mapping.Map map)
        {
            // Subscribes to the session's default selection rather than to the map passed in, so
            // the enabled state follows selection changes wherever they come from.
            Session.Current.Selections.DefaultSelection.SelectionChangedEvent += new SelectionChangedEventHandler(DefaultSelection_SelectionChangedEvent);
        }

        /// <summary>
        /// Default Selection Changed Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DefaultSelection_SelectionChangedEvent(object sender, TeltaTro.Engine.SelectionChangedEventArgs e)
        {
            // The button is enabled only while the default selection holds at least one item; an
            // empty selection disables it, since there would be nothing to clear.
            this.Enabled = (Session.Current.Selections.DefaultSelection.Count > 0);
        }

        /// <summary>
        /// Unhook the Map Events.
        /// </summary>
        /// <param name="map"></param>
        protected override void UnhookMapEvents(TeltaTro.Mapping.Map map)
        {
            // Removes the handler added in HookMapEvents; a new delegate over the same method
            // compares equal, so removal works even though it is a different instance.
            Session.Current.Selections.DefaultSelection.SelectionChangedEvent -= new SelectionChangedEventHandler(DefaultSelection_SelectionChangedEvent);
        }

        /// <summary>
        /// Layers CountChanged Event.  This button does not care about Layer additions/deletion.
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        protected override void Layers_CountChanged(object o, TeltaTro.Engine.CollectionEventArgs e)
        {
        }
    }

    // -------------------------------------------------------------------
    /// <summary>
    /// Edit Label Tool Strip Button.
    /// </summary>
    [ToolboxBitmap(typeof(Resources), "LayerControlLabelSource")]
    public class LabelToolStripButton : MapToolStripButtonBase
    {
        /// <summary>
        /// Edit Label Tool Strip Button.
        /// </summary>
        public LabelToolStripButton()
            : base("Label Tool", "Label", "LayerControlLabelSource")
        {

        }
    }

    // -------------------------------------------------------------------
    /// <summary>
    /// Add Text Tool Strip Button.
    /// </summary>
    [ToolboxBitmap(typeof(Resources), "MI_ICON_TEXT_24")]
    public class AddTextToolStripButton : MapToolStripButtonBase
    {
        /// <summary>
        /// The first argument is the text shown to the user, the second the tool name handed to the
        /// base class, the third the resource name of the icon, matching the ToolboxBitmap
        /// attribute.
        /// </summary>
        public AddTextToolStripButton()
            : base("Add Text", "AddText", "MI_ICON_TEXT_24")
        {
        }
    }

    // -------------------------------------------------------------------
    /// <summary>
    /// Add Point Tool Strip Button.
    /// </summary>
    [ToolboxBitmap(typeof(Resources), "MI_ICON_SYMBOL_24")]
    public class AddPointToolStripButton : MapToolStripButtonBase
    {
        /// <summary>
        /// Same pattern as the other drawing buttons: display text, tool name, then the icon
        /// resource, which also appears in the ToolboxBitmap attribute.
        /// </summary>
        public AddPointToolStripButton()
            : base("Add Point", "AddPoint", "MI_ICON_SYMBOL_24")
        {
        }
    }

    // -------------------------------------------------------------------
    /// <summary>
    /// Add Line Tool Strip Button.
    /// </summary>
    [ToolboxBitmap(typeof(Resources), "MI_ICON_LINE_24")]
    public class AddLineToolStripButton : MapToolStripButtonBase
    {
        /// <summary>
        /// Display text, tool name and icon resource; the icon name must stay in step with the
        /// ToolboxBitmap attribute on the class.
        /// </summary>
        public AddLineToolStripButton()
            : base("Add Line", "AddLine", "MI_ICON_LINE_24")
        {
        }
    }

    // -------------------------------------------------------------------
    /// <summary>
    /// Add Polyline Tool Strip Button.
    /// </summary>
    [ToolboxBitmap(typeof(Resources), "MI_ICON_POLYLINE_24")]
    public class AddPolylineToolStripButton : MapToolStripButtonBase
    {
        /// <summary>
        /// Display text, tool name and icon resource, following the same argument order as every
        /// other button here.
        /// </summary>
        public AddPolylineToolStripButton()
            : base("Add Polyline", "AddPolyline", "MI_ICON_POLYLINE_24")
        {
        }
    }

    // -------------------------------------------------------------------
    /// <summary>
    /// Add Polygon Tool Strip Button.
    /// </summary>
    [ToolboxBitmap(typeof(Resources), "MI_ICON_POLYGON_24")]
    public class AddPolygonToolStripButton : MapToolStripButtonBase
    {
        /// <summary>
        /// Display text, tool name and icon resource; only the tool name differs in kind from the
        /// plain text label.
        /// </summary>
        public AddPolygonToolStripButton()
            : base("Add Polygon", "AddPolygon", "MI_ICON_POLYGON_24")
        {
        }
    }

    // -------------------------------------------------------------------
    /// <summary>
    /// Add Rectangle Tool Strip Button.
    /// </summary>
    [ToolboxBitmap(typeof(Resources), "MI_ICON_RECT_24")]
    public class AddRectangleToolStripButton : MapToolStripButtonBase
    {
        /// <summary>
        /// Display text, tool name and icon resource, with the icon matching the ToolboxBitmap
        /// attribute on the class.
        /// </summary>
        public AddRectangleToolStripButton()
            : base("Add Rectangle", "AddRectangle", "MI_ICON_RECT_24")
        {
        }
    }

    // -------------------------------------------------------------------
    /// <summary>
    /// Add Circle Tool Strip Button.
    /// </summary>
    [ToolboxBitmap(typeof(Resources), "MI_ICON_ROUND_RECT_24")]
    public class AddCircleToolStripButton : MapToolStripButtonBase
    {
        /// <summary>
        /// The icon resource here is the rounded-rectangle image, which is also used in the
        /// ToolboxBitmap attribute, so both must change together.
        /// </summary>
        public AddCircleToolStripButton()
            : base("Add Circle", "AddCircle", "MI_ICON_ROUND_RECT_24")
        {
        }
    }

    // -------------------------------------------------------------------
    /// <summary>
    /// Add Ellipse Tool Strip Button.
    /// </summary>
    [ToolboxBitmap(typeof(Resources), "MI_ICON_ELLIPSE_24")]
    public class AddEllipseToolStripButton : MapToolStripButtonBase
    {
        /// <summary>
        /// Display text, tool name and icon resource, following the shared base constructor's
        /// argument order.
        /// </summary>
        public AddEllipseToolStripButton()
            : base("Add Ellipse", "AddEllipse", "MI_ICON_ELLIPSE_24")
        {
        }
    }

    // -------------------------------------------------------------------
    /// <summary>
    /// Add Distance Tool Strip Button.
    /// </summary>
    [ToolboxBitmap(typeof(Resources), "MI_ICON_DIST_24")]
    public class DistanceToolStripButton : MapToolStripButtonBase
    {
        /// <summary>
        /// The display text differs from the tool name: the user sees "Measure Distance", while
        /// "Distance" is passed as the tool name.
        /// </summary>
        public DistanceToolStripButton()
            : base("Measure Distance", "Distance", "MI_ICON_DIST_24")
        {
        }
    }
}
