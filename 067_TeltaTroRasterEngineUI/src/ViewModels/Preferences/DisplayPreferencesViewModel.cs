/*
 * Holds the user's raster display preferences for editing in a property grid. It copies values
 * from the raster configuration and the general preference manager into bindable selector objects
 * and fields, then writes them all back to both stores when Save is called. The constructor builds
 * the child selectors, fills them from the stored preferences, and only then subscribes to their
 * change events. Change notifications are gated on the Loaded flag, which the caller sets, so
 * filling the selectors never raises them. A custom type description provider supplies the grid's
 * property descriptors for each instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.Common;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Preferences;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.UIValidator;
using TeltaTro.Types;
using QualityMode = TeltaTro.RasterEngine.Common.DisplayQualityMode;
namespace TeltaTro.RasterEngine.UI.ViewModels.Preferences
{
    /// <summary>
    /// The attribute sends TypeDescriptor requests for this type to
    /// DisplayPreferencesTypeDescriptorProvider below, which hands out a descriptor built from a
    /// cached property collection together with the instance.
    /// </summary>
    [TypeDescriptionProvider(typeof(DisplayPreferencesTypeDescriptorProvider))]
    public class DisplayPreferencesViewModel : BaseVm
    {
        /// <summary>
        /// The four thresholds are the only values Populate recognises for SizeQualityTradeoff
        /// mode; it compares by exact equality, so changing any constant makes stored thresholds
        /// that held the old value fall into Populate's default branch and show as Medium.
        /// </summary>
        private const uint DisplayQualitySmall = 67108864;
        private const uint DisplayQualityMedium = 268435456;
        private const uint DisplayQualityLarge = 1073741823;
        /// <summary>
        /// Maximum serves both the Maximum size choice and the Quality mode, which Save also pairs
        /// with this threshold.
        /// </summary>
        private const uint DisplayQualityMaximum = UInt32.MaxValue;

        #region Constructor

        /// <summary>
        /// The order matters: Populate needs the selectors that Init creates, and AddHandlers comes
        /// last so filling the selectors does not pass through the forwarding handlers. Loaded is
        /// still false at this point in any case.
        /// </summary>
        public DisplayPreferencesViewModel()
        {
            Init();
            Populate();
            AddHandlers();
        }

        /// <summary>
        /// Reads both preference objects fresh, overwrites the fields this view model edits, and
        /// writes both back. Settings not named here keep whatever was stored.
        /// </summary>
        public void Save()
        {
            var rasterPreferences = RasterConfig.GetUserPreferences();
            var preferences = PreferenceManager.GetPreferences();

            // With no colour table selected, the stored name is kept rather than cleared.
            rasterPreferences.Handler.ColorTable = _colorSelectorVm.SelectedValue?.DisplayName ?? rasterPreferences.Handler.ColorTable;
            // The selected index is cast straight to DisplayMode, so the four strings in Populate
            // must stay in the same order as that enum's values.
            rasterPreferences.Handler.DisplayMode = (DisplayMode)_displayModeSelector.SelectedIndex;
            rasterPreferences.Handler.SunShade.Enable = _enableSunShade;
            // Angles and elevations come from the editable text, not the selected list item, so a
            // typed value that is not in the list is still saved. Convert.ToInt32 throws
            // FormatException on text that is not an integer and returns 0 for null text.
            rasterPreferences.Handler.SunShade.Angle = Convert.ToInt32(_sunAngle.EditableText);
            rasterPreferences.Handler.SunShade.Elevation = Convert.ToInt32(_sunElevation.EditableText);
            rasterPreferences.Handler.SunShade.SunHighlight.Enable = _enableSunHighlight;
            rasterPreferences.Handler.SunShade.SunHighlight.Angle = Convert.ToInt32(_highlightAngle.EditableText);
            rasterPreferences.Handler.SunShade.SunHighlight.Elevation = Convert.ToInt32(_highlightElevation.EditableText);
            #region DisplayQualityMode
            // The choice is matched by its localised display string. Quality pairs DefaultQuality
            // with the maximum threshold; each size choice pairs SizeQualityTradeoff with its
            // constant; for example, Medium stores SizeQualityTradeoff with 268435456.
            if (String.CompareOrdinal(_displayQualityMode.SelectedValue, Strings.DisplayPreferences_DisplayQualityMode_Quality) == 0)
            {
                rasterPreferences.Handler.DisplayQualityMode = QualityMode.DefaultQuality;
                rasterPreferences.Handler.DisplayQualityThreshold = DisplayQualityMaximum;
            }
            else if (String.CompareOrdinal(_displayQualityMode.SelectedValue, Strings.DisplayPreferences_DisplayQualityMode_Speed) == 0)
            {
                // Speed changes only the mode, so the previously stored threshold stays as it was.
                rasterPreferences.Handler.DisplayQualityMode = QualityMode.UseThreshold;
            }
            else if (String.CompareOrdinal(_displayQualityMode.SelectedValue, Strings.DisplayPreferences_DisplayQualitySize_Small) == 0)
            {
                rasterPreferences.Handler.DisplayQualityMode = QualityMode.SizeQualityTradeoff;
                rasterPreferences.Handler.DisplayQualityThreshold = DisplayQualitySmall;
            }
            else if (String.CompareOrdinal(_displayQualityMode.SelectedValue, Strings.DisplayPreferences_DisplayQualitySize_Medium) == 0)
            {
                rasterPreferences.Handler.DisplayQualityMode = QualityMode.SizeQualityTradeoff;
                rasterPreferences.Handler.DisplayQualityThreshold = DisplayQualityMedium;
            }
            else if (String.CompareOrdinal(_displayQualityMode.SelectedValue, Strings.DisplayPreferences_DisplayQualitySize_Large) == 0)
            {
                rasterPreferences.Handler.DisplayQualityMode = QualityMode.SizeQualityTradeoff;
                rasterPreferences.Handler.DisplayQualityThreshold = DisplayQualityLarge;
            }
            else if (String.CompareOrdinal(_displayQualityMode.SelectedValue, Strings.DisplayPreferences_DisplayQualitySize_Maximum) == 0)
            {
                rasterPreferences.Handler.DisplayQualityMode = QualityMode.SizeQualityTradeoff;
                rasterPreferences.Handler.DisplayQualityThreshold = DisplayQualityMaximum;
            }
            #endregion
            rasterPreferences.Handler.IncludeFieldsAndBands = _includeFieldsAndBands;
            rasterPreferences.Handler.BlockAccess = _enableBlockAccess;
            // The view model's alpha flag is the inverse of AlphaRender; Populate applies the same
            // negation on load, so the two stay consistent.
            rasterPreferences.Handler.AlphaRender = !_enableAlphaChannel;
            // Uses the selector's index, while Populate selects by item value. The two agree only
            // while the enum's values run 0, 1, 2 and so on in the order Enum.GetValues lists
            // them, which is how the list is built.
            rasterPreferences.Handler.UnderviewInterpolationMethod =((UnderviewInterpolation)_displayResamplingMethod.SelectedIndex);
            // The same index-equals-value rule applies to LegendMapping.
            rasterPreferences.Color.LegendMappingMethod = ((LegendMapping) _legendMappingMethod.SelectedIndex);
            rasterPreferences.Color.CanInterpolateSupport = CanInterpolateColor;

            preferences.Display.AutoApplyChanges = _autoApplyChanges;
            preferences.Display.ShowBandUnit = _showBandUnit;
            preferences.Display.ShowColorName = _showColorName;

            // The raster preferences are written before the general preferences. Nothing here
            // rolls back the first write if the second fails.
            RasterConfig.SaveUserPreferences(rasterPreferences);
            PreferenceManager.SetPreferences(preferences);
        }
        #endregion

        #region Handlers

        /// <summary>
        /// Each child selector's PropertyChanged is re-raised as a change of the matching property
        /// on this view model, so a binding on the parent sees edits made inside a selector.
        /// </summary>
        private void AddHandlers()
        {
            _colorSelectorVm.PropertyChanged += _colorSelectorVm_PropertyChanged;
            _displayModeSelector.PropertyChanged += _displayModeSelector_PropertyChanged;
            _sunAngle.PropertyChanged += _sunAngle_PropertyChanged;
            _sunElevation.PropertyChanged += _sunElevation_PropertyChanged;
            _highlightAngle.PropertyChanged += _highlightAngle_PropertyChanged;
            _highlightElevation.PropertyChanged += _highlightElevation_PropertyChanged;
            _displayQualityMode.PropertyChanged += _displayQualityMode_PropertyChanged;
        }
        #endregion

        #region Class Methods

        /// <summary>
        /// This method initialize the variable in the constructors
        /// </summary>
        private void Init()
        {
            // Both sun and highlight use separate AzimuthVm and ElevationVm instances, so their
            // selections are independent even though they are filled from the same lists.
            _colorSelectorVm = new ColorSelectorVM();
            _displayModeSelector = new SelectorVM<string>();
            _sunAngle = new AzimuthVm();
            _sunElevation = new ElevationVm();
            _highlightAngle = new AzimuthVm();
            _highlightElevation = new ElevationVm();
            _displayQualityMode = new SelectorVM<string>();
        }

        /// <summary>
        /// Loads the stored values into every selector and field. The raster preferences and the
        /// general preferences are read separately, just as Save writes them separately.
        /// </summary>
        private void Populate()
        {
            var rasterPreferences = RasterConfig.GetUserPreferences();
            var preferences = PreferenceManager.GetPreferences();

            // The list of colour tables must be loaded before the stored name is looked up in it.
            _colorSelectorVm.SetValue(RenderingHelper.LoadColorLookupTables());
            //Get the colortable that matches between the preference and the tables for the intial display.
            _colorSelectorVm.SelectedIndex =
                _colorSelectorVm.ItemSource.IndexOf(_colorSelectorVm.ItemSource.FirstOrDefault(color => string.CompareOrdinal(color.DisplayName.Trim().ToLower(),
                                                                                                                               rasterPreferences.Handler.ColorTable.Trim().ToLower()) == 0));

            _displayModeSelector.SetValue(new[]
                                            {
                                                Strings.DisplayPreferences_DisplayMode_Linear,
                                                Strings.DisplayPreferences_DisplayMode_Logarithmic,
                                                Strings.DisplayPreferences_DisplayMode_EqualWidthHistogram,
                                                Strings.DisplayPreferences_DisplayMode_EqualFrequencyHistogram
                                            });
            // Cast from the enum, so the enum value is used directly as a position in the
            // four-string list above.
            _displayModeSelector.SelectedIndex = ((int)rasterPreferences.Handler.DisplayMode);

            _enableSunShade = rasterPreferences.Handler.SunShade.Enable;

            _sunAngle.SetValue(HillShadeVm.PopulateAzimuth());
            // The list item is picked by its numeric value; EditableText is then set from the
            // stored value on its own, so an angle that is not in the list still appears as text
            // and is what Save reads back.
            _sunAngle.SelectedIndex = _sunAngle.ItemSource.IndexOf(_sunAngle.ItemSource.FirstOrDefault(kvp => kvp.Value == rasterPreferences.Handler.SunShade.Angle));
            // Formatted with the current culture; Save parses the text with Convert.ToInt32, which
            // also uses the current culture.
            _sunAngle.EditableText = Convert.ToString(rasterPreferences.Handler.SunShade.Angle, CultureInfo.CurrentCulture);

            // Elevation follows the same pattern as the angle: select by value, then show the
            // stored number as text.
            _sunElevation.SetValue(HillShadeVm.PolulateElevation());
            _sunElevation.SelectedIndex = _sunElevation.ItemSource.IndexOf(_sunElevation.ItemSource.FirstOrDefault(kvp => kvp.Value == rasterPreferences.Handler.SunShade.Elevation));
            _sunElevation.EditableText = Convert.ToString(rasterPreferences.Handler.SunShade.Elevation, CultureInfo.CurrentCulture);

            _enableSunHighlight = rasterPreferences.Handler.SunShade.SunHighlight.Enable;
            // The highlight angle and elevation repeat the sun pattern with their own stored
            // values.
            _highlightAngle.SetValue(HillShadeVm.PopulateAzimuth());
            _highlightAngle.SelectedIndex = _highlightAngle.ItemSource.IndexOf(_highlightAngle.ItemSource.FirstOrDefault(kvp => kvp.Value == rasterPreferences.Handler.SunShade.SunHighlight.Angle));
            _highlightAngle.EditableText = Convert.ToString(rasterPreferences.Handler.SunShade.SunHighlight.Angle, CultureInfo.CurrentCulture);

            _highlightElevation.SetValue(HillShadeVm.PolulateElevation());
            _highlightElevation.SelectedIndex = _highlightElevation.ItemSource.IndexOf(_highlightElevation.ItemSource.FirstOrDefault(kvp => kvp.Value == rasterPreferences.Handler.SunShade.SunHighlight.Elevation));
            _highlightElevation.EditableText = Convert.ToString(rasterPreferences.Handler.SunShade.SunHighlight.Elevation, CultureInfo.CurrentCulture);

            // The list order differs from the branch order in Save. Selection below and matching
            // in Save both go by string, so this order affects only how the choices are shown.
            _displayQualityMode.ItemSource = new System.Collections.ObjectModel.ObservableCollection<string>
                                             {
                                                 Strings.DisplayPreferences_DisplayQualitySize_Small,
                                                 Strings.DisplayPreferences_DisplayQualitySize_Medium,
                                                 Strings.DisplayPreferences_DisplayQualitySize_Large,
                                                 Strings.DisplayPreferences_DisplayQualitySize_Maximum,
                                                 Strings.DisplayPreferences_DisplayQualityMode_Quality,
                                                 Strings.DisplayPreferences_DisplayQualityMode_Speed
                                             };
            // The stored mode picks the entry. For SizeQualityTradeoff the threshold decides which
            // size is shown; for UseThreshold the Speed entry is shown whatever the threshold is.
            if (rasterPreferences.Handler.DisplayQualityMode == QualityMode.DefaultQuality)
            {
                _displayQualityMode.SelectedIndex = _displayQualityMode.ItemSource.IndexOf(Strings.DisplayPreferences_DisplayQualityMode_Quality);
            }
            else if (rasterPreferences.Handler.DisplayQualityMode == QualityMode.UseThreshold)
            {
                _displayQualityMode.SelectedIndex = _displayQualityMode.ItemSource.IndexOf(Strings.DisplayPreferences_DisplayQualityMode_Speed);
            }
            else if (rasterPreferences.Handler.DisplayQualityMode == QualityMode.SizeQualityTradeoff)
            {
                // Only the four exact constants map to their own entries. For example, a stored
                // threshold of 5 reaches the default branch and shows Medium; saving without a
                // change then stores 268435456.
                switch (rasterPreferences.Handler.DisplayQualityThreshold)
                {
                    case DisplayQualitySmall:
                        _displayQualityMode.SelectedIndex = _displayQualityMode.ItemSource.IndexOf(Strings.
                                                                                                        DisplayPreferences_DisplayQualitySize_Small);
                        break;
                    case DisplayQualityMedium:
                        _displayQualityMode.SelectedIndex = _displayQualityMode.ItemSource.IndexOf(Strings.
                                                                                                        DisplayPreferences_DisplayQualitySize_Medium);
                        break;
                    case DisplayQualityLarge:
                        _displayQualityMode.SelectedIndex = _displayQualityMode.ItemSource.IndexOf(Strings.
                                                                                                        DisplayPreferences_DisplayQualitySize_Large);
                        break;
                    case DisplayQualityMaximum:
                        _displayQualityMode.SelectedIndex = _displayQualityMode.ItemSource.IndexOf(Strings.
                                                                                                        DisplayPreferences_DisplayQualitySize_Maximum);
                        break;
                    default:
                        _displayQualityMode.SelectedIndex = _displayQualityMode.SelectedIndex = _displayQualityMode.ItemSource.IndexOf(Strings.
                                                                                                        DisplayPreferences_DisplayQualitySize_Medium);
                        break;
                }
            }
            _includeFieldsAndBands = rasterPreferences.Handler.IncludeFieldsAndBands;
            _autoApplyChanges = preferences.Display.AutoApplyChanges;
            _showBandUnit = preferences.Display.ShowBandUnit;
            _showColorName = preferences.Display.ShowColorName;
            _enableBlockAccess = rasterPreferences.Handler.BlockAccess;
            // Inverted on load to match the negation in Save.
            _enableAlphaChannel = !rasterPreferences.Handler.AlphaRender;

            // Reading DisplayResamplingMethods here creates and fills the lazy selector, which
            // sets the field that Save later reads directly. Items are matched by value against
            // the stored enum value cast to int.
            DisplayResamplingMethods.SelectedIndex = DisplayResamplingMethods.ItemSource.IndexOf(DisplayResamplingMethods.ItemSource.FirstOrDefault(x => x.Value.Equals((int)rasterPreferences.Handler.UnderviewInterpolationMethod)));
            // The same lazy creation and match by value apply to the legend mapping selector.
            LegendMappingMethods.SelectedIndex = LegendMappingMethods.ItemSource.IndexOf(LegendMappingMethods.ItemSource.FirstOrDefault(x => x.Value.Equals((int)rasterPreferences.Color.LegendMappingMethod)));
            CanInterpolateColor = rasterPreferences.Color.CanInterpolateSupport;
        }
        #endregion

        #region Events

        #region Change Events
        /// <summary>
        /// The forwarding handlers all follow one pattern: ignore any child change while Loaded is
        /// false, otherwise report the parent property that exposes that child.
        /// </summary>
        private void _highlightElevation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Loaded)
            {
                NotifyPropertyChanged(() => HighlightElevation);
            }
        }

        private void _highlightAngle_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Loaded)
            {
                NotifyPropertyChanged(() => HighlightAngle);
            }
        }

        private void _sunElevation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Loaded)
            {
                NotifyPropertyChanged(() => SunElevation);
            }
        }

        private void _sunAngle_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Loaded)
            {
                NotifyPropertyChanged(() => SunAngle);
            }
        }

        private void _displayModeSelector_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Loaded)
            {
                NotifyPropertyChanged(() => DisplayModeSelector);
            }
        }

        /// <summary>
        /// This fires for any property change on the colour selector, not only a new selection,
        /// since the event arguments are not checked.
        /// </summary>
        private void _colorSelectorVm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Loaded)
            {
                NotifyPropertyChanged(() => ColorTableSelector);
            }
        }

        /// <summary>
        /// Forwards changes of the quality selector as a change of DisplayQualityMode.
        /// </summary>
        private void _displayQualityMode_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Loaded)
            {
                NotifyPropertyChanged(() => DisplayQualityMode);
            }
        }
        #endregion
        #endregion

        #region Members

        #region Colortable
        /// <summary>
        /// The colour table selector is created in Init and is never replaced, so the getter always
        /// returns the same object.
        /// </summary>
        private ColorSelectorVM _colorSelectorVm;
        [LocalizedDisplayName("DisplayPreferences_ColorTable")]
        [LocalizedDescription("DisplayPreferences_ColorTable_Description")]
        public ColorSelectorVM ColorTableSelector => _colorSelectorVm;
        #endregion

        #region DisplayMode
        private SelectorVM<string> _displayModeSelector;
        [LocalizedDisplayName("DisplayPreferences_DisplayMode")]
        [LocalizedDescription("DisplayPreferences_DisplayMode_Description")]
        public SelectorVM<string> DisplayModeSelector => _displayModeSelector;
        #endregion

        #region EnableSunShade

        /// <summary>
        /// Copied from SunShade.Enable in Populate and written back to it in Save.
        /// </summary>
        private bool _enableSunShade;

        [LocalizedDisplayName("DisplayPreferences_EnableSunShade")]
        [LocalizedDescription("DisplayPreferences_EnableSunShade_Description")]
        public bool EnableSunShade
        {
            get { return _enableSunShade; }
            // The value is stored whether or not Loaded is set; only the notification waits for
            // Loaded.
            set
            {
                _enableSunShade = value;
                if (Loaded) NotifyPropertyChanged(() => EnableSunShade);

            }
        }
        #endregion

        #region SunAngle
        private AzimuthVm _sunAngle;
        [LocalizedDisplayName("DisplayPreferences_SunAngle")]
        [LocalizedDescription("DisplayPreferences_SunAngle_Description")]
        public AzimuthVm SunAngle => _sunAngle;
        #endregion

        #region SunElevation
        /// <summary>
        /// Like the other selectors, the instance is created once in Init and the property only
        /// exposes it.
        /// </summary>
        private ElevationVm _sunElevation;
        [LocalizedDisplayName("DisplayPreferences_SunElevation")]
        [LocalizedDescription("DisplayPreferences_SunElevation_Description")]
        public ElevationVm SunElevation => _sunElevation;
        #endregion

        #region SunHighlight
        /// <summary>
        /// Loaded from and saved to SunShade.SunHighlight.Enable.
        /// </summary>
        private bool _enableSunHighlight;
        [LocalizedDisplayName("DisplayPreferences_EnableSunHighlight")]
        [LocalizedDescription("DisplayPreferences_EnableSunHighlight_Description")]
        public bool EnableSunHighlight
        {
            get { return _enableSunHighlight; }
            // Stores the value and notifies only once Loaded is true.
            set
            {
                _enableSunHighlight = value;
                if (Loaded) NotifyPropertyChanged(() => EnableSunHighlight);

            }
        }

        private AzimuthVm _highlightAngle;
        [LocalizedDisplayName("DisplayPreferences_HighlightAngle")]
        [LocalizedDescription("DisplayPreferences_HighlightAngle_Description")]
        public AzimuthVm HighlightAngle => _highlightAngle;

        private ElevationVm _highlightElevation;
        [LocalizedDisplayName("DisplayPreferences_HighlightElevation")]
        [LocalizedDescription("DisplayPreferences_HighlightElevation_Description")]
        public ElevationVm HighlightElevation => _highlightElevation;
        #endregion

        #region Display Quality Mode/Threshold
        private SelectorVM<string> _displayQualityMode;

        [LocalizedDisplayName("DisplayPreferences_DisplayQualityMode")]
        [LocalizedDescription("DisplayPreferences_DisplayQualityMode_Description")]
        public SelectorVM<string> DisplayQualityMode => _displayQualityMode;
        #endregion

        #region IncludeFieldsAndBands
        /// <summary>
        /// Hidden from the property grid by Browsable(false), but Populate and Save still carry the
        /// stored value through, so it survives a save unchanged.
        /// </summary>
        private bool _includeFieldsAndBands;
        [LocalizedDisplayName("DisplayPreferences_IncludeFieldsAndBands")]
        [LocalizedDescription("DisplayPreferences_IncludeFieldsAndBands_Description")]
        [Browsable(false)]
        public bool IncludeFieldsAndBands
        {
            get { return _includeFieldsAndBands; }
            set
            {
                _includeFieldsAndBands = value;
            }
        }
        #endregion

        #region AutoApplyChanges
        /// <summary>
        /// AutoApplyChanges and ShowBandUnit belong to the general preference store, not the raster
        /// configuration.
        /// </summary>
        private bool _autoApplyChanges;

        [LocalizedDisplayName("DisplayPreferences_AutoApplyChanges")]
        [LocalizedDescription("DisplayPreferences_AutoApplyChanges_Description")]
        public bool AutoApplyChanges
        {
            get { return _autoApplyChanges; }
            // This setter never raises a notification, whatever the value of Loaded.
            set
            {
                _autoApplyChanges = value;

            }
        }
        #endregion

        #region Show BandUnitType/ColorName
        private bool _showBandUnit;
        [LocalizedDisplayName("DisplayPreferences_ShowBandUnitType")]
        [LocalizedDescription("DisplayPreferences_ShowBandUnitType_Description")]
        public bool ShowBandUnit
        {
            get { return _showBandUnit; }
            // Like AutoApplyChanges, this setter never raises a notification.
            set
            {
                _showBandUnit = value;

            }
        }

        private bool _showColorName;
        [LocalizedDisplayName("DisplayPreferences_ShowColorName")]
        [LocalizedDescription("DisplayPreferences_ShowColorName_Description")]
        public bool ShowColorName
        {
            get { return _showColorName; }
            // Unlike the other setters, this one ignores Loaded and notifies only when the new
            // value differs from the saved preference, which it reads on every set. For example,
            // with true saved, setting false notifies, and setting true again does not.
            set
            {
                _showColorName = value;
                if (value != PreferenceManager.GetPreferences().Display.ShowColorName)
                    NotifyPropertyChanged(() => ShowColorName);
            }
        }
        #endregion

        #region Enable BlockAccess/AlphaChannel
        /// <summary>
        /// Loaded from and saved to Handler.BlockAccess.
        /// </summary>
        private bool _enableBlockAccess;
        [LocalizedDisplayName("Preference_EnableBlockAccess")]
        [LocalizedDescription("Preference_EnableBlockAccess_Description")]
        public bool EnableBlockAccess
        {
            get { return _enableBlockAccess; }
            set
            {
                _enableBlockAccess = value;
                if (Loaded) NotifyPropertyChanged(() => EnableBlockAccess);

            }

        }

        /// <summary>
        /// Holds the inverse of Handler.AlphaRender: true here is saved as AlphaRender false.
        /// </summary>
        private bool _enableAlphaChannel;
        [LocalizedDisplayName("DisplayPreferences_DisableAlphaChannel")]
        [LocalizedDescription("DisplayPreferences_DisableAlphaChannel_Description")]
        public bool EnableAlphaChannel
        {
            get { return _enableAlphaChannel; }
            set
            {
                _enableAlphaChannel = value;
                if (Loaded) NotifyPropertyChanged(() => EnableAlphaChannel);
            }
        }
        #endregion

        #region Display Resampling
        /// <summary>
        /// Created lazily by the getter below. Populate calls that getter, so the field is set
        /// before Save uses it.
        /// </summary>
        private KeyValueSelectorVm<string, int> _displayResamplingMethod;
        [LocalizedDisplayName("DisplayPreferences_DisplayResamplingMethod")]
        [LocalizedDescription("DisplayPreferences_DisplayResamplingMethod")]
        public KeyValueSelectorVm<string, int> DisplayResamplingMethods
        {
            get
            {
                // Built once. Each enum member becomes a pair of a resource string named "Interp_"
                // plus the member name and the member's integer value; a missing resource gives a
                // null display name.
                if (_displayResamplingMethod == null)
                {
                    _displayResamplingMethod = new KeyValueSelectorVm<string, int>();
                    // Enum.GetValues lists members in order of their values, which fixes the list
                    // positions that Save treats as enum values.
                    IEnumerable<KeyValuePair<string, int>> displayResamplingMethods =
                        Enum.GetValues(typeof(UnderviewInterpolation)).Cast<Enum>().Select(e => new KeyValuePair<string, int>(Strings.ResourceManager.GetString("Interp_" + e.ToString()), Convert.ToInt32(e)));
                    _displayResamplingMethod.SetValue(displayResamplingMethods);
                }
                return _displayResamplingMethod;
            }
        }
        #endregion

        #region Edit Legend Tool

        /// <summary>
        /// Filled lazily like the resampling selector; Populate's call to the getter creates it
        /// before Save reads the field.
        /// </summary>
        private KeyValueSelectorVm<string, int> _legendMappingMethod;
        [LocalizedDisplayName("DisplayPreferences_LegendMapping")]
        [LocalizedDescription("DisplayPreferences_LegendMapping_Description")]
        public KeyValueSelectorVm<string, int> LegendMappingMethods
        {
            get
            {
                // Display names here use the plain enum member name as the resource key, with no
                // prefix.
                if (_legendMappingMethod == null)
                {
                    _legendMappingMethod = new KeyValueSelectorVm<string, int>();
                    IEnumerable<KeyValuePair<string, int>> legendMappingMethod =
                        Enum.GetValues(typeof(LegendMapping)).Cast<Enum>().Select(e => new KeyValuePair<string, int>(Strings.ResourceManager.GetString(e.ToString()), Convert.ToInt32(e)));
                    _legendMappingMethod.SetValue(legendMappingMethod);
                }
                return _legendMappingMethod;
            }
        }

        /// <summary>
        /// Loaded from and saved to Color.CanInterpolateSupport; the setter raises no notification.
        /// </summary>
        bool _canInterpolateColor;

        [LocalizedDisplayName("ColorTool_Interpolate")]
        [LocalizedDescription("ColorTool_InterpolateDescription")]
        public bool CanInterpolateColor
        {
            get { return _canInterpolateColor; }
            set { _canInterpolateColor = value; }
        }

        #endregion

        #endregion

        #region Properties
        /// <summary>
        /// Starts false. Until a caller sets it, the forwarding handlers and the gated setters stay
        /// silent. Hidden from the grid so it is not shown as a preference.
        /// </summary>
        [Browsable(false)]
        public Boolean Loaded { get; set; }
        #endregion
    }

    /// <summary>
    /// Serves type descriptors for DisplayPreferencesViewModel, as named in that class's attribute.
    /// </summary>
    public class DisplayPreferencesTypeDescriptorProvider :
                                        TypeDescriptionProvider
    {
        /// <summary>
        /// Fetched once when the provider is built and shared by every descriptor it returns.
        /// </summary>
        private readonly PropertyDescriptorCollection coll;
        public DisplayPreferencesTypeDescriptorProvider()
        {
            coll = TypeDescriptor.GetProperties(typeof(DisplayPreferencesViewModel));
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(
          Type objectType, object instance)
        {
            // A new descriptor is created for each request, pairing the requested instance with
            // the cached property collection; the objectType argument is not used.
            return new DisplayPreferencesTypeDescriptor(instance, coll);
        }
    }
}
