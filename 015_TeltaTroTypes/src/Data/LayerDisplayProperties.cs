/*
 * Wraps one map layer in one map window and exposes its translucency, zoom range, display mode and
 * style override as properties. Getters read a cached display-properties snapshot taken from the
 * layer definition at construction, or query the host with LayerInfo, StyleOverrideInfo and
 * MapperInfo expressions. Setters build MapBasic "Set Map Window" commands and run them through
 * the shared application instance. Style-override layers are addressed through their parent layer
 * plus their own id, while other layers use their id alone. Every query and command helper calls
 * CheckIfDisposed before it reaches the host.
 */
using TeltaTro.MelsaNex.Dialogs;
using System;
using System.Globalization;
using System.Runtime.InteropServices;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Subclasses can override Translucency and GetStyleOverride; the other members are fixed here.
    /// </summary>
    abstract class LayerDisplayProperties : CrossAppDomainObject, ILayerDisplayProperties
    {
        /// <summary>
        /// Display properties are read from this snapshot, and Translucency and LayerDisplayMode
        /// write back into it. Because the field is NonSerialized, binary serialization skips it,
        /// while _windowId is kept.
        /// </summary>
        [NonSerialized] protected LcDisplayPropsInfo _lcDisplayPropsInfo;
        [NonSerialized] protected LayerDefinition _layerDefinition;
        protected int _windowId;
        bool _disposed = false;

        /// <summary>
        /// Takes DisplayProps once, so later changes to the definition's DisplayProps reference are
        /// not seen unless a setter updates the cached object.
        /// </summary>
        internal LayerDisplayProperties(LayerDefinition layerDefinition, int windowId)
        {
            _layerDefinition = layerDefinition;
            _lcDisplayPropsInfo = layerDefinition.DisplayProps;
            _windowId = windowId;
        }

        public virtual short Translucency
        {
            get
            {
                // The stored factor runs from 0 to 255 with 255 meaning opaque, and it is turned
                // into a 0 to 100 translucency percentage. For example, a factor of 128 gives (1 -
                // 128/255) * 100 = 49.8, which rounds to 50. A missing factor reads as fully
                // opaque (0).
                if (_lcDisplayPropsInfo.TranslucencyFactor != null)
                {
                    short value = _lcDisplayPropsInfo.TranslucencyFactor.Value;
                    return (short)Math.Round((1 - (value / 255.0)) * 100);
                }
                else
                    return 0;
            }
            set
            {
                // Writes to WMS tiled, cloud imagery and XYZ tiled layers are ignored: no command
                // is sent and the cache is left unchanged.
                if (_layerDefinition.Type != LayerType.WmsTiled &&
                    _layerDefinition.Type != LayerType.CloudImagery &&
                    _layerDefinition.Type != LayerType.XYZTiled)
                {
                    // A style override is set on its parent layer with a "Style Override <id>"
                    // clause, followed by a "Set Window ... Enhanced On" clause in the same
                    // command string.
                    if (_layerDefinition.Type == LayerType.StyleOverride)
                    {
                        // The command is only sent when the value differs from the cached display
                        // props, which are brought up to date below.
                        if (Translucency != value)
                            RunMapBasicCommand(string.Format("Set Map Window {0} ", _windowId) +
                                               string.Format(" Layer {0} ", _layerDefinition.ParentLayer) +
                                               string.Format("Style Override {0} translucency {1} ",
                                                   _layerDefinition.Id, value) +
                                               string.Format("Set Window {0} Enhanced On", _windowId));
                    }
                    else
                    {
                        // The comparison reads the cached value before the cache is updated below,
                        // so an unchanged value sends no command.
                        if (Translucency != value)
                            RunMapBasicCommand(string.Format("Set Map Window {0}  Layer {1} translucency {2} " +
                                                             "Set Window {3} Enhanced On", _windowId,
                                _layerDefinition.Id, value, _windowId));
                    }
                    // The cache is updated even when no command was sent. It stores the inverse
                    // mapping, so 50 becomes round(0.5 * 255) = round(127.5), and Math.Round
                    // rounds that half to even, giving 128, which reads back as 50.
                    if (_lcDisplayPropsInfo.TranslucencyFactor == null)
                        _lcDisplayPropsInfo.TranslucencyFactor = new LcProperty<short>();
                    _lcDisplayPropsInfo.TranslucencyFactor.Value = (short)Math.Round((1 - (value / 100.0)) * 255);
                }
            }
        }

        public LayerZoomRange ZoomRange
        {
            get
            {
                // Layers of type None have no zoom range.
                if (_layerDefinition.Type == LayerType.None)
                {
                    return null;
                }
                // Without a stored zoom unit, the window's distance units from MapperInfo are
                // used. When display zoom limits are not stored, they default to 0 and 100000.
                string distUnits = _lcDisplayPropsInfo.ZoomUnit != null ? _lcDisplayPropsInfo.ZoomUnit.Value : GetMapperInfoString("MAPPER_INFO_DISTUNITS");
                return new LayerZoomRange(_lcDisplayPropsInfo.DisplayMinZoom != null ? _lcDisplayPropsInfo.DisplayMinZoom.Value : 0.0,
                    _lcDisplayPropsInfo.DisplayMaxZoom != null ? _lcDisplayPropsInfo.DisplayMaxZoom.Value : 100000.0,
                    distUnits.GetEnumFromDescription<DistanceUnit>());
            }
            set
            {
                // A null range is ignored. This setter sends a command but does not update the
                // cached zoom values that the getter reads.
                if (value == null) return;
                LayerZoomRange zoomRange = value;
                var zoomUtil = zoomRange.Unit.GetDescription();
                // DistanceUnit.none has no usable description, so the window's current distance
                // units are used instead.
                if (zoomRange.Unit == DistanceUnit.none)
                {
                    zoomUtil = GetMapperInfoString("MAPPER_INFO_DISTUNITS");
                }
                if (_layerDefinition.Type == LayerType.StyleOverride)
                {
                    // Only the final segment uses the invariant culture, and that segment holds
                    // the numbers. This keeps the zoom values written with a dot decimal separator
                    // whatever the current culture is.
                    RunMapBasicCommand(string.Format("Set Map Window {0} ", _windowId) +
                                      string.Format(" Layer {0} ", _layerDefinition.ParentLayer) +
                                       string.Format("Style Override {0} ", _layerDefinition.Id) +
                                       string.Format(CultureInfo.InvariantCulture, "Zoom ({0}, {1}) Units \"{2}\"", zoomRange.MinZoom, zoomRange.MaxZoom, zoomUtil));
                }
                else
                {
                    // Unlike the style-override branch, the plain layer command ends with "On",
                    // which switches zoom-range display on for the layer.
                    RunMapBasicCommand(string.Format(CultureInfo.InvariantCulture, "Set Map Window {0}  Layer {1} Zoom ({2}, {3}) Units \"{4}\" On", _windowId,
                    _layerDefinition.Id, zoomRange.MinZoom, zoomRange.MaxZoom, zoomUtil));
                }

            }
        }

        public DisplayMode LayerDisplayMode
        {
            get
            {
                // A missing Display_Mode reads as DisplayGraphic.
                if (_lcDisplayPropsInfo.Display_Mode != null)
                    return (DisplayMode)_lcDisplayPropsInfo.Display_Mode.Value;
                else
                    return DisplayMode.DisplayGraphic;
            }
            set
            {
                // No command is sent here. The setter only changes the cached value, and it skips
                // tiled, imagery, style-override and None layers, as well as values equal to the
                // current mode.
                if (_layerDefinition.Type != LayerType.WmsTiled && _layerDefinition.Type != LayerType.StyleOverride &&
                    _layerDefinition.Type != LayerType.CloudImagery && _layerDefinition.Type != LayerType.XYZTiled &&
                    _layerDefinition.Type != LayerType.None && LayerDisplayMode != value)
                {
                    // Only a stored Display_Mode can be written to.
                    if (_lcDisplayPropsInfo.Display_Mode != null)
                        _lcDisplayPropsInfo.Display_Mode.Value = (int)value;
                }
            }
        }

        public StyleOverride StyleOverride
        {
            get
            {
                return GetStyleOverride();
            }
            set
            {
                SetStyleOverride(value);
            }
        }

        protected virtual StyleOverride GetStyleOverride()
        {
            // The info helpers already turn host failures into empty strings. The catch here
            // covers anything else thrown while building the StyleOverride, which then returns
            // null.
            try
            {
                if (_layerDefinition.Type == LayerType.None)
                {
                    return null;
                }
                else if (_layerDefinition.Type == LayerType.StyleOverride)
                {
                    // A style-override layer reads its styles through StyleOverrideInfo on its
                    // parent layer. Every other layer type reads the LAYER_INFO_OVR_* attributes
                    // of the layer itself. Each style is wrapped as a one-element array.
                    return new StyleOverride(LayerType.StyleOverride,
                        new string[] { GetStyleOverrideInfoString("STYLE_OVR_INFO_PEN") },
                        new string[] { GetStyleOverrideInfoString("STYLE_OVR_INFO_BRUSH") },
                        new string[] { GetStyleOverrideInfoString("STYLE_OVR_INFO_LINE") },
                        new string[] { GetStyleOverrideInfoString("STYLE_OVR_INFO_SYMBOL") },
                        GetStyleOverrideInfoString("STYLE_OVR_INFO_FONT"));
                }
                else
                {
                    return new StyleOverride(_layerDefinition.Type,
                        new string[] { GetLayerInfoString("LAYER_INFO_OVR_PEN") },
                        new string[] { GetLayerInfoString("LAYER_INFO_OVR_BRUSH") },
                        new string[] { GetLayerInfoString("LAYER_INFO_OVR_LINE") },
                        new string[] { GetLayerInfoString("LAYER_INFO_OVR_SYMBOL") },
                        GetLayerInfoString("LAYER_INFO_OVR_FONT"));
                }
            }
            catch
            {
                return null;
            }
        }

        private void SetStyleOverride(StyleOverride styleOverride)
        {
            if (styleOverride == null)
            {
                return;
            }

            var layerKind = _layerDefinition.Type;
            // The override is applied only when its LayerType matches this layer's type, compared
            // as integers. A mismatch, a null override, or a layer kind not listed below is
            // silently ignored.
            if ((int)layerKind != (int)styleOverride.LayerType)
            {
                return;
            }

            if (layerKind == LayerType.FeatureTable ||
                    layerKind == LayerType.WorkspaceTableFromMapCatalog)
            {
                // Table, map-catalog, trace, drawing and range-bearing layers all get the same
                // "Display Global" command, built from styleOverride.ToString().
                RunMapBasicCommand(string.Format("Set Map Window {0} ", _windowId) +
                                   string.Format("Layer {0} ", _layerDefinition.Id) +
                                   "Display Global " + styleOverride.ToString());
            }
            else if (layerKind == LayerType.StyleOverride)
            {
                RunMapBasicCommand(string.Format("Set Map Window {0} ", _windowId) +
                                   string.Format("Layer {0} ", _layerDefinition.ParentLayer) +
                                   string.Format(" Style Override {0} {1}", _layerDefinition.Id, styleOverride.ToString()));
            }
            else if (layerKind == LayerType.Trace ||
                     layerKind == LayerType.Drawing ||
                     layerKind == LayerType.RangeBearing)
            {
                RunMapBasicCommand(string.Format("Set Map Window {0} ", _windowId) +
                                   string.Format("Layer {0} ", _layerDefinition.Id) +
                                   "Display Global " + styleOverride.ToString());
            }
        }

        protected string GetStyleOverrideInfoString(string attr)
        {
            CheckIfDisposed();
            try
            {
                // A failed evaluation yields an empty string, so callers cannot tell a failure
                // from an attribute whose value is empty.
                return TeltaTroProApplication.ApplicationInstance.EvalMapBasicCommand(
                    string.Format("StyleOverrideInfo({0}, ", _windowId) +
                                   string.Format("{0}, {1}, {2})", _layerDefinition.ParentLayer, _layerDefinition.Id, attr), false);
            }
            catch
            {
                return "";
            }
        }

        protected int GetStyleOverrideInfoInt(string attr)
        {
            CheckIfDisposed();
            try
            {
                // Both a host failure and a value that cannot be parsed return 0.
                return int.Parse(TeltaTroProApplication.ApplicationInstance.EvalMapBasicCommand(
                    string.Format("StyleOverrideInfo({0}, ", _windowId) +
                                   string.Format("{0}, {1}, {2})", _layerDefinition.ParentLayer, _layerDefinition.Id, attr), false), CultureInfo.InvariantCulture);
            }
            catch
            {
                return 0;
            }
        }

        protected string GetLayerInfoString(string attr)
        {
            CheckIfDisposed();
            try
            {
                return TeltaTroProApplication.ApplicationInstance.EvalMapBasicCommand(
                            string.Format("LayerInfo({0}, {1}, {2})", _windowId, _layerDefinition.Id, attr), false);
            }
            catch
            {
                return "";
            }
        }

        protected bool GetLayerInfoBool(string attr)
        {
            CheckIfDisposed();
            try
            {
                // Only a result of "T", in any letter case, counts as true. Any other text, or a
                // failure, gives false.
                return string.Compare(TeltaTroProApplication.ApplicationInstance.EvalMapBasicCommand(
                            string.Format("LayerInfo({0}, {1}, {2})", _windowId, _layerDefinition.Id, attr), false), "T",
                            StringComparison.CurrentCultureIgnoreCase) == 0;
            }
            catch
            {
                return false;
            }
        }

        protected double GetLayerInfoDouble(string attr)
        {
            CheckIfDisposed();
            try
            {
                // The result is parsed with the invariant culture, so a dot is the decimal
                // separator. A parse failure is caught and returns 0, just like a host error.
                return double.Parse(TeltaTroProApplication.ApplicationInstance.EvalMapBasicCommand(
                    string.Format("LayerInfo({0}, {1}, {2})", _windowId, _layerDefinition.Id, attr), false),
                    CultureInfo.InvariantCulture);
            }
            catch
            {
                return 0;
            }
        }

        protected int GetLayerInfoInt(string attr)
        {
            CheckIfDisposed();
            try
            {
                return int.Parse(TeltaTroProApplication.ApplicationInstance.EvalMapBasicCommand(
                    string.Format("LayerInfo({0}, {1}, {2})", _windowId, _layerDefinition.Id, attr), false), CultureInfo.InvariantCulture);
            }
            catch
            {
                return 0;
            }
        }

        protected short GetLayerInfoShort(string attr)
        {
            CheckIfDisposed();
            try
            {
                // Results outside the short range throw during parsing and fall back to 0.
                return short.Parse(TeltaTroProApplication.ApplicationInstance.EvalMapBasicCommand(
                    string.Format("LayerInfo({0}, {1}, {2})", _windowId, _layerDefinition.Id, attr), false), CultureInfo.InvariantCulture);
            }
            catch
            {
                return 0;
            }
        }

        protected string GetMapperInfoString(string attr)
        {
            CheckIfDisposed();
            try
            {
                // Only the window id and the attribute are used here, so the result describes the
                // whole map window rather than this layer.
                return TeltaTroProApplication.ApplicationInstance.EvalMapBasicCommand(
                                         string.Format("MapperInfo({0}, {1})", _windowId, attr), false);
            }
            catch
            {
                return string.Empty;
            }
        }

        protected void RunMapBasicCommand(string command)
        {
            CheckIfDisposed();
            try
            {
                // Only ExternalException is translated into MapBasicException, keeping its message
                // and error code. Other exceptions propagate unchanged.
                TeltaTroProApplication.ApplicationInstance.RunMapBasicCommand(command, false, false);
            }
            catch (ExternalException ex)
            {
                throw new MapBasicException(ex.Message, ex.ErrorCode);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // A repeated Dispose returns at once, so base.Dispose runs only once.
            if (_disposed)
            {
                return;
            }
            try
            {
                // References are cleared only on an explicit dispose. The finally block still
                // marks the object disposed and calls the base class even if clearing throws.
                if (disposing)
                {
                    _layerDefinition = null;
                    _lcDisplayPropsInfo = null;
                }
            }
            finally
            {
                _disposed = true;
                base.Dispose(disposing);
            }
        }
    }
}
