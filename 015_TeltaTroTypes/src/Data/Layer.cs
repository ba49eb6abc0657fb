using System;
using System.Globalization;
using System.Runtime.InteropServices;
using TeltaTro.MelsaNex.Dialogs;
using TeltaTro.Types.Properties;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Class representing map Layer.
    /// </summary>
    internal partial class Layer : CrossAppDomainObject, ILayer
    {
        [NonSerialized] internal LayerDefinition _layerDefinition;
        private IStyleOverrides _styleOverrides;
        private ILabelOverrides _labelOverrides;
        protected int _windowId;
        private bool _disposed;

        /// <summary>
        /// Create a new instance of the Layer class.
        /// </summary>
        /// <param name="layerDefinition"></param>
        /// <param name="map"></param>
        internal Layer(LayerDefinition layerDefinition, IMap map)
        {
            _layerDefinition = layerDefinition;

            // Id, ParentLayerId and Type are copied once and do not follow later changes in the
            // definition.
            Id = _layerDefinition.Id;
            ParentLayerId = _layerDefinition.ParentLayer;
            Type = _layerDefinition.Type;

            Map = map;
            // The window id is copied once here, so all later commands address the window the map
            // had at construction time.
            _windowId = Map.WindowInfo.WindowId;

            // Group and ThemeCategory layers get neither DisplayProperties nor LabelProperties, so
            // both stay null for them.
            if ((Type != LayerType.Group) && (Type != LayerType.ThemeCategory))
            {
                // LabelOverride layers get no DisplayProperties but do get LabelProperties below.
                if (Type != LayerType.LabelOverride)
                {
                    if (Type == LayerType.Raster || Type == LayerType.WMS || Type == LayerType.TileServer)
                    {
                        DisplayProperties = new RasterLayerDisplayProperties(_layerDefinition, _windowId);
                    }
                    else if (Type == LayerType.Gridline)
                    {
                        DisplayProperties = new GridLineLayerDisplayProperties(_layerDefinition, _windowId);
                    }
                    else if (Type == LayerType.StyleOverride)
                    {
                        DisplayProperties = new OverrideLayerDisplayProperties(_layerDefinition, _windowId);
                    }
                    else
                    {
                        DisplayProperties = new DisplayLayerDisplayProperties(_layerDefinition, _windowId);
                    }
                }

                // Display and LabelOverride layers share the ordinary label wrapper; Gridline
                // layers get their own label type instead. Every other type keeps LabelProperties
                // null.
                if (Type == LayerType.Display || Type == LayerType.LabelOverride)
                {
                    LabelProperties = new LabelDisplayProperties(_layerDefinition, _windowId);
                }

                if (Type == LayerType.Gridline)
                {
                    LabelProperties = new GridLineLabelDisplayProperties(_layerDefinition, _windowId);
                }
            }
        }

        /// <summary>
        /// Id of the layer.
        /// </summary>
        public int Id { get; }

        /// <summary>
        /// Id of the parent layer. 0 for top level layer.
        /// </summary>
        public int ParentLayerId { get; }

        /// <summary>
        /// Title of the layer.
        /// </summary>
        public string Title
        {
            get
            {
                CheckIfDisposed();
                return _layerDefinition.Title?.Value;
            }

            set
            {
                CheckIfDisposed();
                if (Type == LayerType.Group)
                {
                    var currValue = _layerDefinition.Title?.Value;
                    // The rename is sent only when the group already has a title; a null value or
                    // a missing current title skips it without any error.
                    if (value != null && currValue != null)
                    {
                        // Embedded double quotes are doubled so the title stays one quoted script
                        // string, e.g. a"b is sent as "a""b".
                        RunMapBasicCommand(string.Format("Set Map Window {0} GroupLayer {1} Title \"{2}\"", _windowId,
                            Id, value.Replace("\"", "\"\"")));
                    }
                }
            }
        }

        /// <summary>
        /// Programmable interface for MiPro API <see cref="LayerDefinition"/>
        /// </summary>
        public LayerDefinition LayerDefinition => _layerDefinition;

        /// <summary>
        /// Path component of the Layer's with file or dataset table name.
        /// </summary>
        public virtual string TableName
        {
            get
            {
                CheckIfDisposed();
                return _layerDefinition.TableName?.Value;
            }
        }

        /// <summary>
        /// Physical name of the table.
        /// In case of live feed layers, TableName will be like LFUserId.LocalTable and ActualTableName will be LocalTable.
        /// </summary>
        public virtual string ActualTableName
        {
            get
            {
                CheckIfDisposed();
                return _layerDefinition.ActualTableName?.Value;
            }
        }

        /// <summary>
        /// Friendly name of the layer.
        /// </summary>
        /// <remarks>This will be null for Group Layer and Override layer</remarks>
        public string FriendlyName
        {
            get
            {
                CheckIfDisposed();
                return _layerDefinition.FriendlyName?.Value;
            }

            set
            {
                CheckIfDisposed();
                // Only layer types that carry a friendly name can be renamed; for the others the
                // setter silently does nothing.
                if ((Type != LayerType.Group) && (Type != LayerType.StyleOverride) &&
                    (Type != LayerType.LabelOverride) && (Type != LayerType.Unknown) &&
                    (Type != LayerType.ThemeCategory))
                {
                    var curentValue = _layerDefinition.FriendlyName?.Value;
                    if (value != null && curentValue != null)
                    {
                        // Quotes are doubled as in Title, so the value cannot close the quoted
                        // string early.
                        RunMapBasicCommand(string.Format("Set Map Window {0} Layer {1} FriendlyName \"{2}\"",
                            _windowId, Id, value.Replace("\"", "\"\"")));
                    }
                }
            }
        }

        /// <summary>
        /// Parent map
        /// </summary>
        public IMap Map { get; private set; }

        /// <summary>
        /// True if the layer is visible in the map.
        /// </summary>
        public bool Visible
        {
            get
            {
                CheckIfDisposed();
                return (_layerDefinition.Visible != null) && _layerDefinition.Visible.Value;
            }

            set
            {
                CheckIfDisposed();
                // A command is sent only when the value actually changes and the definition
                // reports a visibility; Unknown layers are never changed.
                if ((Type != LayerType.Unknown) && (_layerDefinition.Visible != null) &&
                    (value != _layerDefinition.Visible.Value))
                {
                    // Override layers are toggled through their parent layer, so this needs a
                    // positive ParentLayerId; with 0 the call falls through to the plain layer
                    // command further down.
                    if ((Type == LayerType.LabelOverride) && (ParentLayerId > 0))
                    {
                        RunMapBasicCommand(string.Format("Set Map Window {0} Layer {1} Label Override {2} Enable {3}",
                            _windowId, ParentLayerId, Id, value ? "On" : "Off"));
                    }
                    else if ((Type == LayerType.StyleOverride) && (ParentLayerId > 0))
                    {
                        RunMapBasicCommand(string.Format("Set Map Window {0} Layer {1} Style Override {2} Enable {3}",
                            _windowId, ParentLayerId, Id, value ? "On" : "Off"));
                    }
                    else if (Type == LayerType.Group)
                    {
                        RunMapBasicCommand(string.Format("Set Map Window {0} GroupLayer {1} Display {2}", _windowId,
                            Id, value ? "On" : "Off"));
                    }
                    else if (Type == LayerType.ThemeCategory)
                    {
                        // Theme categories have no script command; only the definition value is
                        // changed.
                        _layerDefinition.Visible.Value = value;
                    }
                    else
                    {
                        // Regular layers are shown with "Graphic" rather than "On", unlike the
                        // other branches.
                        RunMapBasicCommand(string.Format("Set Map Window {0} Layer {1} Display {2}", _windowId, Id,
                            value ? "Graphic" : "Off"));
                    }
                }
            }
        }

        /// <summary>
        /// True if a layer is selectable.
        /// </summary>
        public bool Selectable
        {
            get
            {
                CheckIfDisposed();
                return (_layerDefinition.Selectable != null) && _layerDefinition.Selectable.Value;
            }

            set
            {
                CheckIfDisposed();
                // Only these types accept a Selectable change; for all others the setter is a
                // no-op.
                if ((Type == LayerType.Display) || (Type == LayerType.Grid) || (Type == LayerType.Unknown) ||
                    (Type == LayerType.WMS))
                {
                    if ((_layerDefinition.Selectable != null) && (value != _layerDefinition.Selectable.Value))
                    {
                        RunMapBasicCommand(string.Format("Set Map Window {0} Layer {1} Selectable {2}", _windowId, Id,
                            value ? "On" : "Off"));
                    }
                }
            }
        }

        /// <summary>
        /// True if a layer is Editable.
        /// </summary>
        /// <remarks>Only default Display and Unknown layers can be editable</remarks>
        public bool Editable
        {
            get
            {
                CheckIfDisposed();
                return (_layerDefinition.Editable != null) && _layerDefinition.Editable.Value;
            }
            set
            {
                CheckIfDisposed();
                if ((Type == LayerType.Display) || (Type == LayerType.Unknown))
                {
                    // The definition must also allow editing; otherwise the request is ignored
                    // rather than reported as an error.
                    if ((_layerDefinition.Editable != null) && _layerDefinition.AllowEditing &&
                        (value != _layerDefinition.Editable.Value))
                    {
                        RunMapBasicCommand(string.Format("Set Map Window {0} Layer {1} Editable {2}", _windowId, Id,
                            value ? "On" : "Off"));
                    }
                }
            }
        }

        /// <summary>
        /// True if a layer labels rendered.
        /// </summary>
        public bool Autolabel
        {
            get
            {
                CheckIfDisposed();
                return (_layerDefinition.Autolabel != null) && _layerDefinition.Autolabel.Value;
            }

            set
            {
                CheckIfDisposed();
                // For any type other than Display, Gridline or LabelOverride, a changed value is
                // ignored.
                if ((_layerDefinition.Autolabel != null) && (value != _layerDefinition.Autolabel.Value))
                {
                    if ((Type == LayerType.Display) || (Type == LayerType.Gridline))
                    {
                        RunMapBasicCommand(string.Format("Set Map Window {0} Layer {1} Label Auto {2}", _windowId, Id,
                            value ? "On" : "Off"));
                    }
                    else if (Type == LayerType.LabelOverride)
                    {
                        // Label override autolabel is addressed through the parent layer, like
                        // Visible.
                        RunMapBasicCommand(string.Format("Set Map Window {0} Layer {1} Label Override {2} Auto {3}",
                            _windowId, ParentLayerId, Id, value ? "On" : "Off"));
                    }
                }
            }
        }

        /// <summary>
        /// Returns the hashcode
        /// </summary>
        public override int GetHashCode()
        {
            // The hash is always 0, so every Layer falls in the same hash bucket; the call on the
            // definition has no effect on the result.
            _layerDefinition?.GetHashCode();
            return 0;
        }

        /// <summary>
        /// Layer type
        /// </summary>
        public LayerType Type { get; }

        /// <summary>
        /// The id of the group layer for this layer
        /// </summary>
        public int GroupId => _layerDefinition.ParentGroup;

        /// <summary>
        /// Properties for the layer.
        /// </summary>
        /// <remarks>None for <see cref="LayerType.Group"/> and <see cref="LayerType.LabelOverride"/></remarks>
        public ILayerDisplayProperties DisplayProperties { get; }

        /// <summary>
        /// Label Display Properties.
        /// </summary>
        public ILabelDisplayProperties LabelProperties { get; }

        /// <summary>
        /// Returns a wrapper object for style overrides. Returns <see langword="null"/> for <see cref="LayerType.Group"/> and <see cref="LayerType.Unknown"/>.
        /// </summary>
        /// <remarks>Just gets a snapshot of the underlying MiPro.Dialogs <see cref="StyleOverrides"/> object. I.e cached copy </remarks>
        public IStyleOverrides StyleOverrides
        {
            get
            {
                CheckIfDisposed();
                if ((Type == LayerType.Display) || (Type == LayerType.Gridline))
                {
                    // Runs before the null check below so that a stale wrapper is discarded and
                    // rebuilt in the same call instead of being returned.
                    DisposeOverridesIfNeeded();
                    if ((_styleOverrides == null) && (_layerDefinition.StyleOverrides != null))
                    {
                        _styleOverrides = new StyleOverrides(_layerDefinition, _layerDefinition.StyleOverrides, Map);
                    }

                    return _styleOverrides;
                }

                return null;
            }
        }

        /// <summary>
        /// Returns a wrapper object for Label Overrides. Returns <see langword="null"/> for <see cref="LayerType.Group"/> and <see cref="LayerType.Unknown"/>.
        /// </summary>
        /// <remarks>Just gets a snapshot of the underlying MiPro.Dialogs <see cref="LabelOverrides"/> object. I.e cached copy</remarks>
        public ILabelOverrides LabelOverrides
        {
            get
            {
                CheckIfDisposed();
                if ((Type == LayerType.Display) || (Type == LayerType.Gridline))
                {
                    // Same staleness check as in StyleOverrides; it checks and drops both caches,
                    // not only the label one.
                    DisposeOverridesIfNeeded();
                    if ((_labelOverrides == null) && (_layerDefinition.LabelOverrides != null))
                    {
                        _labelOverrides = new LabelOverrides(_layerDefinition, _layerDefinition.LabelOverrides, Map);
                    }

                    return _labelOverrides;
                }

                return null;
            }
        }

        /// <summary>
        /// Physical path of the table.
        /// </summary>
        public virtual string TablePath => GetLayerInfoString("LAYER_INFO_PATH");

        /// <summary>
        /// returns path of label expression table.
        /// </summary>
        public string LabelExpressionTableName => GetLayerInfoString("LAYER_INFO_LABEL_EXPR_TABLE");

        /// <summary>
        /// True if the layer is selected.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                CheckIfDisposed();
                return _layerDefinition.IsSelected;
            }
        }

        /// <summary>
        /// Layer visibility expression state
        /// </summary>
        public LayerVisibilityExpressionState LayerVisibilityExpressionState
        {
            // Reads the current state from the host, which may differ from the value the setter
            // last wrote into the definition.
            get => (LayerVisibilityExpressionState) GetLayerInfoInt("LAYER_INFO_VIS_EXPR_STATE");

            set
            {
                // Unknown layers ignore the change. The check comes before CheckIfDisposed, so
                // setting this on a disposed Unknown layer does not throw.
                if (Type != LayerType.Unknown)
                {
                    CheckIfDisposed();
                    if ((_layerDefinition.DisplayProps != null) &&
                        (_layerDefinition.DisplayProps.VisibilityExpressionState != null) &&
                        ((int)value != _layerDefinition.DisplayProps.VisibilityExpressionState.Value))
                    {
                        _layerDefinition.DisplayProps.VisibilityExpressionState.Value = (int) value;
                    }
                }
            }
        }

        /// <summary>
        /// Layer visibility expression
        /// </summary>
        public string LayerVisibilityExpression
        {
            get => GetLayerInfoString("LAYER_INFO_VIS_EXPR");

            set
            {
                if (Type != LayerType.Unknown)
                {
                    CheckIfDisposed();
                    if ((_layerDefinition.DisplayProps != null) &&
                        (_layerDefinition.DisplayProps.VisibilityExpression != null) &&
                        (value != _layerDefinition.DisplayProps.VisibilityExpression.Value))
                    {
                        // Captured before the assignment: when a first expression is set on a
                        // layer that had none, the state is switched On so that it takes effect.
                        bool blank = string.IsNullOrWhiteSpace(_layerDefinition.DisplayProps.VisibilityExpression.Value);

                        _layerDefinition.DisplayProps.VisibilityExpression.Value = value;
                        if (blank)
                        {
                            // Goes through the state setter above, so it only writes when the
                            // state is not already On.
                            LayerVisibilityExpressionState = LayerVisibilityExpressionState.On;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Layer Time Config Type
        /// </summary>
        /// <remarks>Valid when the layer is time aware</remarks>
        public LayerTimeConfigType TimeConfigType => (LayerTimeConfigType) GetLayerInfoInt("LAYER_INFO_TIME_CONFIG_TYPE");

        /// <summary>
        /// Layer time begin type.
        /// </summary>
        /// <remarks>Valid if layer is time aware and <see cref="TimeConfigType"/> is <see cref="LayerTimeConfigType.RowFilter"/></remarks>
        public LayerTimeType TimeBeginType => (LayerTimeType) GetLayerInfoInt("LAYER_INFO_TIME_BEGIN_TYPE");

        /// <summary>
        /// Layer time begin expression
        /// </summary>
        /// <remarks>Valid if layer is time aware and <see cref="TimeConfigType"/> is <see cref="LayerTimeConfigType.RowFilter"/></remarks>
        public string TimeBeginExpr => GetLayerInfoString("LAYER_INFO_TIME_BEGIN_EXPR");

        /// <summary>
        /// Layer second time begin expression
        /// </summary>
        /// <remarks>Valid if layer is time aware and <see cref="TimeConfigType"/> is <see cref="LayerTimeConfigType.RowFilter"/></remarks>
        public string TimeBeginExpr2 => GetLayerInfoString("LAYER_INFO_TIME_BEGIN_EXPR2");

        /// <summary>
        /// Layer time end type.
        /// </summary>
        /// <remarks>Valid if layer is time aware and <see cref="TimeConfigType"/> is <see cref="LayerTimeConfigType.RowFilter"/></remarks>
        public LayerTimeType TimeEndType => (LayerTimeType) GetLayerInfoInt("LAYER_INFO_TIME_END_TYPE");

        /// <summary>
        /// Layer time end expression
        /// </summary>
        /// <remarks>Valid if layer is time aware and <see cref="TimeConfigType"/> is <see cref="LayerTimeConfigType.RowFilter"/></remarks>
        public string TimeEndExpr => GetLayerInfoString("LAYER_INFO_TIME_END_EXPR");

        /// <summary>
        /// Layer second time end expression
        /// </summary>
        /// <remarks>Valid if layer is time aware and <see cref="TimeConfigType"/> is <see cref="LayerTimeConfigType.RowFilter"/></remarks>
        public string TimeEndExpr2 => GetLayerInfoString("LAYER_INFO_TIME_END_EXPR2");

        /// <summary>
        /// True if layer time end is duration.
        /// </summary>
        /// <remarks>Valid if layer is time aware and <see cref="TimeConfigType"/> is <see cref="LayerTimeConfigType.RowFilter"/></remarks>
        public bool TimeEndIsDuration => GetLayerInfoString("LAYER_INFO_TIME_END_DURATION") == "T";

        /// <summary>
        /// True if layer time ignores nulls.
        /// </summary>
        /// <remarks>Valid if layer is time aware and <see cref="TimeConfigType"/> is <see cref="LayerTimeConfigType.RowFilter"/></remarks>
        public bool TimeIgnoreNulls => GetLayerInfoString("LAYER_INFO_TIME_IGNORE_NULLS") == "T";

        /// <summary>
        /// Gets the layer time duration unit.
        /// </summary>
        /// <remarks>Valid if layer is time aware and <see cref="TimeConfigType"/> is <see cref="LayerTimeConfigType.RowFilter"/></remarks>
        public DateTimeUnit TimeDurationUnit =>
            EnumExtensions.GetEnumFromDescription<DateTimeUnit>(GetLayerInfoString("LAYER_INFO_TIME_DURATION_UNIT"));

        /// <summary>
        /// Sets the time expressions for the layer.
        /// </summary>
        /// <param name="beginExpr"></param>
        /// <param name="beginExpr2"></param>
        /// <param name="endExpr"></param>
        /// <param name="endExpr2"></param>
        /// <param name="isDuration"></param>
        /// <param name="durationUnit"></param>
        /// <param name="configType"></param>
        public void SetTimeExpressions(string beginExpr = null, string beginExpr2 = null, string endExpr = null,
            string endExpr2 = null, bool isDuration = false, DateTimeUnit durationUnit = DateTimeUnit.None,
            LayerTimeConfigType configType = LayerTimeConfigType.RowFilter)
        {
            CheckIfDisposed();
            // The config type's description text goes into the command after the word "Type".
            var configTypeDescription = "Type " + configType.GetDescription();
            var command = "";
            if (configType == LayerTimeConfigType.Wms)
            {
                // Asks the host whether this WMS layer supports time; if not, the call throws and
                // no command is sent.
                if (IsWmsTimeSupported)
                {
                    command = string.Format("Set Map Window {0} Layer {1} Time {2}", _windowId, Id, configTypeDescription);
                }
                else
                {
                    throw new MapBasicException(string.Format(Resources.TimeSeries_WMSLayernotSupport, TableName), 0);
                }
            }
            else
            {
                // beginExpr is inserted as given, without quoting; a null begin leaves nothing
                // after "begin".
                command = string.Format("Set Map Window {0} Layer {1} Time {2} begin {3}", _windowId, Id,
                    configTypeDescription, beginExpr);

                if (beginExpr2 != null)
                {
                    // The second expression is added in parentheses directly after the first, e.g.
                    // begin A(B).
                    command = command + "(" + beginExpr2 + ")";
                }

                if (endExpr != null)
                {
                    command = command + " end " + endExpr;
                }

                // A duration and a second end expression cannot be combined; this is checked
                // before any command is run, so nothing is sent in that case.
                if (isDuration && (endExpr2 != null))
                {
                    throw new MapBasicException(Resources.Err_Invalid_Duration, 0);
                }

                if (isDuration || (endExpr2 != null))
                {
                    if (isDuration)
                    {
                        // The duration unit is sent as its description in quotes, e.g. Duration
                        // "<unit description>".
                        command = command + " Duration \"" + durationUnit.GetDescription() + "\"";
                    }
                    else
                    {
                        command = command + "(" + endExpr2 + ")";
                    }
                }
            }

            try
            {
                RunMapBasicCommand(command);
            }
            catch (ExternalException e)
            {
                // RunMapBasicCommand already turns ExternalException into MapBasicException, so
                // this handler only catches ExternalException subtypes that the inner call does
                // not convert.
                throw new MapBasicException(e.Message, e.ErrorCode);
            }
        }

        /// <summary>
        /// Layer time extent begin.
        /// </summary>
        public DateTime TimeExtentBegin
        {
            get
            {
                // The host reports times as 17 digits without separators, e.g. 20240131235959123
                // for 2024-01-31 23:59:59.123. An empty or unreadable value gives MinValue here
                // and MaxValue for the end properties, so a missing extent covers the whole range.
                if (!DateTime.TryParseExact(GetLayerInfoString("LAYER_INFO_TIME_EXTENT_BEGIN"), "yyyyMMddHHmmssfff",
                    CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime outTime))
                {
                    return DateTime.MinValue;
                }

                return outTime;
            }
        }

        /// <summary>
        /// Layer time extent end.
        /// </summary>
        public DateTime TimeExtentEnd
        {
            get
            {
                if (!DateTime.TryParseExact(GetLayerInfoString("LAYER_INFO_TIME_EXTENT_END"), "yyyyMMddHHmmssfff",
                    CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime outTime))
                {
                    return DateTime.MaxValue;
                }

                return outTime;
            }
        }

        /// <summary>
        /// In case of Wms layer, WMS Server Time Dimension Extent Start.
        /// </summary>
        public DateTime WmsDimensionTimeExtentBegin
        {
            get
            {
                if (!DateTime.TryParseExact(GetLayerInfoString("LAYER_INFO_WMS_DIM_TIME_Ext_Start"), "yyyyMMddHHmmssfff",
                    CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime outTime))
                {
                    return DateTime.MinValue;
                }

                return outTime;
            }
        }

        /// <summary>
        /// In case of Wms layer, WMS Server Time Dimension Extent End.
        /// </summary>
        public DateTime WmsDimensionTimeExtentEnd
        {
            get
            {
                if (!DateTime.TryParseExact(GetLayerInfoString("LAYER_INFO_WMS_DIM_TIME_Ext_End"), "yyyyMMddHHmmssfff",
                    CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime outTime))
                {
                    return DateTime.MaxValue;
                }

                return outTime;
            }
        }

        /// <summary>
        /// In case of Wms layer, WMS Server Time Dimension Start
        /// </summary>
        public DateTime WmsDimensionTimeBegin
        {
            get
            {
                if (!DateTime.TryParseExact(GetLayerInfoString("LAYER_INFO_WMS_DIM_TIME_START"), "yyyyMMddHHmmssfff",
                    CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime outTime))
                {
                    return DateTime.MinValue;
                }

                return outTime;
            }
        }

        /// <summary>
        /// In case of Wms layer, WMS Server Time Dimension End
        /// </summary>
        public DateTime WmsDimensionTimeEnd
        {
            get
            {
                if (!DateTime.TryParseExact(GetLayerInfoString("LAYER_INFO_WMS_DIM_TIME_END"), "yyyyMMddHHmmssfff",
                    CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime outTime))
                {
                    return DateTime.MaxValue;
                }

                return outTime;
            }
        }

        /// <summary>
        /// Sets the Time extent for the layer.
        /// </summary>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        public void SetTimeExtent(DateTime begin, DateTime end)
        {
            CheckIfDisposed();
            // The format is the same one the getters parse. The invariant culture is used here,
            // as in the getters.
            var dtBeginText = begin.ToString("yyyyMMddHHmmssfff", CultureInfo.InvariantCulture);
            var dtEndText = end.ToString("yyyyMMddHHmmssfff", CultureInfo.InvariantCulture);
            try
            {
                RunMapBasicCommand(string.Format("Set Map Window {0} Layer {1} Time Extents begin \"{2}\" end \"{3}\"",
                    _windowId, Id, dtBeginText, dtEndText));
            }
            catch (ExternalException e)
            {
                throw new MapBasicException(e.Message, e.ErrorCode);
            }
        }

        /// <summary>
        /// Layer Time Interval Count.
        /// </summary>
        public int TimeIntervalCount => GetLayerInfoInt("LAYER_INFO_TIME_INTERVAL");

        /// <summary>
        /// Layer time interval unit.
        /// </summary>
        public DateTimeUnit TimeIntervalUnit =>
            EnumExtensions.GetEnumFromDescription<DateTimeUnit>(GetLayerInfoString("LAYER_INFO_TIME_INTERVAL_UNIT"));

        /// <summary>
        /// In case of WMS Layer, gets the time interval count from the WMS server.
        /// </summary>
        public int WMSDimensionServerTimeIntervalCount => GetLayerInfoInt("LAYER_INFO_WMS_DIM_TIME_INTERVAL");

        /// <summary>
        /// In case of WMS Layer, gets the time interval unit from the WMS server.
        /// </summary>
        public DateTimeUnit WMSDimensionServerTimeIntervalUnit => EnumExtensions.GetEnumFromDescription<DateTimeUnit>(GetLayerInfoString("LAYER_INFO_WMS_DIM_TIME_Unit"));

        /// <summary>
        /// To check if the WMS layer supports time.
        /// </summary>
        public bool IsWmsTimeSupported => GetLayerInfoString("LAYER_INFO_WMS_DIM_TIME_SUPRT") == "T";

        /// <summary>
        /// To check if the layer is hidden due to its visibility expression.
        /// </summary>
        public bool IsLayerHiddenDueToVisibilityExpression =>
            GetLayerInfoString("LAYER_INFO_VIS_EXPR_ISHIDDEN") == "T";

        /// <summary>
        /// Sets the time interval for the layer.
        /// </summary>
        /// <param name="count"></param>
        /// <param name="unit"></param>
        public void SetTimeInterval(int count, DateTimeUnit unit)
        {
            CheckIfDisposed();
            try
            {
                // The unit is sent quoted, followed by a trailing space.
                RunMapBasicCommand(string.Format("Set Map Window {0} Layer {1} Time Interval {2} \"{3}\" ", _windowId,
                    Id, count, unit.GetDescription()));
            }
            catch (ExternalException e)
            {
                throw new MapBasicException(e.Message, e.ErrorCode);
            }
        }

        /// <summary>
        /// Zoom layer entire. If tileServerLevel is true, tile server layers are zoomed by their tile server levels.
        /// </summary>
        public void ZoomEntire(bool tileServerLevel = false)
        {
            // Group and ThemeCategory layers cannot be zoomed to; the call does nothing for them.
            if ((Type != LayerType.Group) && (Type != LayerType.ThemeCategory))
            {
                // Tile server zoom runs only when asked for and only for TileServer layers; all
                // other layers fall through to Zoom Entire.
                if (tileServerLevel && Type == LayerType.TileServer)
                {
                    RunMapBasicCommand($"Set Map Window {_windowId} Zoom Tileserver Layer {Id}");
                    return;
                }
                RunMapBasicCommand(string.Format("Set Map Window {0} Zoom Entire Layer {1}", _windowId, Id));
            }
        }

        /// <summary>
        /// Gets the Layer info value as string using the keyword.
        /// </summary>
        /// <param name="attr"></param>
        /// <returns></returns>
        protected string GetLayerInfoString(string attr)
        {
            CheckIfDisposed();
            try
            {
                // Any failure, including a disposed application, comes back as an empty string. So
                // boolean "T" checks read false and the date getters fall back to their defaults.
                return TeltaTroProApplication.ApplicationInstance.EvalMapBasicCommand(
                    string.Format("LayerInfo({0}, {1}, {2})", _windowId, Id, attr), false);
            }
            catch
            {
                // The catch covers everything except CheckIfDisposed above, so disposal still
                // throws.
                return "";
            }
        }

        /// <summary>
        /// Gets the Layer info value as integer using the keyword.
        /// </summary>
        /// <param name="attr"></param>
        /// <returns></returns>
        protected int GetLayerInfoInt(string attr)
        {
            CheckIfDisposed();
            try
            {
                // A non-numeric or failed result becomes 0, which the enum casts then map to the
                // enum's 0 value.
                return int.Parse(TeltaTroProApplication.ApplicationInstance.EvalMapBasicCommand(
                        string.Format("LayerInfo({0}, {1}, {2})", _windowId, Id, attr), false),
                    CultureInfo.InvariantCulture);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Run a MapBasic command in the context of this layer.
        /// </summary>
        /// <param name="command"></param>
        protected void RunMapBasicCommand(string command)
        {
            CheckIfDisposed();
            try
            {
                // ExternalException from the host is rethrown as MapBasicException with the same
                // message and error code; other exceptions pass through unchanged.
                TeltaTroProApplication.ApplicationInstance.RunMapBasicCommand(command, false, false);
            }
            catch (ExternalException e)
            {
                throw new MapBasicException(e.Message, e.ErrorCode);
            }
        }

        /// <summary>
        /// Drops a cached override wrapper when its Count no longer matches the definition's, so
        /// the next getter call rebuilds it from the current definition. Any exception while
        /// comparing or disposing is swallowed, so a failure here leaves the cache as it was.
        /// </summary>
        internal void DisposeOverridesIfNeeded()
        {
            try
            {
                if ((_styleOverrides != null) && (_layerDefinition.StyleOverrides != null) &&
                    (_styleOverrides.Count != _layerDefinition.StyleOverrides.Count))
                {
                    (_styleOverrides as IDisposable)?.Dispose();
                    _styleOverrides = null;
                }
            }
            catch
            {
            }

            try
            {
                if ((_labelOverrides != null) && (_layerDefinition.LabelOverrides != null) &&
                    (_labelOverrides.Count != _layerDefinition.LabelOverrides.Count))
                {
                    (_labelOverrides as IDisposable)?.Dispose();
                    _labelOverrides = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // A repeated Dispose returns here without touching the wrappers again.
            if (_disposed)
            {
                return;
            }

            try
            {
                if (disposing)
                {
                    if (DisplayProperties is IDisposable)
                    {
                        ((IDisposable) DisplayProperties).Dispose();
                    }

                    if (LabelProperties is IDisposable)
                    {
                        ((IDisposable) LabelProperties).Dispose();
                    }

                    if (_styleOverrides is IDisposable)
                    {
                        ((IDisposable) _styleOverrides).Dispose();
                    }
                    
                    if (_labelOverrides is IDisposable)
                    {
                        ((IDisposable) _labelOverrides).Dispose();
                    }

                    // References are cleared so the definition and map can be collected. After
                    // this, members that use _layerDefinition without checking for disposal would
                    // throw NullReferenceException.
                    _styleOverrides = null;
                    _labelOverrides = null;
                    _layerDefinition = null;
                    Map = null;
                }
            }
            finally
            {
                // Set in finally, so the layer counts as disposed even if disposing a wrapper
                // threw. The base class is then always called once.
                _disposed = true;
                base.Dispose(disposing);
            }
        }
    }
}
