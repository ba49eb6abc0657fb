#region Namespaces

using System.Collections.Generic;
using System.Windows.Forms;

using TeltaTro.Mapping;

#endregion

namespace TeltaTro.Tools
{
    /// <summary>
    /// A mouse tool that adds a label to the topmost feature it is clicked on.
    /// </summary>
    public class LabelMapTool : MapTool
    {
        /// <summary>
        /// Supplies SelectableLayerFilter, which GetHit uses to choose which layers can be
        /// labelled.
        /// </summary>
        SelectMapToolData _selectMapToolData;
        MapTools _maptools;

        /// <summary>
        /// Construct a default <see cref="LabelMapTool"/> for Labelling an object on the first layer in a workspace.
        /// </summary>
        /// <param name="featureViewerControl">A <see cref="TeltaTro.Windows.Controls.FeatureViewerControl"/>.</param>
        /// <param name="maptools">A <see cref="MapTools"/>.</param>
        /// <param name="iMouseToolProperties">Mouse Tool Properties.</param>
        /// <param name="iMapToolProperties">Map Tool Properties.</param>
        /// <param name="defaultSelectMapToolProperties">Default Select Map Tool Properties.</param>
        public LabelMapTool(TeltaTro.Windows.Controls.FeatureViewerControl featureViewerControl, MapTools maptools,
            IMouseToolProperties iMouseToolProperties, IMapToolProperties iMapToolProperties,
            ISelectMapToolProperties defaultSelectMapToolProperties ) : base(featureViewerControl.Viewer, iMouseToolProperties, iMapToolProperties)
        {
            _maptools = maptools;
            SelectMapToolProperties selectMapToolProperties = new SelectMapToolProperties(defaultSelectMapToolProperties);
            // A viewer that is not a Map leaves the selection map null. GetHit then finds nothing
            // and every click completes without a label.
            _selectMapToolData = new SelectMapToolData(featureViewerControl.Viewer as TeltaTro.Mapping.Map, selectMapToolProperties);
        }

        /// <summary>
        /// Gets or sets the <see cref="TeltaTro.Mapping.FeatureViewer"/> associated with this mouse tool.
        /// </summary>
        /// <value>
        /// <para>
        /// The setter will enable toolbar buttons associated with the new <see cref="TeltaTro.Mapping.FeatureViewer"/> and disable toolbar 
        /// buttons associated with the old <see cref="TeltaTro.Mapping.FeatureViewer"/>, if any.
        /// </para>
        /// <para>
        /// If the setter's <see cref="TeltaTro.Mapping.FeatureViewer"/> is <b>null</b>, 
        /// all toolbar buttons associated with the old <see cref="TeltaTro.Mapping.FeatureViewer"/>, if any, will be disabled.
        /// </para>
        /// </value>
        public override TeltaTro.Mapping.FeatureViewer FeatureViewer
        {
            get
            {
                return base.FeatureViewer;
            }
            set
            {
                base.FeatureViewer = value;
                // The base setter can run before _selectMapToolData is assigned, hence the null
                // check. It keeps the selection map in step with the viewer.
                if (_selectMapToolData != null)
                    _selectMapToolData.Map = value as TeltaTro.Mapping.Map;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="TeltaTro.Mapping.IMapLayerFilter"/> for selection.
        /// </summary>
        public TeltaTro.Mapping.IMapLayerFilter SelectableLayerFilter
        {
            get { return _selectMapToolData.SelectMapToolProperties.SelectableLayerFilter; }
            set { _selectMapToolData.SelectMapToolProperties.SelectableLayerFilter = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the tool's default selectable layer filter is used.
        /// </summary>
        public bool UseDefaultSelectableLayerFilter
        {
            get { return _selectMapToolData.SelectMapToolProperties.UseDefaultSelectableLayerFilter; }
            set { _selectMapToolData.SelectMapToolProperties.UseDefaultSelectableLayerFilter = value; }
        }

        /// <summary>
        /// Tests layers in enumeration order and stops at the first that reports a feature under
        /// the point. Only that one feature is labelled. Returns false when the viewer is not a Map
        /// or no layer hits.
        /// </summary>
        private bool GetHit(int x, int y, ref TeltaTro.Data.Feature feature, ref TeltaTro.Mapping.FeatureLayer featureLayer)
        {
            TeltaTro.Mapping.Map map = FeatureViewer as TeltaTro.Mapping.Map;
            if (map != null)
            {
                TeltaTro.Geometry.DPoint point = new TeltaTro.Geometry.DPoint(x, y);
                // The search box is 6 pixels on each side, centred on the click. For example, a
                // click at (100, 50) searches from (97, 47) to (103, 53).
                TeltaTro.Geometry.DRect distRect = new TeltaTro.Geometry.DRect(x - 3, y - 3, x + 3, y + 3);
                // Only layers that pass both the selectable filter and the listed layer types are
                // searched.
                foreach (TeltaTro.Mapping.FeatureLayer featLayer in map.Layers.GetMapLayerEnumerator(TeltaTro.Mapping.MapLayerFilterFactory.FilterAnd(new IMapLayerFilter[] { SelectableLayerFilter, new FilterByLayerType(LayerType.Drilldown, LayerType.Grid, LayerType.Normal, LayerType.Raster, LayerType.Seamless, LayerType.Wms, LayerType.TileServer) })))
                {
                    string geography = featLayer.GeoObjectViewLayer.SearchTopmostAtScreenPoint(point, distRect);
                    if (geography != null)
                    {
                        featureLayer = featLayer;
                        // The returned string becomes the key of the feature in that layer's
                        // table.
                        feature = new TeltaTro.Data.Feature(featLayer.Table, new TeltaTro.Data.Key(geography));
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Handles the OnMouseDown Event
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="mea">A <see cref="System.Windows.Forms.MouseEventArgs"/>.</param>
        public override void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs mea)
        {
            // The cursor position and modifier keys are recorded before Start, so the tool status
            // has them when the click begins.
            _maptools.ToolStatus.CurrentPosition(new TeltaTro.Geometry.LPoint(mea.X, mea.Y),
                (Control.ModifierKeys & Keys.Shift) == Keys.Shift,
                (Control.ModifierKeys & Keys.Control) == Keys.Control);
            _maptools.ToolStatus.Start(null);

            bool abort = false;
            TeltaTro.Data.Feature feature = null;
            TeltaTro.Mapping.FeatureLayer featureLayer = null;
            // A click that hits no feature still reaches Complete below, without adding a label.
            if (GetHit(mea.X, mea.Y, ref feature, ref featureLayer))
            {
                // If Finish returns false, the label is abandoned and Complete is skipped.
                if (!_maptools.ToolStatus.Finish(null))
                {
                    abort = true;
                }
                else
                {
                    TeltaTro.Mapping.LabelProperties labelProperties = new TeltaTro.Mapping.LabelProperties(true);

                    // The label is anchored where the user clicked. The point is converted to the
                    // layer's coordinate system.
                    labelProperties.Attributes |= LabelAttribute.ReferencePositionGeometry;
                    labelProperties.ReferencePosition.Geometry = new TeltaTro.Geometry.Point(featureLayer.CoordSys, featureLayer.DisplayTransform.FromDisplay(new TeltaTro.Geometry.DPoint(mea.X, mea.Y)));
                    // Handlers may replace the feature or the properties through the ref
                    // parameters, or veto the label by returning false, which also skips Complete.
                    if (!_maptools.ToolStatus.OnLabelAdding(ref feature, ref labelProperties))
                    {
                        abort = true;
                    }
                    else
                    {
                        TeltaTro.Mapping.LabelLayer labelLayer = featureLayer.Map.Layers.GetLabelLayer();
                        TeltaTro.Mapping.LabelSource labelSource = null;
                        // Reuses the first visible label source for this table. Otherwise a new
                        // one is appended.
                        System.Collections.IEnumerator sources = labelLayer.Sources.GetEnumerator(TeltaTro.Mapping.LabelSourceFilterFactory.FilterAnd(new ILabelSourceFilter[] { TeltaTro.Mapping.LabelSourceFilterFactory.FilterVisible(true), TeltaTro.Mapping.LabelSourceFilterFactory.FilterByTable(featureLayer.Table) }));
                        if (sources.MoveNext())
                            labelSource = sources.Current as TeltaTro.Mapping.LabelSource;
                        else
                        {
                            labelSource = new TeltaTro.Mapping.LabelSource(featureLayer.Table);
                            // The new source's default labels are switched off, so only explicitly
                            // added labels like this one are shown, not a label for every feature
                            // in the table.
                            labelSource.DefaultLabelProperties.Visibility.Enabled = false;
                            labelLayer.Sources.Append(labelSource);
                        }
                        labelSource.Labels.ModifyLabel(feature, labelProperties);
                        _maptools.ToolStatus.OnLabelAdded(feature, labelProperties);
                    }
                }
            }
            if (!abort)
                _maptools.ToolStatus.Complete(null);
        }
    }
}
