/*
 * Exposes the label settings of one layer in one map window as typed properties. Most properties
 * read and write the label settings object taken from the layer definition at construction. When a
 * setting is absent they return a default, and they change it only when the layer type allows and
 * the value differs. Translucency, ZoomRange and StyleOverride instead build MapBasic Set Map
 * Window commands, and some getters evaluate LayerInfo, MapperInfo or LabelOverrideInfo
 * expressions through the application instance. The layer type decides whether a command addresses
 * a plain layer label or a label override inside its parent layer, and Dispose drops both
 * references.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;
using TeltaTro.MapBasicTools;
using TeltaTro.MelsaNex.Dialogs;
using TeltaTro.Types;
using TeltaTro.Types.Data;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Represents the LabelDisplayProperties object type
    /// </summary>
    internal class LabelDisplayProperties : CrossAppDomainObject, ILabelDisplayProperties
    {
        #region serializable fields
        /// <summary>
        /// Holds the settings that the getters read and most setters change; like the layer
        /// definition, it is excluded from serialization.
        /// </summary>
        [NonSerialized]
        protected LcLabelPropsInfo _lcLabelPropsInfo;
        /// <summary>
        /// Its Type picks which setters act and which command form is built, and its Id and
        /// ParentLayer fill the layer and override numbers in MapBasic strings.
        /// </summary>
        [NonSerialized]
        protected LayerDefinition _layerDefinition; 
        #endregion

        /// <summary>
        /// Window number placed first in every MapBasic command and info expression built in this
        /// class.
        /// </summary>
        protected int _windowId;
        /// <summary>
        /// Set once Dispose has run, so a later Dispose call returns at once.
        /// </summary>
        private bool _disposed;

        // for internal testing
        internal LabelDisplayProperties(LayerDefinition layerDefinition, int windowId)
        {
            _layerDefinition = layerDefinition;
            // LabelProps is read only here, so every getter afterwards works on the object
            // obtained at this point.
            _lcLabelPropsInfo = layerDefinition.LabelProps;
            _windowId = windowId;
        }

        /// <summary>
        /// Presents the stored label alpha, on a 0 to 255 scale, as a translucency percentage: 255
        /// maps to 0 and 0 maps to 100.
        /// </summary>
        public short Translucency
        {
            get
            {
                CheckIfDisposed();
                if (_lcLabelPropsInfo.TranslucencyFactor != null)
                {
                    var value = _lcLabelPropsInfo.TranslucencyFactor.Value;
                    // Example: an alpha of 128 gives round((1 - 128/255) * 100) = round(49.8) =
                    // 50.
                    return (short)Math.Round((1 - (value / 255d)) * 100d);
                }
                // With no alpha stored, the label reports 0 percent translucency.
                return 0;
            }
            set
            {
                CheckIfDisposed();
                //set enhanced label property to on does not work for legend layer
                // MIPro SDK does not provide a way to set enhanced, so the use of maptasic command is required. 
                if (_layerDefinition.Type != LayerType.Grid &&
                    _layerDefinition.Type != LayerType.Legend &&
                    _layerDefinition.Type != LayerType.MESquare &&
                    Translucency != value)
                {
                    // Reached only for layers other than Grid, Legend and MESquare, and only when
                    // the value differs from the current percentage read through the getter. The
                    // Int16 cast truncates the inverse: 50 gives 127.5 and sends 127, which the
                    // getter reads back as 50.
                    var val = (1 - (value / 100d)) * 255d;
                    // An override is addressed through its parent layer and its own id; other
                    // layers are addressed by id alone.
                    if (_layerDefinition.Type == LayerType.LabelOverride)
                    {
                        this.RunMapBasicCommand(string.Format("Set Map Window {0}  Layer {1} Label Override {2} LabelAlpha {3} " +
                                                         "Set Window {4} Enhanced On", _windowId, _layerDefinition.ParentLayer, _layerDefinition.Id, (Int16)val, _windowId));
                    }
                    else
                    {
                        this.RunMapBasicCommand(string.Format("Set Map Window {0}  Layer {1} Label LabelAlpha {2} " +
                       "Set Window {3} Enhanced On", _windowId, _layerDefinition.Id, (Int16)val, _windowId));
                    }
                    // The label settings keep the alpha sent, so the next set compares with it.
                    if (_lcLabelPropsInfo.TranslucencyFactor == null)
                        _lcLabelPropsInfo.TranslucencyFactor = new LcProperty<short>();
                    _lcLabelPropsInfo.TranslucencyFactor.Value = (Int16)val;
                }
            }
        }

        public string Expression
        {
            get
            {
                CheckIfDisposed();
                // An absent expression reads as an empty string.
                if (_lcLabelPropsInfo.Expression != null)
                {
                    return _lcLabelPropsInfo.Expression.Value;
                }
                return "";
            }
            set
            {
                CheckIfDisposed();
                if (_layerDefinition.Type != LayerType.RangePointThemeLine && _lcLabelPropsInfo.Expression != null &&
                    _lcLabelPropsInfo.Expression.Value != value)
                {
                    // Written only when the layer is not a RangePointThemeLine and an expression
                    // object already exists; a missing object is never created, so the set is
                    // dropped.
                    _lcLabelPropsInfo.Expression.Value = value;
                }
            }
        }

        public LineType LabelLines
        {
            get
            {
                CheckIfDisposed();
                if (_lcLabelPropsInfo.Line_Type != null)
                {
                    // The stored integer is cast straight to LineType, and LineType.none is
                    // returned when nothing is stored.
                    return (LineType)_lcLabelPropsInfo.Line_Type.Value;
                }
                return LineType.none;
            }
            set
            {
                CheckIfDisposed();
                if (_layerDefinition.Type != LayerType.RangePointThemeLine && _lcLabelPropsInfo.Line_Type != null
                    && _lcLabelPropsInfo.Line_Type.Value != (int)value)
                {
                    // Follows the same rules as Expression: RangePointThemeLine layers and a
                    // missing Line_Type are skipped.
                    _lcLabelPropsInfo.Line_Type.Value = (int)value;
                }
            }
        }

        public LabelOrientation LabelOrientation
        {
            get
            {
                CheckIfDisposed();
                if (_lcLabelPropsInfo.Orientation_Type != null)
                {
                    return (LabelOrientation)_lcLabelPropsInfo.Orientation_Type.Value;
                }
                // FollowPath is the default when no orientation is stored.
                return LabelOrientation.FollowPath;
            }
            set
            {
                CheckIfDisposed();
                // Only FollowPath is refused on RangePointThemeLine layers; other orientations are
                // still stored there.
                if (value == LabelOrientation.FollowPath && _layerDefinition.Type == LayerType.RangePointThemeLine)
                {
                    return;
                }

                if (_lcLabelPropsInfo.Orientation_Type != null && _lcLabelPropsInfo.Orientation_Type.Value != (int)value)
                {
                    _lcLabelPropsInfo.Orientation_Type.Value = (int)value;
                }
            }
        }

        public LabelPosition LabelPosition
        {
            get
            {
                CheckIfDisposed();
                if (_lcLabelPropsInfo.DefPosition != null)
                {
                    return (LabelPosition)_lcLabelPropsInfo.DefPosition.Value;
                }
                return LabelPosition.Center;
            }
            set
            {
                CheckIfDisposed();
                // The position is stored for any layer type, including RangePointThemeLine.
                if (_lcLabelPropsInfo.DefPosition != null && _lcLabelPropsInfo.DefPosition.Value != (int)value)
                {
                    _lcLabelPropsInfo.DefPosition.Value = (int)value;
                }
            }
        }

        // the offset is measured in points
        public int LabelOffset
        {
            get
            {
                CheckIfDisposed();
                if (_lcLabelPropsInfo.Offset != null)
                {
                    return _lcLabelPropsInfo.Offset.Value;
                }
                return 0;
            }
            set
            {
                CheckIfDisposed();
                // Values outside 0 to 50 are dropped without error, so 60 leaves the offset
                // unchanged.
                if (_lcLabelPropsInfo.Offset != null && _lcLabelPropsInfo.Offset.Value != value && value >= 0 && value <= 50)
                {
                    _lcLabelPropsInfo.Offset.Value = value;
                }
            }
        }

        /// <summary>
        /// AllowOverlap, LabelPosition, LabelOffset, AutoPosition, AllowCallouts, SuppressIfNoFit,
        /// AutoSizes and AutoSizeStep accept changes on every layer type. The other stored settings
        /// here skip RangePointThemeLine layers.
        /// </summary>
        public bool AllowOverlap
        {
            get
            {
                CheckIfDisposed();
                if (_lcLabelPropsInfo.AllowOverlap != null)
                {
                    return _lcLabelPropsInfo.AllowOverlap.Value;
                }
                return false;
            }
            set
            {
                CheckIfDisposed();
                if (_lcLabelPropsInfo.AllowOverlap != null && _lcLabelPropsInfo.AllowOverlap.Value != value)
                {
                    _lcLabelPropsInfo.AllowOverlap.Value = value;
                }
            }
        }

        public bool AllowDuplicates
        {
            get
            {
                CheckIfDisposed();
                if (_lcLabelPropsInfo.AllowDupText != null)
                {
                    return _lcLabelPropsInfo.AllowDupText.Value;
                }
                return false;
            }
            set
            {
                CheckIfDisposed();
                if (_layerDefinition.Type != LayerType.RangePointThemeLine && _lcLabelPropsInfo.AllowDupText != null &&
                    _lcLabelPropsInfo.AllowDupText.Value != value)
                {
                    _lcLabelPropsInfo.AllowDupText.Value = value;
                }
            }
        }

        public bool PartialLableObjects
        {
            get
            {
                CheckIfDisposed();
                if (_lcLabelPropsInfo.LblPartialObj != null)
                {
                    return _lcLabelPropsInfo.LblPartialObj.Value;
                }
                return false;
            }
            set
            {
                CheckIfDisposed();
                if (_layerDefinition.Type != LayerType.RangePointThemeLine && _lcLabelPropsInfo.LblPartialObj != null
                    && _lcLabelPropsInfo.LblPartialObj.Value != value)
                {
                    _lcLabelPropsInfo.LblPartialObj.Value = value;
                }
            }
        }

        public bool AutoPosition
        {
            get
            {
                CheckIfDisposed();
                if (_lcLabelPropsInfo.AutoPosition != null)
                {
                    return _lcLabelPropsInfo.AutoPosition.Value;
                }
                return false;
            }
            set
            {
                CheckIfDisposed();
                if (_lcLabelPropsInfo.AutoPosition != null && _lcLabelPropsInfo.AutoPosition.Value != value)
                {
                    _lcLabelPropsInfo.AutoPosition.Value = value;
                }
            }
        }

        public bool AllowCallouts
        {
            get
            {
                CheckIfDisposed();
                if (_lcLabelPropsInfo.AllowCallouts != null)
                {
                    return _lcLabelPropsInfo.AllowCallouts.Value;
                }
                return false;
            }
            set
            {
                CheckIfDisposed();
                if (_lcLabelPropsInfo.AllowCallouts != null && _lcLabelPropsInfo.AllowCallouts.Value != value)
                {
                    _lcLabelPropsInfo.AllowCallouts.Value = value;
                }
            }
        }

        public bool SuppressIfNoFit
        {
            get
            {
                CheckIfDisposed();
                if (_lcLabelPropsInfo.SuppressIfNoFit != null)
                {
                    return _lcLabelPropsInfo.SuppressIfNoFit.Value;
                }
                return false;
            }
            set
            {
                CheckIfDisposed();
                if (_lcLabelPropsInfo.SuppressIfNoFit != null && _lcLabelPropsInfo.SuppressIfNoFit.Value != value)
                {
                    _lcLabelPropsInfo.SuppressIfNoFit.Value = value;
                }
            }
        }

        public bool UseAbbreviation
        {
            get
            {
                CheckIfDisposed();
                if (_lcLabelPropsInfo.UseAbbreviation != null)
                {
                    return _lcLabelPropsInfo.UseAbbreviation.Value;
                }
                return false;
            }
            set
            {
                CheckIfDisposed();
                if (_layerDefinition.Type != LayerType.RangePointThemeLine && _lcLabelPropsInfo.UseAbbreviation != null &&
                    value != _lcLabelPropsInfo.UseAbbreviation.Value)
                {
                    _lcLabelPropsInfo.UseAbbreviation.Value = value;
                }
            }
        }

        public string Abbreviation
        {
            get
            {
                CheckIfDisposed();
                if (_lcLabelPropsInfo.AbbreviationExpression != null)
                {
                    return _lcLabelPropsInfo.AbbreviationExpression.Value;
                }
                return "";
            }
            set
            {
                CheckIfDisposed();
                if (_layerDefinition.Type != LayerType.RangePointThemeLine && _lcLabelPropsInfo.AbbreviationExpression != null &&
                    _lcLabelPropsInfo.AbbreviationExpression.Value != value)
                {
                    _lcLabelPropsInfo.AbbreviationExpression.Value = value;
                }
            }
        }

        public long MaxLabelCount
        {
            get
            {
                CheckIfDisposed();
                if (_lcLabelPropsInfo.MaxLblCount != null)
                {
                    // The stored count is honoured only when IsSetMax is present and true; in
                    // every other case the limit reads as Int32.MaxValue.
                    if (_lcLabelPropsInfo.IsSetMax != null)
                    {
                        if (_lcLabelPropsInfo.IsSetMax.Value == true)
                        {
                            return _lcLabelPropsInfo.MaxLblCount.Value;
                        }
                    }
                    // unlimited
                    return Int32.MaxValue;
                }
                return Int32.MaxValue;
            }
            set
            {
                CheckIfDisposed();
                // Only label override layers accept a new count. IsSetMax is not touched here, so
                // the getter returns the new count only if IsSetMax is already true.
                if (_layerDefinition.Type == LayerType.LabelOverride && _lcLabelPropsInfo.MaxLblCount != null &&
                    _lcLabelPropsInfo.MaxLblCount.Value != value)
                {
                    _lcLabelPropsInfo.MaxLblCount.Value = value;
                }
            }
        }

        public LayerZoomRange ZoomRange
        {
            get
            {
                CheckIfDisposed();
                // Falls back to the window's current distance unit when the settings hold none.
                // The bounds default to 0 and 100000 when they are absent.
                var distanceUnit = _lcLabelPropsInfo.ZoomUnit != null ? _lcLabelPropsInfo.ZoomUnit.Value : GetMapperInfoString("MAPPER_INFO_DISTUNITS");
                return new LayerZoomRange(
                    _lcLabelPropsInfo.LabelMinZoom != null ? _lcLabelPropsInfo.LabelMinZoom.Value : 0,
                    _lcLabelPropsInfo.LabelMaxZoom != null ? _lcLabelPropsInfo.LabelMaxZoom.Value : 100000,
                    EnumExtensions.GetEnumFromDescription<DistanceUnit>(distanceUnit));
            }
            set
            {
                CheckIfDisposed();
                // A null range is ignored rather than reported.
                if (value == null) return;
                string distUnit = EnumExtensions.GetDescription(value.Unit);
                // DistanceUnit.none is replaced by the window's own unit string, so the Units
                // clause names the window's unit.
                if (value.Unit == DistanceUnit.none)
                {
                    distUnit = GetMapperInfoString("MAPPER_INFO_DISTUNITS");
                }
                if (_layerDefinition.Type == LayerType.LabelOverride)
                {
                    // InvariantCulture keeps a dot as the decimal separator in the zoom bounds,
                    // giving 0.5 rather than 0,5 on any locale. Override layers use the Zoom
                    // clause and other layers use Visibility Zoom.
                    this.RunMapBasicCommand(string.Format("Set Map Window {0}  Layer {1} Label Override {2} ",
                       _windowId, _layerDefinition.ParentLayer, _layerDefinition.Id) +
                        string.Format(CultureInfo.InvariantCulture, "Zoom ({0}, {1}) Units \"{2}\"", value.MinZoom, value.MaxZoom, distUnit));
                }
                else
                {
                    this.RunMapBasicCommand(string.Format("Set Map Window {0}  Layer {1} Label ",
                      _windowId, _layerDefinition.Id) +
                        string.Format(CultureInfo.InvariantCulture, "Visibility Zoom ({0}, {1}) Units \"{2}\"", value.MinZoom, value.MaxZoom, distUnit));
                }

            }
        }

        public StyleOverride StyleOverride
        {
            get
            {
                CheckIfDisposed();

                // Both branches read the label line pen and the font as MapBasic strings. Override
                // layers ask LabelOverrideInfo through the parent layer, and other layers ask
                // LayerInfo.
                if (_layerDefinition.Type == LayerType.LabelOverride)
                {
                    var tranparency = GetLabelOverrideInfoString("LBL_OVR_INFO_LINE_PEN");
                    var fontOverride = GetLabelOverrideInfoString("LBL_OVR_INFO_FONT");
                    // Only the pen array and the font are filled; the three middle arguments stay
                    // null.
                    return new StyleOverride(LayerType.LabelOverride,
                        new string[] { tranparency }, null, null, null, fontOverride);
                }
                else
                {
                    var tranparency = GetLayerInfoString(
                         MiInfoPropLayerProperty.LAYER_INFO_LBL_LINE_PEN.ToString());

                    var fontOverride = GetLayerInfoString(
                        MiInfoPropLayerProperty.LAYER_INFO_LBL_FONT.ToString());
                    return new StyleOverride(_layerDefinition.Type, new string[] { tranparency },
                         null, null, null, fontOverride);
                }
            }
            set
            {
                CheckIfDisposed();
                if (value == null) return;
                // A style built for a different layer type is ignored, as is null.
                if (_layerDefinition.Type != value.LayerType) return;
                if (_layerDefinition.Type == LayerType.LabelOverride)
                {
                    // value.ToString() supplies the MapBasic clauses appended after Label or Label
                    // Override.
                    this.RunMapBasicCommand(string.Format(
                        "Set Map Window {0} Layer {1} Label Override {2} ", _windowId, _layerDefinition.ParentLayer, _layerDefinition.Id) + value.ToString());
                }
                else
                {
                    this.RunMapBasicCommand(string.Format(
                         "Set Map Window {0} Layer {1} Label {2}", _windowId, _layerDefinition.Id, value.ToString()));
                }
            }
        }

        public short LabelCurvedOverhangPercentage
        {
            get
            {
                CheckIfDisposed();
                if (_lcLabelPropsInfo.CurvedLblOverhangPct != null)
                {
                    return _lcLabelPropsInfo.CurvedLblOverhangPct.Value;
                }
                return 0;
            }
            set
            {
                CheckIfDisposed();
                if (_layerDefinition.Type != LayerType.RangePointThemeLine && _lcLabelPropsInfo.CurvedLblOverhangPct != null
                    && _lcLabelPropsInfo.CurvedLblOverhangPct.Value != value)
                {
                    // Like the other curved-label settings, this is skipped on RangePointThemeLine
                    // layers and when no stored object exists.
                    _lcLabelPropsInfo.CurvedLblOverhangPct.Value = value;
                }
            }
        }

        public bool LabelCurvedBestPosition
        {
            get
            {
                CheckIfDisposed();
                if (_lcLabelPropsInfo.CurvedBestPosition != null)
                {
                    return _lcLabelPropsInfo.CurvedBestPosition.Value;
                }
                return false;
            }
            set
            {
                CheckIfDisposed();
                if (_layerDefinition.Type != LayerType.RangePointThemeLine && _lcLabelPropsInfo.CurvedBestPosition != null
                    && _lcLabelPropsInfo.CurvedBestPosition.Value != value)
                {
                    _lcLabelPropsInfo.CurvedBestPosition.Value = value;
                }
            }
        }

        public bool LabelCurvedFallback
        {
            get
            {
                CheckIfDisposed();
                if (_lcLabelPropsInfo.CurvedFallback != null)
                {
                    return _lcLabelPropsInfo.CurvedFallback.Value;
                }
                return false;
            }
            set
            {
                CheckIfDisposed();
                if (_layerDefinition.Type != LayerType.RangePointThemeLine && _lcLabelPropsInfo.CurvedFallback != null
                    && _lcLabelPropsInfo.CurvedFallback.Value != value)
                {
                    _lcLabelPropsInfo.CurvedFallback.Value = value;
                }
            }
        }

        public bool PositionRetry
        {
            get
            {
                CheckIfDisposed();
                if (_lcLabelPropsInfo.PositionRetry != null)
                {
                    return _lcLabelPropsInfo.PositionRetry.Value;
                }
                return false;
            }
            set
            {
                CheckIfDisposed();
                if (_layerDefinition.Type != LayerType.RangePointThemeLine && _lcLabelPropsInfo.PositionRetry != null
                    && _lcLabelPropsInfo.PositionRetry.Value != value)
                {
                    _lcLabelPropsInfo.PositionRetry.Value = value;
                }
            }
        }

        public int AutoSizes
        {
            get
            {
                CheckIfDisposed();
                if (_lcLabelPropsInfo.AutoSizes != null)
                {
                    return _lcLabelPropsInfo.AutoSizes.Value;
                }
                return 0;
            }
            set
            {
                CheckIfDisposed();
                if (_lcLabelPropsInfo.AutoSizes != null && value != _lcLabelPropsInfo.AutoSizes.Value)
                {
                    _lcLabelPropsInfo.AutoSizes.Value = value;
                }
            }
        }

        public int AutoSizeStep
        {
            get
            {
                CheckIfDisposed();
                if (_lcLabelPropsInfo.AutoSizeStep != null)
                {
                    return _lcLabelPropsInfo.AutoSizeStep.Value;
                }
                return 0;
            }
            set
            {
                CheckIfDisposed();
                if (_lcLabelPropsInfo.AutoSizeStep != null && value != _lcLabelPropsInfo.AutoSizeStep.Value)
                {
                    _lcLabelPropsInfo.AutoSizeStep.Value = value;
                }
            }
        }

        public OverrideDisplayMode OverrideDisplayMode
        {
            get
            {
                CheckIfDisposed();
                if (_layerDefinition.Type == LayerType.LabelOverride)
                {
                    // If the query or parse fails, the helper yields 0, which is then cast to
                    // OverrideDisplayMode.
                    return (OverrideDisplayMode)this.GetLabelOverrideInfoInt("LBL_OVR_INFO_VISIBILITY");
                }
                // Non-override layers report Off without querying MapBasic.
                return OverrideDisplayMode.Off;
            }
        }

        #region Protected Methods
        /// <summary>
        /// Builds LayerInfo(window, layer id, attr), with attr inserted as given, so it must be a
        /// valid MapBasic attribute name. Any failure returns an empty string, which cannot be told
        /// apart from an empty result.
        /// </summary>
        protected string GetLayerInfoString(string attr)
        {
            CheckIfDisposed();
            try
            {
                return (TeltaTroProApplication.ApplicationInstance.EvalMapBasicCommand(string.Format("LayerInfo({0}, {1}, {2})", _windowId, _layerDefinition.Id, attr)));
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Same pattern with MapperInfo(window, attr), used by ZoomRange to fetch the window's
        /// distance unit.
        /// </summary>
        protected string GetMapperInfoString(string attr)
        {
            CheckIfDisposed();
            try
            {
                return (TeltaTroProApplication.ApplicationInstance.EvalMapBasicCommand(string.Format("MapperInfo({0}, {1})", _windowId, attr)));
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Parses the LayerInfo result as an Int32 in invariant culture and returns it as a double;
        /// an evaluation or parse failure gives 0.
        /// </summary>
        protected double GetLayerInfoInt(string attr)
        {
            CheckIfDisposed();
            try
            {
                return Int32.Parse(TeltaTroProApplication.ApplicationInstance.EvalMapBasicCommand(string.Format("LayerInfo({0}, {1}, {2})",
                    _windowId, _layerDefinition.Id, attr)), CultureInfo.InvariantCulture);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Parses a double in invariant culture, so "1.5" is read as 1.5 on any locale; a failure
        /// gives 0.
        /// </summary>
        protected double GetLayerInfoDouble(string attr)
        {
            CheckIfDisposed();
            try
            {
                return Double.Parse(TeltaTroProApplication.ApplicationInstance.EvalMapBasicCommand(string.Format("LayerInfo({0}, {1}, {2})",
                   _windowId, _layerDefinition.Id, attr)), CultureInfo.InvariantCulture);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Only an ExternalException is rewrapped, as a MapBasicException carrying the same message
        /// and error code; other exceptions pass through unchanged.
        /// </summary>
        protected void RunMapBasicCommand(string command)
        {
            CheckIfDisposed();
            try
            {
                TeltaTroProApplication.ApplicationInstance.RunMapBasicCommand(command);
            }
            catch (System.Runtime.InteropServices.ExternalException ex)
            {
                throw new MapBasicException(ex.Message, ex.ErrorCode);
            }
        }

        /// <summary>
        /// Queries an override through its parent layer as LabelOverrideInfo(window, parent layer,
        /// override id, attr); a failure gives an empty string.
        /// </summary>
        protected string GetLabelOverrideInfoString(string attr)
        {
            CheckIfDisposed();
            try
            {
                return (TeltaTroProApplication.ApplicationInstance.EvalMapBasicCommand(string.Format("LabelOverrideInfo({0}, " +
                    "{1}, {2}, {3})", _windowId, _layerDefinition.ParentLayer, _layerDefinition.Id, attr)));
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Integer form of the override query, used by OverrideDisplayMode; a failure gives 0.
        /// </summary>
        protected int GetLabelOverrideInfoInt(string attr)
        {
            CheckIfDisposed();
            try
            {
                return Int32.Parse(TeltaTroProApplication.ApplicationInstance.EvalMapBasicCommand(string.Format("LabelOverrideInfo({0}, " +
                    "{1}, {2}, {3})", _windowId, _layerDefinition.ParentLayer, _layerDefinition.Id, attr)), CultureInfo.InvariantCulture);
            }
            catch
            {
                return 0;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Clears the references only when disposing is true. The flag is set in finally, so
            // base.Dispose runs even if clearing throws, and a repeat call returns here.
            if (_disposed)
                return;

            try
            {
                if (disposing)
                {
                    _layerDefinition = null;
                    _lcLabelPropsInfo = null;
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
