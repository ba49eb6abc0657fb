using System;
using System.Globalization;
using TeltaTro.MelsaNex.Dialogs;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Display settings of a raster, WMS or tile-server layer.
    /// </summary>
    internal class RasterLayerDisplayProperties : LayerDisplayProperties, IRasterLayerDisplayProperties
    {
        internal RasterLayerDisplayProperties(LayerDefinition layerDefinition, int windowId)
            : base(layerDefinition, windowId)
        {
        }

        public short Brightness
        {
            get { return GetLayerInfoShort("LAYER_INFO_BRIGHTNESS"); }
            set { SetRaster("Brightness", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public short Contrast
        {
            get { return GetLayerInfoShort("LAYER_INFO_CONTRAST"); }
            set { SetRaster("Contrast", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public bool Grayscale
        {
            get { return GetLayerInfoBool("LAYER_INFO_GRAYSCALE"); }
            set { SetRaster("Grayscale", value ? "On" : "Off"); }
        }

        private void SetRaster(string setting, string value)
        {
            RunMapBasicCommand(string.Format("Set Map Window {0} Layer {1} {2} {3}", _windowId, _layerDefinition.Id, setting, value));
        }
    }

    /// <summary>
    /// Display settings of a style override of a layer.
    /// </summary>
    internal class OverrideLayerDisplayProperties : DisplayOvrLayerDisplayProperties, IOverrideLayerDisplayProperties
    {
        internal OverrideLayerDisplayProperties(LayerDefinition layerDefinition, int windowId)
            : base(layerDefinition, windowId)
        {
        }

        public OverrideDisplayMode OverrideDisplayMode => (OverrideDisplayMode)GetStyleOverrideInfoInt("STYLE_OVR_INFO_VISIBILITY");
    }

    /// <summary>
    /// Label settings of a gridline layer: where its labels stand and how they read.
    /// </summary>
    internal class GridLineLabelDisplayProperties : LabelDisplayProperties, IGridLineLabelDisplayProperties
    {
        internal GridLineLabelDisplayProperties(LayerDefinition layerDefinition, int windowId)
            : base(layerDefinition, windowId)
        {
        }

        public double MapEdgeOffset
        {
            get { return GetLayerInfoDouble("LAYER_INFO_GRIDLINE_LABEL_OFFSET"); }
            set { SetLabel(string.Format(CultureInfo.InvariantCulture, "Offset {0}", value)); }
        }

        public LabelDirectionality LabelDirectionality
        {
            get { return (LabelDirectionality)(int)GetLayerInfoInt("LAYER_INFO_GRIDLINE_LABEL_DIRECTIONALITY"); }
            set { SetLabel(value == LabelDirectionality.Compass ? "Compass" : "PlusMinus"); }
        }

        public GridLineLabelPosition HorizontalLabel
        {
            get { return (GridLineLabelPosition)(int)GetLayerInfoInt("LAYER_INFO_GRIDLINE_LABEL_HORIZONTAL"); }
            set { SetLabel("Horizontal " + value.GetDescription()); }
        }

        public GridLineLabelPosition VerticalLabel
        {
            get { return (GridLineLabelPosition)(int)GetLayerInfoInt("LAYER_INFO_GRIDLINE_LABEL_VERTICAL"); }
            set { SetLabel("Vertical " + value.GetDescription()); }
        }

        private void SetLabel(string clause)
        {
            RunMapBasicCommand(string.Format("set map window {0} layer {1} Gridline Label {2}", _windowId, _layerDefinition.Id, clause));
        }
    }
}
