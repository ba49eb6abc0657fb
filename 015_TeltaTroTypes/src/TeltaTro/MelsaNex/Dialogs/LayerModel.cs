using System;
using System.Collections.Generic;
using TeltaTro.MelsaNex.Collections;
using TeltaTro.MelsaNex.Models;
using TeltaTro.Types.Data;

namespace TeltaTro.MelsaNex.Dialogs
{
    /// <summary>
    /// One setting of the host's layer-control model. The proxies read and write Value; the host
    /// hears of a write through ValueChanged.
    /// </summary>
    public class LcProperty<T>
    {
        private T _value;

        public LcProperty()
        {
        }

        public LcProperty(T value)
        {
            _value = value;
        }

        public T Value
        {
            get => _value;
            set
            {
                if (!EqualityComparer<T>.Default.Equals(_value, value))
                {
                    _value = value;
                    ValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler ValueChanged;
    }

    /// <summary>
    /// The host's description of one map window: its title, its layers (top first) and its
    /// label settings.
    /// </summary>
    public class MapDefinition
    {
        public LcProperty<string> Title { get; set; } = new LcProperty<string>();

        public LcProperty<bool> SelectableLabels { get; set; } = new LcProperty<bool>();

        public PropertyCollection<LayerDefinition> Layers { get; set; } = new PropertyCollection<LayerDefinition>();
    }

    /// <summary>
    /// The host's description of one layer of a map: a table layer, a group, an override, a theme
    /// or a theme category. Id is the layer's number in its map; ParentLayer the layer an
    /// override or category belongs to; ParentGroup the group layer that holds it (0 at the top).
    /// </summary>
    public class LayerDefinition
    {
        public int Id { get; set; }

        public int ParentLayer { get; set; }

        public int ParentGroup { get; set; }

        public LayerType Type { get; set; }

        public bool IsSelected { get; set; }

        public bool AllowEditing { get; set; }

        public LcProperty<string> Title { get; set; }

        public LcProperty<string> TableName { get; set; }

        public LcProperty<string> ActualTableName { get; set; }

        public LcProperty<string> FriendlyName { get; set; }

        public LcProperty<bool> Visible { get; set; }

        public LcProperty<bool> Selectable { get; set; }

        public LcProperty<bool> Editable { get; set; }

        public LcProperty<bool> Autolabel { get; set; }

        public LcDisplayPropsInfo DisplayProps { get; set; }

        public LcLabelPropsInfo LabelProps { get; set; }

        public PropertyCollection<LayerDefinition> StyleOverrides { get; set; }

        public PropertyCollection<LayerDefinition> LabelOverrides { get; set; }

        public PropertyCollection<LayerDefinition> ThemeCategories { get; set; }

        public ThemeDefinition ThemeDefinition { get; set; }
    }

    /// <summary>
    /// Display settings of a layer in the layer-control model.
    /// </summary>
    public class LcDisplayPropsInfo
    {
        public LcProperty<short> TranslucencyFactor { get; set; }

        public LcProperty<double> DisplayMinZoom { get; set; }

        public LcProperty<double> DisplayMaxZoom { get; set; }

        public LcProperty<string> ZoomUnit { get; set; }

        public LcProperty<int> Display_Mode { get; set; }

        public LcProperty<bool> ShowNodes { get; set; }

        public LcProperty<bool> ShowCentroids { get; set; }

        public LcProperty<bool> ShowLineDirection { get; set; }

        public LcProperty<string> VisibilityExpression { get; set; }

        public LcProperty<int> VisibilityExpressionState { get; set; }

        public bool HasRegionObj { get; set; }

        public bool HasLineObj { get; set; }

        public bool HasPointObj { get; set; }

        public bool HasMiscObj { get; set; }
    }

    /// <summary>
    /// Label settings of a layer in the layer-control model.
    /// </summary>
    public class LcLabelPropsInfo
    {
        public LcProperty<short> TranslucencyFactor { get; set; }

        public LcProperty<string> Expression { get; set; }

        public LcProperty<int> Line_Type { get; set; }

        public LcProperty<int> Orientation_Type { get; set; }

        public LcProperty<int> DefPosition { get; set; }

        public LcProperty<int> Offset { get; set; }

        public LcProperty<bool> AllowOverlap { get; set; }

        public LcProperty<bool> AllowDupText { get; set; }

        public LcProperty<bool> LblPartialObj { get; set; }

        public LcProperty<bool> AutoPosition { get; set; }

        public LcProperty<bool> AllowCallouts { get; set; }

        public LcProperty<bool> SuppressIfNoFit { get; set; }

        public LcProperty<bool> UseAbbreviation { get; set; }

        public LcProperty<string> AbbreviationExpression { get; set; }

        public LcProperty<bool> IsSetMax { get; set; }

        public LcProperty<long> MaxLblCount { get; set; }

        public LcProperty<double> LabelMinZoom { get; set; }

        public LcProperty<double> LabelMaxZoom { get; set; }

        public LcProperty<string> ZoomUnit { get; set; }

        public LcProperty<short> CurvedLblOverhangPct { get; set; }

        public LcProperty<bool> CurvedBestPosition { get; set; }

        public LcProperty<bool> CurvedFallback { get; set; }

        public LcProperty<bool> PositionRetry { get; set; }

        public LcProperty<int> AutoSizes { get; set; }

        public LcProperty<int> AutoSizeStep { get; set; }
    }

    /// <summary>
    /// A theme layer's kind and its settings model.
    /// </summary>
    public class ThemeDefinition
    {
        public ThemeType Type { get; set; }

        public ThemeModelBase ThemeModel { get; set; }
    }

    /// <summary>
    /// One hotlink of a layer; Index counts from 0.
    /// </summary>
    public class HotlinkDefinition
    {
        public int Index { get; set; }

        public LcProperty<string> Alias { get; set; }

        public LcProperty<string> Expression { get; set; }

        public LcProperty<bool> Enabled { get; set; }

        public LcProperty<bool> Relative { get; set; }

        public LcProperty<HotlinkMode> Mode { get; set; }
    }
}
