/*
 * Defines an immutable bundle of grid line creation settings and a grid line layer wrapper. The
 * wrapper's properties read LAYER_INFO values through base helpers and write by building MapBasic
 * "set map window ... layer ..." commands. The spacing setters depend on AutoSpacing: minimum
 * paper spacing is sent only when auto spacing is off, and paper spacing only when it is on.
 * Spacing values are formatted with the invariant culture, so decimals use a period whatever the
 * current culture is.
 */
using System;
using TeltaTro.MelsaNex.Dialogs;

namespace TeltaTro.Types.Data
{
    [Serializable]
    [MapBasicExclude]
    public class GridLineCreationProperties
    {
        /// <summary>
        /// All arguments are optional and stored as given without checks, so any reference or
        /// nullable value may stay null.
        /// </summary>
        public GridLineCreationProperties(string coordSys = null, bool autoSpacing = false, HVValue spacing = null, PaperUnits? unit = null)
        {
            CoordSys = coordSys;
            AutoSpacing = autoSpacing;
            Spacing = spacing;
            Unit = unit;
        }

        public string CoordSys { get; }
        public bool AutoSpacing { get; }
        public HVValue Spacing { get; }
        public PaperUnits? Unit { get; }
    }

    internal class GridLineLayerDisplayProperties : DisplayLayerDisplayProperties, IGridLineLayerDisplayProperties
    {

        internal GridLineLayerDisplayProperties(LayerDefinition layerDefinition, int windowId)
            : base(layerDefinition, windowId)
        {
        }

        public string CoordSys
        {
            get { return GetLayerInfoString("LAYER_INFO_GRIDLINE_COORDSYS"); }
        }

        public bool AutoSpacing
        {
            get { return GetLayerInfoBool("LAYER_INFO_GRIDLINE_AUTO"); }
            set
            {
                if (value)
                {
                    // Turning auto spacing on sends a single command with no spacing values.
                    RunMapBasicCommand(string.Format("set map window {0} layer {1} ", _windowId, _layerDefinition.Id)
                        + "Gridline Spacing Auto");
                }
                else
                {
                    // Turning auto spacing off re-sends the current horizontal and vertical
                    // spacing as explicit values, which puts the layer in manual spacing.
                    var spacing = this.Spacing;
                    this.Spacing = spacing;
                }
            }
        }
           
        public HVValue Spacing
        {
            // A new HVValue is built on every read, so changing the returned object never changes
            // the layer; assign Spacing to apply values.
            get { return new HVValue(GetLayerInfoDouble("LAYER_INFO_GRIDLINE_SPACE_HORIZONTAL"), GetLayerInfoDouble("LAYER_INFO_GRIDLINE_SPACE_VERTICAL")); }
            set
            {
                if (value != null)
                {
                    // E.g. spacing 2.5 by 1 on window 3, layer 4 sends "set map window 3 layer 4
                    // Gridline Spacing Horizontal 2.5 Vertical 1".
                    RunMapBasicCommand(string.Format("set map window {0} layer {1} ", _windowId, _layerDefinition.Id)
                        + string.Format(System.Globalization.CultureInfo.InvariantCulture, "Gridline Spacing Horizontal {0} Vertical {1}", value.Horizontal, value.Vertical));
                }
            }
        }
        
        public HVValue MinimumPaperSpacing
        {
            get { return new HVValue(GetLayerInfoDouble("LAYER_INFO_GRIDLINE_MIN_HORIZONTAL"), GetLayerInfoDouble("LAYER_INFO_GRIDLINE_MIN_VERTICAL")); }
            set
            {
                // Ignored when value is null or auto spacing is on.
                if ((value != null) && (this.AutoSpacing == false))
                {
                    // The current spacing is re-sent with the new minimums, both in the paper
                    // units returned by GetCurrentPaperUnits.
                    var oldValue = this.Spacing;
                    if (oldValue != null)
                    {
                        var currentUnit = ReadOnlyLayerList.GetCurrentPaperUnits().GetDescription();
                        RunMapBasicCommand(string.Format("set map window {0} layer {1} ", _windowId, _layerDefinition.Id)
                            + string.Format(System.Globalization.CultureInfo.InvariantCulture, "Gridline Spacing Horizontal {0} Min {1} Units \"{2}\" ", oldValue.Horizontal, value.Horizontal, currentUnit)
                            + string.Format(System.Globalization.CultureInfo.InvariantCulture, "Vertical {0} Min {1} Units \"{2}\"", oldValue.Vertical, value.Vertical, currentUnit));
                    }
                }
            }
        }

        public HVValue PaperSpacing
        {
            get { return new HVValue(GetLayerInfoDouble("LAYER_INFO_GRIDLINE_PAPER_HORIZONTAL"), GetLayerInfoDouble("LAYER_INFO_GRIDLINE_PAPER_VERTICAL")); }
            set
            {
                // Paper spacing is sent only in auto mode; otherwise the value is dropped without
                // an error.
                if (value != null && (this.AutoSpacing))
                {
                    var currentUnit = ReadOnlyLayerList.GetCurrentPaperUnits().GetDescription();

                    RunMapBasicCommand(string.Format("set map window {0} layer {1} ", _windowId, _layerDefinition.Id)
                        + string.Format(System.Globalization.CultureInfo.InvariantCulture, "Gridline Spacing Auto Horizontal {0} Units \"{1}\" ", value.Horizontal, currentUnit)
                        + string.Format(System.Globalization.CultureInfo.InvariantCulture, "Vertical {0} Units \"{1}\"", value.Vertical, currentUnit));
                }
            }
        }
    }
}
