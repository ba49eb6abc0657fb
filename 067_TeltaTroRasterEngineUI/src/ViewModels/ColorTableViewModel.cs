/*
 * Drives a pseudo-color editing panel for one raster file. It loads the file's saved transform and
 * render style, exposes color table, data transform, clip limit, user-defined break and null color
 * settings for property-grid binding, and writes them back. The constructor reads the stored
 * transform, histogram statistics and settings while auto apply is held off, and only then
 * attaches the change handlers. Property changes from the input selector flow through a
 * ChangeListener into ChildChangeListener_PropertyChanged, which rebinds field and band data and
 * reloads statistics. GetColorSetting turns the UI state into a transform that ApplyColorChanges
 * saves, and changes made elsewhere come back in through UpdateColorSettingFromMenu with auto
 * apply paused.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Media;
using System.Windows.Input;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.Models;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.Operations;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Services;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
using Colors = System.Windows.Media.Colors;
using TeltaTro.RasterEngine.UI.Resources;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;
using TeltaTro.RasterEngine.UI.Common.Helpers;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Type description goes through ColorTypeDescriptorProvider. The Browsable and Localized
    /// attributes on the members below are the metadata a property grid reads for visibility,
    /// grouping and labels.
    /// </summary>
    [TypeDescriptionProvider(typeof(ColorTypeDescriptorProvider))]
    public class ColorTableViewModel : ColorVMBase
    {
        #region Variables

        /// <summary>
        /// Holds the localized names and integer values of DataTransformMethodType. GetColorSetting
        /// and CanApply treat a selected value of 3 as a user-defined break mapping.
        /// </summary>
        private KeyValueSelectorVm<string, int> _dataTransformVm = new KeyValueSelectorVm<string, int>();
        /// <summary>
        /// Clip-limit unit selector built from BreakType. A selected value of 0 keeps the limits as
        /// raw values; any other value shows them as percentages and stores them as fractions.
        /// UserDefinedBreakCutOffType returns this same instance.
        /// </summary>
        private KeyValueSelectorVm<string, int> _bandPassCutoffType = new KeyValueSelectorVm<string, int>();
        /// <summary>
        /// Break option list. GetBreakOptionIndex replaces its items with the option enum that
        /// matches the stored break unit.
        /// </summary>
        private KeyValueSelectorVm<string, int> _breakOptionsType = new KeyValueSelectorVm<string, int>();
        private KeyValueSelectorVm<string, int> _userDefinedCutOffType = new KeyValueSelectorVm<string, int>();
        private ColorSelectorVM _colorTableVm;
        /// <summary>
        /// Starts at one, and the IntervalInput setter caps it at 256.
        /// </summary>
        private uint _intervalInput = 1;
        private SimpleHistogramVM _histogramVm;
        private double _bandpassCutOffLowerLimit;
        private double _bandpassCutOffUpperLimit;
        private bool _isBandPassApplied;
        private bool _isClipLimitToTransparent;
        /// <summary>
        /// Transform read from the file under the name Transform1. When it is null, LoadGhxSettings
        /// picks the field and band from the raster itself instead of restoring stored color
        /// settings.
        /// </summary>
        private TeltaTro.RasterEngine.Models.RasterTransform _transform;
        /// <summary>
        /// Set true while the constructor loads saved settings, so the IntervalInput setter and the
        /// null color handlers don't write values back to the file mid-load.
        /// </summary>
        private bool _disableAutoApply;
        private ColorTableMoreOptions _colorTableMoreOptions;
        public System.Action SwitchToClassified;
        public bool SwitchToClassifiedFlag = false;
        public bool LoadHistogramFlag = false;
        private InputSelector _rasterInputSelector;
        /// <summary>
        /// Forwards this instance's property changes to ChildChangeListener_PropertyChanged,
        /// including dotted names such as RasterInputSelector.SelectedRaster. OnRequestCleanup
        /// unsubscribes it.
        /// </summary>
        public ChangeListener _childChangeListener;
        #endregion

        #region Constructor

        /// <summary>
        /// Passes a null file name. LoadGhxSettings returns at once for a null name.
        /// </summary>
        public ColorTableViewModel() : this(null)
        { }

        public ColorTableViewModel(string fileName, bool isdefaultHillShadeEnabled = false) : base(fileName, RenderStyleType.Pseudo, isdefaultHillShadeEnabled)
        {
            // Init builds the input selector and attaches the change listener before any of the
            // other setup below runs.
            Init();
            // The more-options object and the color selector must exist before PopulateData.
            // PopulateData fills the color selector and replaces the null color picker inside the
            // more-options object.
            _colorTableMoreOptions = new ColorTableMoreOptions();
            _colorTableVm = new ColorSelectorVM();
            // The histogram view model is given this instance, and LoadGhxSettings later reads its
            // width, height and break intervals.
            _histogramVm = new SimpleHistogramVM(this);
            HelpTopic = HelpTopic.ColorDetails;
            PopulateData();
            // Auto apply stays off while saved settings are loaded. Otherwise setting
            // IntervalInput or null color values from the file would write them straight back.
            _disableAutoApply = true;
            IRasterGhxOperation renderSvc = new RasterGhxOperation();
            _transform = renderSvc.GetRasterTransform(fileName, "Transform1");

            if (_transform != null)
            {
                // Statistics are loaded here only when a transform exists. Without one,
                // LoadGhxSettings first chooses the field and band and then loads the statistics
                // itself.
                LoadHistogramSettings(fileName);
            }
            LoadGhxSettings(fileName);
            // Subscribed after loading, so the user's later null color edits reach
            // ColorPropertyChanged and can trigger auto apply.
            ColorTableMoreOptions.NullColor.PropertyChanged += ColorPropertyChanged;
            // Color table selection changes are broadcast through ColorMediator whenever auto
            // apply is on.
            _colorTableVm.PropertyChanged += ColorTableVm_PropertyChanged;
            _disableAutoApply = false;
        }

        /// <summary>
        /// Preapre data transform methods and color tables for binding in the UI
        /// </summary>
        private void PopulateData()
        {
            // Each enum value becomes a pair: its localized resource text, looked up by the enum
            // member name, and its integer value.
            var dataTransformList = Enum.GetValues(typeof(DataTransformMethodType)).Cast<Enum>().Select(e => new KeyValuePair<string, int>(Strings.ResourceManager.GetString(e.ToString()), Convert.ToInt32(e)));
            _dataTransformVm.SetValue(dataTransformList);
            // Histogram is the fallback when the preferred display mode matches none of the cases
            // below.
            var defDataTransform = DataTransformMethodType.Histogram;
            var preferences = RasterConfig.GetUserPreferences();
            CanInterpolate = preferences.Color.CanInterpolateSupport;
            switch (preferences.Handler.DisplayMode)
            {
                case DisplayMode.Custom:
                case DisplayMode.Histogram:
                    defDataTransform = DataTransformMethodType.Histogram;
                    break;
                case DisplayMode.Linear:
                    defDataTransform = DataTransformMethodType.Linear;
                    break;
                case DisplayMode.Logarithmic:
                    defDataTransform = DataTransformMethodType.Log;
                    break;
            }
            // Selects the list position whose value equals the chosen method. For example,
            // DisplayMode.Logarithmic selects the entry holding DataTransformMethodType.Log.
            _dataTransformVm.SelectedIndex = _dataTransformVm.ItemSource.IndexOf(_dataTransformVm.ItemSource.Where(Color => Color.Value == (int)defDataTransform).FirstOrDefault());

            var colorTables = RenderingHelper.LoadColorLookupTables();
            _colorTableVm.SetValue(colorTables);
            // The default color table is found by matching its display name against
            // ColorHelper.DefaultColorFile.
            _colorTableVm.SelectedIndex = _colorTableVm.ItemSource.IndexOf(_colorTableVm.ItemSource.Where(Color => Color.DisplayName == ColorHelper.DefaultColorFile).FirstOrDefault());

            // The clip-limit unit list and the user-defined break unit list are both built from
            // BreakType, so their positions line up.
            var bandPassValues = Enum.GetValues(typeof(BreakType)).Cast<Enum>().Select(e => new KeyValuePair<string, int>(Strings.ResourceManager.GetString(e.ToString()), Convert.ToInt32(e)));

            _bandPassCutoffType.SetValue(bandPassValues);

            var userDefinedCutOffTypes = Enum.GetValues(typeof(BreakType)).Cast<Enum>().Select(e => new KeyValuePair<string, int>(Strings.ResourceManager.GetString(e.ToString()), Convert.ToInt32(e)));

            _userDefinedCutOffType.SetValue( userDefinedCutOffTypes);

            var breakOptions = Enum.GetValues(typeof(BreakOptionsType)).Cast<Enum>().Select(e => new KeyValuePair<string, int>(Strings.ResourceManager.GetString(e.ToString()), Convert.ToInt32(e)));
            _breakOptionsType.SetValue(breakOptions);

            // A new picker replaces any earlier one. SetupNullColor(false) then detaches the
            // handler, sets the fill to white and disables the null color.
            ColorTableMoreOptions.NullColor = new NullColorPicker();
            SetupNullColor(false);
        }

        /// <summary>
        /// Browsable(false) keeps this flag out of the property grid. The IntervalInput setter and
        /// the null color handlers check it before applying.
        /// </summary>
        [Browsable(false)]
        public bool DisableAutoApply
        {
            get
            {
                return _disableAutoApply;
            }
            set
            {
                _disableAutoApply = value;
            }
        }

        /// <summary>
        /// Opens or activates the window for the chosen file. It then points the input selector at
        /// the matching raster from the global list; when no entry matches, SelectedRaster becomes
        /// null.
        /// </summary>
        protected override void RaiseInputFileSelected(string filename)
        {
            OnRequestAlreadyOpenedDocumentWindow(filename);
            RasterInputSelector.SelectedRaster = CommonVM.GlobalRasterContainer.GlobalRasterList.FirstOrDefault(x => x.FileName == filename);
        }

        [LocalizedCategory("Category_ColorTool")]
        [Browsable(true)]
        [LocalizedDescription("Common_InputFile_Description")]
        [LocalizedDisplayName("Common_InputFile")]
        public override InputSelector RasterInputSelector
        {
            get
            {
                return _rasterInputSelector;
            }
            set
            {
                _rasterInputSelector = value;
                NotifyPropertyChanged("RasterInputSelector");
            }
        }
        /// <summary>
        /// Initialize members of this instance
        /// </summary>
        private void Init()
        {
            // The constraints limit the selector to raster handler inputs with the supported field
            // types and list XML extensions. The selector is then created from them with its
            // browse button hidden.
            InputSelectorConstraints = new InputSelectorConstraints();
            InputSelectorConstraints.SupportedFieldTypes = _supportedFieldTypes;
            InputSelectorConstraints.SupportsOnlyRasterHandler = true;
            InputSelectorConstraints.ShowXMLExtns = true;
            _rasterInputSelector = new InputSelector(InputSelectorConstraints);
            _rasterInputSelector.IsBrowseButtonVisible = false;
            // Crate listener to listen to propert change events, events rised later will be propogated to input selector.
            AttachChildListener();
        }
        /// <summary>
        /// Forward all the property change events of GridParams object to Input 
        /// selector's property change events.
        /// </summary>
        private void AttachChildListener()
        {
            // Create(this) listens to this view model. The handler below receives property names,
            // including dotted paths for nested objects.
            _childChangeListener = ChangeListener.Create(this);

            _childChangeListener.PropertyChanged += this.ChildChangeListener_PropertyChanged;

            //This is the way to execute the validator to enable/disable browse button in input selector
            // classes.
            string err = ((IDataErrorInfo)this)[string.Empty];
        }

        /// <summary>
        /// Several of the checks below can run for one event because each is independent. All of
        /// them are skipped while EnablePropertyChngProcess is false.
        /// </summary>
        private void ChildChangeListener_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!EnablePropertyChngProcess)
                return;

            try
            {
                // A raster picked in the input selector is copied into SelectedRaster. Clearing
                // IsInitializing means a later SelectedRaster change switches the view model
                // context.
                if (e.PropertyName == "RasterInputSelector.SelectedRaster")
                {
                    SelectedRaster = RasterInputSelector.SelectedRaster;
                    IsInitializing = false;
                }

                if (e.PropertyName == "SelectedRaster")
                {
                    if (SelectedRaster != null)
                    {
                        // The render style stored for the file decides whether pseudo-color field
                        // and band data are rebuilt below.
                        var mode = ColorVMBase.GetRenderStyle(SelectedRaster?.FileName);
                        if (!IsInitializing)
                        {
                            // Processing is switched off around SetViewModelContext, so the
                            // property changes it raises are not handled here again.
                            EnablePropertyChngProcess = false;
                            SetViewModelContext(mode);
                            EnablePropertyChngProcess = true;
                        }

                        if (mode == RenderStyleType.Pseudo)
                        {
                            // With change events suppressed, the field and band filters are
                            // rebuilt. The field and band view models are then picked to match the
                            // stored selected indices, so the grid shows the file's active field
                            // and band.
                            DisablePropChangedEvent();
                            GridFieldBandInfo.SelectedRasterVm = SetFieldBandFilters();
                            SetActiveFieldBand(SelectedRaster?.FileName, mode);
                            GridFieldBandInfo.SelectedFieldVm = _gridFieldBandVm.SelectedRasterVm.FieldList.FirstOrDefault(x => x.FieldIndex == _gridFieldBandVm.SelectedFieldIndex);
                            GridFieldBandInfo.SelectedBandVm = _gridFieldBandVm.SelectedFieldVm.BandList.FirstOrDefault(x => x.BandIndex == _gridFieldBandVm.SelectedBandIndex);
                            EnablePropChangedEvent();
                            // The histogram receives the current clip limits once the field and
                            // band are set.
                            _histogramVm.InitBandPassValues(BandpassCutOffLowerLimit, BandpassCutOffUpperLimit);
                        }
                    }
                }

                // Every change other than IsValid reruns validation for that property name. The
                // returned error text is discarded.
                if (e.PropertyName != "IsValid")
                {
                    string err = ((IDataErrorInfo)this)[e.PropertyName];
                }

                if (e.PropertyName == "GridFieldBandInfo.SelectedFieldBand")
                {
                    // SelectedFieldBand changes are ignored when no raster is selected or while
                    // processing is off.
                    if (SelectedRaster == null || !EnablePropertyChngProcess)
                        return;

                    base.GridFieldBandInfo_PropertyChanged();

                    // When the map refresh succeeds, statistics are reloaded for the new field and
                    // band, the clip limits reset to its minimum and maximum, and the histogram
                    // redraws. For example, a band ranging from 10 to 250 gets limits of 10 and
                    // 250.
                    if (RefreshMap())
                    {
                        LoadHistogramSettings(SelectedRaster?.FileName);
                        BandpassCutOffLowerLimit = StatisticsInfo.Min;
                        BandpassCutOffUpperLimit = StatisticsInfo.Max;
                        HistogramVm.Invalidate();
                    }
                }
            }
            catch(Exception err)
            {
                // Both switches above turn off the same flag, so it is turned back on here.
                EnablePropertyChngProcess = true;
                // The error is logged and not rethrown.
                LogUtil.WriteLog(err);
                return;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Stores the value into the base class field without raising a change notification.
        /// </summary>
        [LocalizedCategory("Category_ColorTool")]
        [Browsable(true)]
        [LocalizedDescription("Color_DisplayMode_Description")]
        [LocalizedDisplayName("Color_DisplayMode")]
        public override KeyValueSelectorVm<string, byte> RGBDisplayModes
        {
            get
            {
                return rgbDisplayModes;
            }
            set
            {
                rgbDisplayModes = value;
            }
        }

        /// <summary>
        /// Handles the data related to the Field Band Info Grid Control
        /// This is only for the UI and no bindings are made to this datasource
        /// </summary>
        [LocalizedDescription("Field_Band_Description")]
        [LocalizedDisplayName("Field_Band")]
        [LocalizedCategory("Category_ColorTool")]
        [Browsable(true)]
        [PropertyId("ID_FieldBand")]
        public FieldBandInfoListSingleSelectVm GridFieldBandInfo
        {
            // Returns the base class field and band view model. ApplyColorChanges and
            // LoadHistogramSettings read the selected field and band indices from it.
            get
            {
                return _gridFieldBandVm;
            }
        }

        /// <summary>
        ///  Returns the selector that holds the list of color tables that will be added to the combo box drop down
        /// </summary>
        [LocalizedDescription("ColorTool_ColorTableDescription")]
        [LocalizedDisplayName("ColorTool_ColorTable")]
        [LocalizedCategory("Category_ColorTool")]
        [Browsable(true)]
        public ColorSelectorVM ColorTableVm
        {
            get { return _colorTableVm; }
        }

        /// <summary>
        /// Get the KeyValueSelectorVm<string,int> that holds the data transformation methods
        /// </summary>
        [LocalizedDescription("ColorTool_DataTransformationDescription")]
        [LocalizedDisplayName("ColorTool_DataTransformation")]
        [LocalizedCategory("ColorTool_LinearStretchOptions")]
        [Browsable(true)]
        public KeyValueSelectorVm<string, int> DataTransformVm
        {
            get { return _dataTransformVm; }
        }

        /// <summary>
        /// Gets or sets the flag that indicates whether bandpass is applied or not
        /// </summary>
        [LocalizedDescription("ColorTool_BandPassDescription")]
        [LocalizedDisplayName("ColorTool_BandPass")]
        [LocalizedCategory("ColorTool_LinearStretchOptions")]
        [Browsable(true)]
        public bool IsBandPassApplied
        {
            get
            {
                return _isBandPassApplied;
            }
            set
            {
                _isBandPassApplied = value;
                NotifyPropertyChanged(() => IsBandPassApplied);
            }
        }

        /// <summary>
        /// Get the cut off options to define the break type.
        /// </summary>
        [LocalizedDescription("ColorTool_CutoffsSpecsDescription")]
        [LocalizedDisplayName("ColorTool_CutoffsSpecs")]
        [LocalizedCategory("ColorTool_LinearStretchOptions")]
        [Browsable(true)]
        public KeyValueSelectorVm<string, int> BreakCutOffType
        {
            get { return _bandPassCutoffType; }
            // Also notifies UserDefinedBreakCutOffType, which returns this same object, and the
            // histogram's LinearStretchX1 and LinearStretchX2 names.
            set
            {
                _bandPassCutoffType = value;
                NotifyPropertyChanged(() => BreakCutOffType);
                NotifyPropertyChanged(() => UserDefinedBreakCutOffType);
                NotifyPropertyChanged(() => _histogramVm.LinearStretchX1);
                NotifyPropertyChanged(() => _histogramVm.LinearStretchX2);
            }
        }

        /// <summary>
        /// Lower limit of the origional band pass values
        /// </summary>
        [LocalizedDescription("ColorTool_LowerCutDescription")]
        [LocalizedDisplayName("ColorTool_LowerCut")]
        [LocalizedCategory("ColorTool_LinearStretchOptions")]
        [Browsable(false)]
        public double BandpassCutOffLowerLimit
        {
            get { return _bandpassCutOffLowerLimit; }
            // The UserDef alias is notified too, because UserDefBandpassCutOffLowerLimit reads
            // this value.
            set
            {
                _bandpassCutOffLowerLimit = value;
                NotifyPropertyChanged(() => BandpassCutOffLowerLimit);
                NotifyPropertyChanged(() => UserDefBandpassCutOffLowerLimit);
            }
        }

        /// <summary>
        /// Upper limit of the origional band pass values
        /// </summary>
        [LocalizedDescription("ColorTool_UpperCutDescription")]
        [LocalizedDisplayName("ColorTool_UpperCut")]
        [LocalizedCategory("ColorTool_LinearStretchOptions")]
        [Browsable(false)]
        public double BandpassCutOffUpperLimit
        {
            get { return _bandpassCutOffUpperLimit; }
            // The UserDef alias is notified too, because UserDefBandpassCutOffUpperLimit reads
            // this value.
            set
            {
                _bandpassCutOffUpperLimit = value;
                NotifyPropertyChanged(() => BandpassCutOffUpperLimit);
                NotifyPropertyChanged(() => UserDefBandpassCutOffUpperLimit);
            }
        }

        /// <summary>
        /// Gets or sets the minimum value of histogram
        /// </summary>
      
        [Browsable(false)]
        public double HistogramMin
        {
            // Falls back to 0 when no statistics are loaded. RevertToMinMaxSettings uses this
            // value as the absolute lower limit.
            get
            {
                if (StatisticsInfo != null)
                {
                    return StatisticsInfo.Min;
                }
                return 0;
            }
            // Assignments are ignored, and the value always comes from StatisticsInfo.
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the maximum value of histogram
        /// </summary>
      
        [Browsable(false)]
        public double HistogramMax
        {
            // Falls back to 0 when no statistics are loaded. RevertToMinMaxSettings uses this
            // value as the absolute upper limit.
            get
            {
                if (StatisticsInfo != null)
                {
                    return StatisticsInfo.Max;
                }
                return 0;
            }
            set { }
        }

        /// <summary>
        /// Gets or sets the flag that indicates whether lower and upper limit will be displayed as transparent or not
        /// </summary>
        [LocalizedDescription("ColorTool_TransparentDescription")]
        [LocalizedDisplayName("ColorTool_Transparent")]
        [LocalizedCategory("ColorTool_LinearStretchOptions")]
        [PropertyId("ID_ColorToolTransparent")]
        [Browsable(true)]
        public bool IsClipLimitToTransparent
        {
            get { return _isClipLimitToTransparent; }
            set
            {
                _isClipLimitToTransparent = value;
                NotifyPropertyChanged(() => IsClipLimitToTransparent);
            }
        }


        /// <summary>
        /// Property binding for User defined break cutoff options.
        /// It will hold the same value as the BreakCutOffType property
        /// </summary>
        /// 
        [LocalizedDescription("ColorTool_BreaksDefInDescription")]
        [LocalizedDisplayName("ColorTool_BreaksDefIn")]
        [LocalizedCategory("ColorTool_LinearStretchOptions")]
        [Browsable(true)]
        public KeyValueSelectorVm<string, int> UserDefinedBreakCutOffType
        {
            // Returns the BreakCutOffType selector itself, so changing the user-defined break unit
            // also changes the clip-limit unit.
            get
            {
                return BreakCutOffType;
            }
        }

        /// <summary>
        /// Handles all the options related to the user defined break options
        /// </summary>
        [LocalizedDescription("ColorTool_BreakOptionsDescription")]
        [LocalizedDisplayName("ColorTool_BreakOptions")]
        [LocalizedCategory("ColorTool_LinearStretchOptions")]
        [Browsable(true)]
        public KeyValueSelectorVm<string, int> BreakOptions
        {
            get { return _breakOptionsType; }
            set
            {
                _breakOptionsType = value;
                NotifyPropertyChanged("BreakOptions");
            }
        }

        /// <summary>
        /// handles the user entered values for interval values for the user defined break
        /// </summary>
        [LocalizedDescription("ColorTool_IntervalsDescription")]
        [LocalizedDisplayName("ColorTool_Intervals")]
        [LocalizedCategory("ColorTool_LinearStretchOptions")]
        [PropertyId("ID_ColorToolIntervals")]
        [ErrorMessage("ValidationRules_Invalid_Value")] //UIValidationMessage
        [Browsable(true)]
        public uint IntervalInput
        {
            get
            {
                return _intervalInput;
            }
            set
            {
                // An unchanged value returns before any notification or apply.
                if (value == _intervalInput)
                    return;
                // Values above 256 are capped, so 300 becomes 256. The cap runs after the equality
                // check, so assigning 300 when 256 is already stored still notifies and may apply.
                if (value > 256)
                    value = 256;

                // The histogram's copy of the interval count is updated only when a histogram view
                // model is set.
                if (_histogramVm != null)
                {
                    _histogramVm.IntervalInput = value;
                }
                _intervalInput = value;
                NotifyPropertyChanged("IntervalInput");
                // The histogram fill brushes are notified by name, so their bindings are read
                // again after the count changes.
                NotifyPropertyChanged(() => _histogramVm.FlexibleFillBrush);
                NotifyPropertyChanged(() => _histogramVm.RectangleFillBrush);

                // The new interval count is written to the file only when auto apply is on and
                // loading is not in progress.
                if (AutoApply && !DisableAutoApply)
                {
                    ApplyColorChanges();
                }
            }
        }

        /// <summary>
        /// Handles the booleans for the interpolation of the colors
        /// </summary>
        [LocalizedDescription("ColorTool_InterpolateDescription")]
        [LocalizedDisplayName("ColorTool_Interpolate")]
        [LocalizedCategory("ColorTool_LinearStretchOptions")]
        [Browsable(true)]
        public bool CanInterpolate
        {
            // Starts from the user preference in PopulateData and is overwritten by a saved
            // transform's user-defined breaks. When it is true, CanApply needs at least two break
            // intervals.
            get
            {
                return _interpolate;
            }
            set
            {
                _interpolate = value;
                NotifyPropertyChanged("CanInterpolate");
            }
        }

        private bool _interpolate;

        [LocalizedDescription("ColorTool_LowerCutDescription")]
        [LocalizedDisplayName("ColorTool_LowerCut")]
        [LocalizedCategory("ColorTool_LinearStretchOptions")]
        [Browsable(false)]
        public double UserDefBandpassCutOffLowerLimit
        {
            // Alias of BandpassCutOffLowerLimit. Setting it raises notifications for both names.
            get { return BandpassCutOffLowerLimit; }
            set
            {
                BandpassCutOffLowerLimit = value;
            }
        }

        [LocalizedDescription("ColorTool_UpperCutDescription")]
        [LocalizedDisplayName("ColorTool_UpperCut")]
        [LocalizedCategory("ColorTool_LinearStretchOptions")]
        [Browsable(false)]
        public double UserDefBandpassCutOffUpperLimit
        {
            get
            {
                return BandpassCutOffUpperLimit;
            }
            set
            {
                BandpassCutOffUpperLimit = value;
            }
        }

        [LocalizedDescription("ColorTool_TransparentDescription")]
        [LocalizedDisplayName("ColorTool_Transparent")]
        [LocalizedCategory("ColorTool_LinearStretchOptions")]
        [Browsable(true)]
        public bool UserDefIsClipLimitToTransparent
        {
            // Reads and writes the shared clip transparency flag. The setter notifies
            // IsClipLimitToTransparent through the shared property and then this alias name.
            get { return IsClipLimitToTransparent; }
            set
            {
                IsClipLimitToTransparent = value;
                NotifyPropertyChanged("UserDefIsClipLimitToTransparent");
            }
        } 
        
        [LocalizedDescription("ColorTool_UserDefRemapBreaks_Description")]
        [LocalizedDisplayName("ColorTool_UserDefRemapBreaks")]
        [LocalizedCategory("ColorTool_LinearStretchOptions")]
        [Browsable(true)]
        public bool UserDefRemapBreaks
        {
            // Stored on the histogram view model, not in this class.
            get { return _histogramVm.RemapBreaks; }
            set 
            {
                _histogramVm.RemapBreaks = value;
                NotifyPropertyChanged("UserDefRemapBreaks");
            }
        }
        /// <summary>
        /// The empty description and display name leave the histogram without a label in the
        /// property grid.
        /// </summary>
        [Description("")]
        [DisplayName("")]
        [Browsable(true)]
        [LocalizedCategory("ColorTool_Histogram")]
        public SimpleHistogramVM HistogramVm
        {
            get { return _histogramVm; }
            set { _histogramVm = value; NotifyPropertyChanged("HistogramVm"); }
        }

        [Browsable(false)]
        public TeltaTro.RasterEngine.IO.Statistics StatisticsInfo
        {
            get { return _statisticsInfo; }
            // Stores the statistics and hands them to HistogramPointsManager. When histogram bins
            // exist, MaxCount becomes the tallest bin and is passed to the manager as well; for
            // example, bin counts 3, 17 and 5 give 17.
            set
            {
                _statisticsInfo = value;
                HistogramPointsManager.Stats = value;
                if (_statisticsInfo.EwHistogram != null)
                {
                    MaxCount = (uint)(_statisticsInfo != null ? _statisticsInfo.EwHistogram.Select(bin => bin.Count).ToList().Max() : 0);
                    HistogramPointsManager.MaxCount = MaxCount;
                }
            }
        }
        private TeltaTro.RasterEngine.IO.Statistics _statisticsInfo;
        private uint _maxCount;

        [Browsable(false)]
        public uint MaxCount
        {
            get { return _maxCount; }
            set
            {
                _maxCount = value;
                NotifyPropertyChanged(() => MaxCount);
            }
        }

        /// <summary>
        /// Returns null when no color selector exists. GetColorSetting saves its DisplayName as the
        /// palette name.
        /// </summary>
        [Browsable(false)]
        public TeltaTro.RasterEngine.UI.Helpers.ColorLookup SelectedColorTable
        {
            get
            {
                return _colorTableVm?.SelectedValue;
            }
        }

        [Browsable(false)]
        public bool IsHillShadeEnabled
        {
            // True only when a stored transform has hill shade options with the enabled flag set.
            get
            {
                return _transform != null && _transform.HillShadeOptions != null && _transform.HillShadeOptions.IsHillShadeEnabled;
            }
        }

        #endregion

        #region More options info sample

        /// <summary>
        /// ExpandableObjectConverter lets the property grid expand the nested options object in
        /// place.
        /// </summary>
        [LocalizedDescription("Toggle_MoreOptions_Description")]
        [LocalizedDisplayName("Toggle_MoreOptions")]
        [LocalizedCategory("Category_ColorTool")]
        [Browsable(true)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [CustomTypeEditor(null, global::TeltaTro.RasterEngine.UI.Controls.ItemDisplayPanelType.ExpandableDetails)]
        public ColorTableMoreOptions ColorTableMoreOptions
        {
            get { return _colorTableMoreOptions; }
            set { _colorTableMoreOptions = value; }
        }

        /// <summary>
        /// IsEnabled and UnderviewInterpolationMethods changes apply at once, and a FillColor
        /// change applies only when it differs from PrevColor. Every path needs auto apply on,
        /// loading finished and at least one raster in the combined list.
        /// </summary>
        private void ColorPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsEnabled")
            {
                if (AutoApply && !DisableAutoApply && _rasterInputSelector.CombinedRasterList.Count > 0)
                {
                    OnPropertyWindowApply();
                }
            }
            else if (e.PropertyName == "FillColor")
            {
                if (AutoApply && !DisableAutoApply && _rasterInputSelector.CombinedRasterList.Count > 0)
                {
                    // Comparing against PrevColor skips the apply when the picker reports the same
                    // color again.
                    if (!ColorTableMoreOptions.NullColor.PrevColor.Value.Equals(ColorTableMoreOptions.NullColor.FillColor))
                    {
                        OnPropertyWindowApply();
                    }
                }
            }
            else if (e.PropertyName == "UnderviewInterpolationMethods")
            {
                if (AutoApply && !DisableAutoApply && _rasterInputSelector.CombinedRasterList.Count > 0)
                {
                    OnPropertyWindowApply();
                }
            }
        }


        /// <summary>
        /// Applies when a selector's SelectedIndex changes, under the same auto apply, loading and
        /// raster-count conditions as the null color handler.
        /// </summary>
        private void UnderviewInterpolationMethodChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedIndex")
            {
                if (AutoApply && !DisableAutoApply && _rasterInputSelector.CombinedRasterList.Count > 0)
                {
                    OnPropertyWindowApply();
                }
            }
        }

        private RelayCommand _propertyWindowApplyCommand;
        [Browsable(false)]
        public ICommand ProcessCommand
        {
            get
            {
                // The command is created once, on first read. Executing it applies the current
                // settings, and CanApply decides whether it is enabled.
                if (_propertyWindowApplyCommand == null)
                {
                    _propertyWindowApplyCommand = new RelayCommand(param =>
                    {
                        OnPropertyWindowApply();
                    },
                    param =>
                    {
                        return CanApply();
                    });
                }
                return _propertyWindowApplyCommand;
            }
        }

        /// <summary>
        /// Manual apply is disabled while auto apply is on. With data transform value 3,
        /// interpolation needs at least two break intervals and no interpolation needs at least
        /// one; for example, one interval with CanInterpolate true returns false. Beyond that, a
        /// selected raster and no validation errors are required.
        /// </summary>
        protected override bool CanApply()
        {
            if (AutoApply)
                return false;
            if (DataTransformVm.SelectedValue.Value == 3)
            {
                if (CanInterpolate)
                {
                    if (HistogramVm.UserDefinedBreakIntervals.Count < 2)
                        return false;
                }
                else
                {
                    if (HistogramVm.UserDefinedBreakIntervals.Count == 0)
                        return false;
                }
            }

            return _rasterInputSelector.SelectedRaster != null && !HasError;
        }

        private void OnPropertyWindowApply()
        {
            // No file name is passed, so the changes go to the selected raster's file.
            ApplyColorChanges();
        }
        #endregion


        #region Public methods

        /// <summary>
        /// Pass-through to the histogram view model. LoadGhxSettings uses it to turn break option
        /// events off while it changes BreakOptions.
        /// </summary>
        private void DisableBreakOptionEvents()
        {
            HistogramVm.DisableBreakOptionEvents();
        }

        private void EnableBreakOptionEvents()
        {
            HistogramVm.EnableBreakOptionEvents();
        }

        /// <summary>
        /// Walks the levels from the highest index down to 0 and returns the first whose bounding
        /// box area is at least 1048576. For example, with an area of 262144 at level 3 and 2097152
        /// at level 2, it returns 2. It returns 0 when no level is large enough.
        /// </summary>
        private int SelectStatsResolution(IRasterDataset ds, int fieldId, int eventId = 0)
        {
            {
                for (var imgLevel = ds.Info.FieldInfo[fieldId].EventInfo[eventId].LevelInfo.Count - 1; imgLevel >= 0; imgLevel--)
                {
                    long xSide = ds.Info.FieldInfo[fieldId].EventInfo[eventId].LevelInfo[imgLevel].BoundingBox.XMax - ds.Info.FieldInfo[fieldId].EventInfo[eventId].LevelInfo[imgLevel].BoundingBox.XMin;
                    long ySide = ds.Info.FieldInfo[fieldId].EventInfo[eventId].LevelInfo[imgLevel].BoundingBox.YMax - ds.Info.FieldInfo[fieldId].EventInfo[eventId].LevelInfo[imgLevel].BoundingBox.YMin;
                    if (xSide * ySide >= 1048576L) // Product of XSide and YSide should be approximately between 1024*1024 and 2048*2048
                        return imgLevel;
                }
            }
            return 0;
        }

        /// <summary>
        /// Opens the file read-only, fetches statistics for the selected field and band and builds
        /// the histogram, closing the dataset in every case. If opening or the first request
        /// throws, the error is logged and StatisticsInfo keeps its earlier value.
        /// </summary>
        private void LoadHistogramSettings(string fileName)
        {
            IRasterDataset imgDS = null;
            try
            {
                uint fieldIndex = 0;
                uint BandIndex = 0;
                int statsRes = 0;

                // Field and band come from the grid selection, so callers set SelectedFieldIndex
                // and SelectedBandIndex first, as LoadGhxSettings does.
                fieldIndex = _gridFieldBandVm.SelectedFieldIndex;
                BandIndex = _gridFieldBandVm.SelectedBandIndex;

                IRasterOpenArgs imgdsopen = new RasterOpenArgs();
                imgdsopen.AccessMode = RasterAccessMode.Read;
                imgdsopen.CacheMode = RasterCacheMode.Cache_By_ImageBlocks;
                imgDS = RasterDatasetFactory.Open(fileName, imgdsopen);

                // The first request asks for exact statistics at level 0.
                StatisticsInfo = imgDS.GetStatistics(fieldIndex, BandIndex, 0, RasterStatisticsMode.Exact, false, uint.MaxValue, null);
                // When the returned mode is neither Exact nor Estimate, statistics are requested
                // again at a level chosen by SelectStatsResolution, with the fifth argument set to
                // true.
                if (StatisticsInfo.StatsMode != RasterStatisticsMode.Exact && StatisticsInfo.StatsMode != RasterStatisticsMode.Estimate)
                {
                    statsRes = SelectStatsResolution(imgDS, (int)fieldIndex);
                    StatisticsInfo = imgDS.GetStatistics(fieldIndex, BandIndex, statsRes, RasterStatisticsMode.Exact, true, uint.MaxValue, null);
                }
                // GenerateHistogram works from the Stats that the StatisticsInfo setter handed to
                // HistogramPointsManager.
                HistogramPointsManager.GenerateHistogram(true);
            }
            catch (Exception err)
            {
                LogUtil.WriteLog(err);
            }
            finally
            {
                if(imgDS != null)
                    imgDS.Close(null);
            }
        }

        /// <summary>
        /// Without a stored transform, this only picks a field and band and loads statistics. With
        /// one, it restores palette, data transform, clip limits, null color and user-defined
        /// breaks. It finishes by applying settings when auto apply is on and the file isn't
        /// already rendered as pseudo-color.
        /// </summary>
        private void LoadGhxSettings(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return;
            RenderSettingInfo renderInfo = null;
            IRasterGhxOperation renderSvc = new RasterGhxOperation();
            renderInfo = renderSvc.GetRenderStyle(fileName);

            #region default filed band settings load
            // Without a stored transform, a pseudo render style supplies the field and band.
            // Otherwise the first single-valued field and its single-valued band are used.
            if (_transform == null)
            {
                if (renderInfo != null && renderInfo.ActiveRenderStyleType.Equals(RenderStyleType.Pseudo))
                {
                    _gridFieldBandVm.SelectedFieldIndex = (uint)renderInfo.RenderStyleDefinitionInfo[RenderComponent.Pseudo].FieldId;
                    _gridFieldBandVm.SelectedBandIndex = (uint)renderInfo.RenderStyleDefinitionInfo[RenderComponent.Pseudo].BandId;
                }
                else
                {
                    using (RasterInfo rasInfo = RasterInfo.GetRasterInfo(fileName))
                    {
                        RasterFieldInfo activeField = rasInfo.FieldInfo.FirstOrDefault(x => x.Type.Equals(RasterFieldType.Field_Single));
                        if (activeField != null)
                        {
                            _gridFieldBandVm.SelectedFieldIndex = (uint)rasInfo.FieldInfo.IndexOf(activeField);
                            _gridFieldBandVm.SelectedBandIndex = (uint)activeField.BandInfo.IndexOf((activeField.BandInfo.FirstOrDefault(x => x.BandType.Equals(RasterBandType.Single))));
                        }
                        else
                        {
                            // With no single-valued field, the imagery field's red band is chosen,
                            // or its first band when it has no red band. The field index is not
                            // changed in this branch.
                            activeField = rasInfo.FieldInfo.FirstOrDefault(x => x.Type.Equals(RasterFieldType.Imagery));
                            _gridFieldBandVm.SelectedBandIndex = (uint)activeField.BandInfo.IndexOf((activeField.BandInfo.FirstOrDefault(x => x.BandType.Equals(RasterBandType.Red)) ?? activeField.BandInfo[0]));
                        }
                    }
                }
                // Statistics are loaded after the field and band are chosen. The clip limits are
                // written to the backing fields, so no change notifications fire.
                LoadHistogramSettings(fileName);
                if (StatisticsInfo != null)
                {
                    _bandpassCutOffLowerLimit = StatisticsInfo.Min;
                    _bandpassCutOffUpperLimit = StatisticsInfo.Max;
                }
            }
            #endregion

            #region Color settings load
            if (_transform != null)
            {
                // The palette match ignores case, so a stored name that differs only in letter
                // case still selects the table.
                if (!string.IsNullOrEmpty(_transform.PaletteName))
                {
                    var colorTableIndex = this.ColorTableVm.ItemSource.IndexOf(this.ColorTableVm.ItemSource.FirstOrDefault(x => x.DisplayName.ToLower().Equals(_transform.PaletteName.ToLower())));
                    this.ColorTableVm.SelectedIndex = colorTableIndex;
                }
                // The data transform index is looked up from the stored method's name.
                DataTransformVm.SelectedIndex = DataTransformMethods.GetMatchingIndex(_transform.DataTransformMethod.ToString());
                this.ColorTableMoreOptions.IsReverseTransformation = _transform.IsReverse;
                IsClipLimitToTransparent = _transform.AreClipLimitsTransparent;
                IsBandPassApplied = _transform.IsClipLimitsEnabled;
                if (renderInfo != null)
                {
                    if (renderInfo.ActiveRenderStyleType.Equals(RenderStyleType.Pseudo))
                    {
                        _gridFieldBandVm.SelectedFieldIndex = (uint)renderInfo.RenderStyleDefinitionInfo[RenderComponent.Pseudo].FieldId;
                        _gridFieldBandVm.SelectedBandIndex = (uint)renderInfo.RenderStyleDefinitionInfo[RenderComponent.Pseudo].BandId;
                    }
                }
                // The stored unit becomes the clip-limit selector index, and that index decides
                // the scaling below.
                BreakCutOffType.SelectedIndex = (int)_transform.ClipLimitsDefinedIn;
                double bp1 = _transform.BP1;
                double bp2 = _transform.BP2;
                // Non-absolute limits are stored as fractions and shown as percentages, so BP1
                // 0.02 and BP2 0.98 display as 2 and 98. GetColorSetting divides by 100 to reverse
                // this.
                if (_bandPassCutoffType.SelectedIndex != 0)
                {
                    BandpassCutOffLowerLimit = bp1 * 100;
                    BandpassCutOffUpperLimit = bp2 * 100;
                }
                else
                {
                    BandpassCutOffLowerLimit = bp1;
                    BandpassCutOffUpperLimit = bp2;
                }


                // Two zero limits are replaced by the histogram minimum and maximum, or by 0 and
                // 100 for percentage units.
                if (BandpassCutOffLowerLimit == 0 && BandpassCutOffUpperLimit == 0)
                {
                    RevertToMinMaxSettings();
                }

                // The null color handler is detached while the picker is set from the file, so
                // these assignments don't trigger auto apply. It is reattached afterwards.
                ColorTableMoreOptions.NullColor.PropertyChanged -= ColorPropertyChanged;

                if (_transform.NullClr != null)
                {
                    ColorTableMoreOptions.NullColor.IsEnabled = _transform.NullClr.IsNullColorVisible;
                    ColorTableMoreOptions.NullColor.PrevColor = null;
                    ColorTableMoreOptions.NullColor.FillColor = _transform.NullClr.ColorValue;
                    // A visible white null color is loaded as a disabled white color.
                    if (_transform.NullClr.IsNullColorVisible && _transform.NullClr.ColorValue == global::System.Windows.Media.Colors.White)
                    {
                        ColorTableMoreOptions.NullColor.FillColor = global::System.Windows.Media.Colors.White;
                        ColorTableMoreOptions.NullColor.IsEnabled = false;
                    }
                }
                else
                {
                    ColorTableMoreOptions.NullColor.FillColor = Colors.White;
                    ColorTableMoreOptions.NullColor.IsEnabled = false;
                }

                ColorTableMoreOptions.NullColor.PropertyChanged += ColorPropertyChanged;

                // A user-defined mapping forces data transform index 3. The break table is then
                // rebuilt from the stored break values and colors.
                if (_transform.IsUserDefinedMapping)
                {
                    List<double> breakValues = new List<double>();
                    List<Color> breakColors = new List<Color>();
                    DataTransformVm.SelectedIndex = 3;

                    if (_transform.UserDefinedBreaks != null && _transform.UserDefinedBreaks.UserdefinedBreakDetails != null)
                    {
                        foreach (var intervalval in _transform.UserDefinedBreaks.UserdefinedBreakDetails)
                        {
                            // Each break value goes through an en-US string and back, so one
                            // culture both formats and parses it.
                            breakValues.Add(double.Parse(intervalval.BreakValue.ToString(global::System.Globalization.CultureInfo.GetCultureInfo("en-US")), global::System.Globalization.CultureInfo.GetCultureInfo("en-US")));
                            breakColors.Add(intervalval.ColorValue);
                        }
                        // A histogram that has no width yet (0) is laid out at width 256.
                        double width = HistogramVm.HistogramWidth;
                        if (HistogramVm.HistogramWidth == 0)
                        {
                            width = 256;
                        }
                        UserDefinedBreakCutOffType.SelectedIndex = (int)_transform.UserDefinedBreaks.UserDefinedBreakType;
                        // Break option events are off while BreakOptions is rebuilt and selected.
                        // Without a stored option name, index 2 is used.
                        DisableBreakOptionEvents();

                        if (_transform.UserDefinedBreaks.BreakOptionType != null)
                        {
                            BreakOptions.SelectedIndex = GetBreakOptionIndex(_transform);
                        }
                        else
                        {
                            BreakOptions.SelectedIndex = 2;
                        }

                        EnableBreakOptionEvents();
                        // Break table filling is suppressed while IntervalInput is set. The table
                        // is filled from the stored breaks further down.
                        _histogramVm.DisableBreakTableFill = true;
                        IntervalInput = _transform.UserDefinedBreaks.NumIntervals;
                        // A stored count of 0 with option index 2 is derived from the breaks, so 6
                        // stored break values give 5 intervals.
                        if (IntervalInput == 0 && BreakOptions.SelectedIndex == 2)
                        {
                            IntervalInput = (uint)(_transform.UserDefinedBreaks.UserdefinedBreakDetails.Count - 1);
                        }
                        _histogramVm.DisableBreakTableFill = false;
                        CanInterpolate = _transform.UserDefinedBreaks.CanInterpolate;
                        HistogramPointsManager.Width = width;
                        HistogramPointsManager.Height = HistogramVm.HistogramHeight;
                        // The histogram is generated before FillBreakTableFromGhx places the
                        // stored breaks on it.
                        HistogramPointsManager.GenerateHistogram(true);
                        HistogramVm.FillBreakTableFromGhx(breakValues, breakColors, breakValues.Count, _transform.UserDefinedBreaks.UserDefinedBreakType, true);
                        if (this.ColorTableMoreOptions.IsReverseTransformation)
                        {
                            // In reverse mode, the loaded break colors are reversed to match the
                            // saved order.
                            HistogramVm.ReverseColorValuesForBreakTable();
                        }
                    }
                }
                
            }
            if (_isAutoApply)
            {
                // Only files without a stored pseudo render style are written here. Passing the
                // file name lets ApplyColorChanges add default hill shade options.
                if (renderInfo == null || renderInfo.ActiveRenderStyleType != RenderStyleType.Pseudo)
                {
                    ApplyColorChanges(fileName);
                }
            }
            #endregion
        }

        /// <summary>
        /// Updates the interval input and break options from the user defined breaks
        /// </summary>
        public void ChangeIntervalInput()
        {
            // Break table filling and option events are off while the interval count and option
            // change. Afterwards the table is replaced with the user's intervals.
            _histogramVm.DisableBreakTableFill = true;
            _histogramVm.DisableBreakOptionEvents();
            // Setting IntervalInput can write to the file when auto apply is on and not disabled.
            IntervalInput = (uint)_histogramVm.UserDefinedBreakIntervals.Count;
            // For unit index 0, the options form groups of three, and the first two of each group
            // move to the third; for example, 3 or 4 becomes 5. Options 9 and 10 become 11 and the
            // interval count drops by one, so 4 intervals become 3. Unit indexes 1 and 2 select
            // option 2.
            if (UserDefinedBreakCutOffType.SelectedIndex == 0)
            {
                if (BreakOptions.SelectedIndex == 0 || BreakOptions.SelectedIndex == 1)
                {
                    BreakOptions.SelectedIndex = 2;
                }
                else if (BreakOptions.SelectedIndex == 3 || BreakOptions.SelectedIndex == 4)
                {
                    BreakOptions.SelectedIndex = 5;
                }
                else if (BreakOptions.SelectedIndex == 6 || BreakOptions.SelectedIndex == 7)
                {
                    BreakOptions.SelectedIndex = 8;
                }
                else if (BreakOptions.SelectedIndex == 9 || BreakOptions.SelectedIndex == 10)
                {
                    BreakOptions.SelectedIndex = 11;
                    IntervalInput = (uint)(_histogramVm.UserDefinedBreakIntervals.Count - 1);
                }
            }
            else if (UserDefinedBreakCutOffType.SelectedIndex == 1)
            {
                BreakOptions.SelectedIndex = 2;
            }
            else if (UserDefinedBreakCutOffType.SelectedIndex == 2)
            {
                BreakOptions.SelectedIndex = 2;
            }

            // The break table is cleared and refilled from a copy of the user-defined intervals.
            _histogramVm.BreakTableInfo.Clear();

            _histogramVm.BreakTableInfo.AddRange(_histogramVm.UserDefinedBreakIntervals.ToList());
            _histogramVm.DisableBreakTableFill = false;
            _histogramVm.EnableBreakOptionEvents();
        }

        /// <summary>
        /// Set to the max-min values for the upper and lower limit of the plot
        /// </summary>
        public void RevertToMinMaxSettings()
        {
            // The selected index is cast straight to BreakType. Absolute limits take the
            // statistics range, such as 10 to 250, and any other unit takes 0 to 100 percent.
            BreakType breakType = (BreakType)BreakCutOffType.SelectedIndex;
            if(breakType == BreakType.Absolute)
            {
                BandpassCutOffLowerLimit = HistogramMin;
                BandpassCutOffUpperLimit = HistogramMax;
            }
            else
            {
                BandpassCutOffLowerLimit = 0.0;
                BandpassCutOffUpperLimit = 100;
            }
        }

        /// <summary>
        /// Reloads BreakOptions with the option list for the stored break unit. It returns the
        /// stored option's enum value as the index to select, which equals its list position when
        /// the enum values run 0, 1, 2 and so on.
        /// </summary>
        private int GetBreakOptionIndex(RasterTransform transform)
        {
            int index = 0;
            IEnumerable<KeyValuePair<string, int>> bandPassValues = null;
            switch (transform.UserDefinedBreaks.UserDefinedBreakType)
            {
                case BreakType.Absolute:
                    bandPassValues = Enum.GetValues(typeof(BreakOptionsType)).Cast<Enum>().Select(e => new KeyValuePair<string, int>(Strings.ResourceManager.GetString(e.ToString()), Convert.ToInt32(e)));
                    index = (int)Enum.Parse(typeof(BreakOptionsType), transform.UserDefinedBreaks.BreakOptionType);
                    break;
                case BreakType.Percentage:
                    bandPassValues = Enum.GetValues(typeof(PercentageBreakOptionsType)).Cast<Enum>().Select(e => new KeyValuePair<string, int>(Strings.ResourceManager.GetString(e.ToString()), Convert.ToInt32(e)));
                    index = (int)Enum.Parse(typeof(PercentageBreakOptionsType), transform.UserDefinedBreaks.BreakOptionType);
                    break;
                case BreakType.Percentile:
                    bandPassValues = Enum.GetValues(typeof(PercentileBreakOptionsType)).Cast<Enum>().Select(e => new KeyValuePair<string, int>(Strings.ResourceManager.GetString(e.ToString()), Convert.ToInt32(e)));
                    index = (int)Enum.Parse(typeof(PercentileBreakOptionsType), transform.UserDefinedBreaks.BreakOptionType);
                break;
            }
            // Existing items are removed before the unit-specific list is set.
            BreakOptions.RemoveAll();
            BreakOptions.SetValue(bandPassValues);
            return index;
        }

        /// <summary>
        /// Builds the transform to save, starting from the one stored in the file, or from a new
        /// one when none is stored. Members not assigned below keep their stored values. Color,
        /// clip and null color settings, and for value 3 the break settings, are overwritten from
        /// the UI.
        /// </summary>
        private TeltaTro.RasterEngine.Models.RasterTransform GetColorSetting(string fileName = null)
        {
            fileName = fileName ?? SelectedRaster?.FileName;
            var renderSvc = new RasterGhxOperation();
            TeltaTro.RasterEngine.Models.RasterTransform rasterHandler = renderSvc.GetRasterTransform(fileName, "Transform1");
            if (rasterHandler == null)
            {
                rasterHandler = new TeltaTro.RasterEngine.Models.RasterTransform();
            }
            rasterHandler.IsUserDefinedMapping = false;
            if (_dataTransformVm.SelectedValue.Value == 3)
            {
                rasterHandler.IsUserDefinedMapping = true;
                // Breaks are collected only when the histogram reports no reverse change.
                // Otherwise the breaks already in the stored transform stay.
                if (!HistogramVm.IsReverseChanged)
                {
                    GetUserDefinedBreaksSettings(rasterHandler);
                }
            }


            // Unit value 0 keeps the limits as raw values. Other units divide the shown
            // percentages by 100, so 2 and 98 become 0.02 and 0.98.
            double lowerValue = _bandPassCutoffType.SelectedValue.Value == 0 ? _bandpassCutOffLowerLimit : _bandpassCutOffLowerLimit / 100;
            double upperValue = _bandPassCutoffType.SelectedValue.Value == 0 ? _bandpassCutOffUpperLimit : _bandpassCutOffUpperLimit / 100;


            if (_bandPassCutoffType.SelectedValue.Value != 0)
            {
                // The range check runs after the division by 100. For example, a shown 150 becomes
                // 1.5, which is reset.
                if (lowerValue < 0 || lowerValue > 1)
                {
                    lowerValue = 0.0;
                }
            }
            
            // An upper fraction outside 0 to 1 resets to 1, so a shown 250 becomes 2.5 and then
            // 1.0.
            if (_bandPassCutoffType.SelectedValue.Value != 0)
            {
                if (upperValue < 0 || upperValue > 1)
                {
                    upperValue = 1.0;
                }
            }
            rasterHandler.ClipLimitsDefinedIn = (BreakType)_bandPassCutoffType.SelectedValue.Value;
            rasterHandler.BP1 = lowerValue;
            rasterHandler.BP2 = upperValue;
            rasterHandler.DataTransformMethod = (DataTransformMethodType)_dataTransformVm.SelectedValue.Value;
            rasterHandler.IsClipLimitsEnabled = _isBandPassApplied;
            rasterHandler.IsReverse = ColorTableMoreOptions.IsReverseTransformation;
            rasterHandler.AreClipLimitsTransparent = _isClipLimitToTransparent;
            rasterHandler.PaletteName = SelectedColorTable.DisplayName;
            // A transform without a null color gets one before the picker's color and visibility
            // are copied into it.
            if (rasterHandler.NullClr == null)
            {
                rasterHandler.NullClr = new NullColor();
            }

            rasterHandler.NullClr.ColorValue = ColorTableMoreOptions.NullColor.FillColor;
            rasterHandler.NullClr.IsNullColorVisible = ColorTableMoreOptions.NullColor.IsEnabled;


            return rasterHandler;
        }
        /// <summary>
        /// With intervals present, this writes a leading entry at the first interval's minimum plus
        /// one entry per interval at its IntervalValue, so N intervals give N+1 entries. With no
        /// intervals, it only creates default options when the transform has none.
        /// </summary>
        private void GetUserDefinedBreaksSettings(RasterTransform rasterHandler)
        {
            if (HistogramVm.UserDefinedBreakIntervals?.Count > 0)
            {
                rasterHandler.IsUserDefinedMapping = true;
                rasterHandler.UserDefinedBreaks = new UserDefinedColorOptions();
                rasterHandler.UserDefinedBreaks.UserdefinedBreakDetails = new List<ColorTable>();
                rasterHandler.UserDefinedBreaks.UserdefinedBreakDetails.Clear();
                rasterHandler.UserDefinedBreaks.CanInterpolate = CanInterpolate;
                rasterHandler.UserDefinedBreaks.CanRGB = true;
                var ct = new ColorTable();
                var node = HistogramVm.UserDefinedBreakIntervals[0];
                ct.BreakValue = node.MinIntervalValue;

                // In reverse mode colors are taken from the end. For intervals colored A, B and C,
                // the leading entry gets C and the loop assigns C, B, A.
                if (ColorTableMoreOptions.IsReverseTransformation)
                {
                    node = HistogramVm.UserDefinedBreakIntervals[HistogramVm.UserDefinedBreakIntervals.Count - 1];
                }
                ct.ColorValue = global::System.Windows.Media.Color.FromArgb(node.ColorValue.A, node.ColorValue.R, node.ColorValue.G, node.ColorValue.B);

                rasterHandler.UserDefinedBreaks.UserdefinedBreakDetails.Add(ct);
                int index = HistogramVm.UserDefinedBreakIntervals.Count - 1;
                foreach (var intervalval in HistogramVm.UserDefinedBreakIntervals)
                {
                    var colorTable = new ColorTable();
                    colorTable.BreakValue = double.Parse((intervalval.IntervalValue).ToString(), NumberStyles.Float);
                    if (ColorTableMoreOptions.IsReverseTransformation)
                    {
                        var temp = HistogramVm.UserDefinedBreakIntervals[index];
                        colorTable.ColorValue = Color.FromArgb(temp.ColorValue.A, temp.ColorValue.R, temp.ColorValue.G, temp.ColorValue.B);
                        index--;
                    }
                    else
                    {
                        colorTable.ColorValue = global::System.Windows.Media.Color.FromArgb(intervalval.ColorValue.A, intervalval.ColorValue.R, intervalval.ColorValue.G, intervalval.ColorValue.B);
                    }
                    rasterHandler.UserDefinedBreaks.UserdefinedBreakDetails.Add(colorTable);
                }

                // The option is saved as the member name of the option enum that matches the break
                // unit. GetBreakOptionIndex parses that name back.
                string breakOptionType = string.Empty;

                switch ((BreakType)UserDefinedBreakCutOffType.SelectedValue.Value)
                {
                    case BreakType.Absolute:
                        breakOptionType = ((BreakOptionsType)BreakOptions.SelectedValue.Value).ToString();
                        break;

                    case BreakType.Percentage:
                        breakOptionType = ((PercentageBreakOptionsType)BreakOptions.SelectedValue.Value).ToString();
                        break;

                    case BreakType.Percentile:
                        breakOptionType = ((PercentileBreakOptionsType)BreakOptions.SelectedValue.Value).ToString();
                        break;
                }
                rasterHandler.UserDefinedBreaks.BreakOptionType = breakOptionType;
                rasterHandler.UserDefinedBreaks.UserDefinedBreakType = (BreakType)UserDefinedBreakCutOffType.SelectedValue.Value;
                rasterHandler.UserDefinedBreaks.NumIntervals = IntervalInput;
            }
            else
            {
                // The defaults are five value breaks. IntervalInput is set to match, and the
                // histogram fills a break table when it has no intervals.
                if (rasterHandler.UserDefinedBreaks == null)
                {
                    rasterHandler.UserDefinedBreaks = new UserDefinedColorOptions();
                    rasterHandler.UserDefinedBreaks.BreakOptionType = BreakOptionsType.ValueBreak5.ToString();
                    rasterHandler.UserDefinedBreaks.NumIntervals = 5;
                    IntervalInput = rasterHandler.UserDefinedBreaks.NumIntervals;
                    rasterHandler.UserDefinedBreaks.UserdefinedBreakDetails = new List<ColorTable>();
                    if (HistogramVm.UserDefinedBreakIntervals?.Count == 0)
                        HistogramVm.FillBreakTable();
                }
            }
        }

        /// <summary>
        /// Any property change of the color selector is broadcast to the mediator as a color table
        /// change for the active file, but only while auto apply is on.
        /// </summary>
        private void ColorTableVm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (AutoApply)
            {
                var changeInfo = new ColorChangeInfo { ActiveFileName = SelectedRaster?.FileName, ColorChangeType = ColorChangeType.ColorTableChange, ColorTable = ColorTableVm.SelectedValue };
                ColorMediator.Instance.NotifyChange(changeInfo, ColorControlType.Advanced);
            }
        }

        /// <summary>
        /// Attaches or detaches ColorPropertyChanged first, so with false the reset below triggers
        /// no apply. The fill always becomes white; false forces IsEnabled off, and true leaves it
        /// unchanged.
        /// </summary>
        public void SetupNullColor(bool enabled)
        {
            if (enabled)
            {
                ColorTableMoreOptions.NullColor.PropertyChanged += ColorPropertyChanged;
            }
            else
            {
                ColorTableMoreOptions.NullColor.PropertyChanged -= ColorPropertyChanged;
            }
            ColorTableMoreOptions.NullColor.FillColor = System.Windows.Media.Color.FromRgb(255, 255, 255);
            ColorTableMoreOptions.NullColor.IsEnabled = enabled ? ColorTableMoreOptions.NullColor.IsEnabled : enabled;
        }

        #endregion

        #region Commands
        public override void OnRequestCleanup()
        {
            // Stops forwarding this instance's property changes to the handler.
            _childChangeListener.Unsubscribe();
        }
        #endregion

        /// <summary>
        /// Saves the current settings as the file's pseudo-color transform and render style, then
        /// refreshes. A passed file name marks the call from LoadGhxSettings; otherwise the
        /// selected raster's file is used, and with neither the call does nothing. Errors are
        /// logged and not rethrown.
        /// </summary>
        public void ApplyColorChanges(string fileName = null)
        {
            try
            {
                bool isSetTransformNeeded = !string.IsNullOrEmpty(fileName);
                fileName = fileName ?? SelectedRaster?.FileName;
                if (string.IsNullOrEmpty(fileName))
                {
                    return;
                }
                bool isHillShadeEnabled = false;
                var rasterHandler = GetColorSetting(fileName);

                // Default hill shade options are added only on the passed-file path, and only when
                // the view model was created with default hill shade enabled.
                if (isSetTransformNeeded && rasterHandler != null && _isDefaultHillShadeEnabled)
                {
                    rasterHandler.HillShadeOptions = PreferenceProvider.DefaultHillShadeInfo;
                    isHillShadeEnabled = true;
                }

                IRasterGhxOperation renderSvc = new RasterGhxOperation();
                var renderInfo = renderSvc.GetRenderStyle(fileName);
                if (renderInfo == null)
                {
                    renderInfo = new RenderSettingInfo();
                }

                // Any earlier render definitions are dropped. The style is rebuilt with a single
                // pseudo entry for the selected field and band.
                renderInfo.ActiveRenderStyleType = RenderStyleType.Pseudo;
                renderInfo.RenderStyleDefinitionInfo = new Dictionary<RenderComponent, RenderDefinitionInfo>();
                renderInfo.RenderStyleDefinitionInfo.Add(RenderComponent.Pseudo, new RenderDefinitionInfo
                {
                    TransformName = RenderDefinitionInfo.GetTransformName(RenderComponent.Pseudo),
                    FieldId = (int)_gridFieldBandVm.SelectedFieldIndex,
                    BandId = (int)_gridFieldBandVm.SelectedBandIndex
                });

                string transformName = renderInfo.RenderStyleDefinitionInfo[RenderComponent.Pseudo].TransformName;

                // The transform is saved before the render style that refers to it by name.
                renderSvc.SaveRasterTransform(fileName, transformName, rasterHandler, isHillShadeEnabled);
                renderInfo.RenderStyleDefinitionInfo[RenderComponent.Pseudo].TransformName = RenderDefinitionInfo.GetTransformName(RenderComponent.Pseudo);
                renderSvc.SaveRenderStyle(fileName, renderInfo);

                //command manage operation for the menu
                TeltaTro.RasterEngine.OM.MiMapBasicUtility.ExecuteMapBasicCommand("run menu command 610");

                // The file's table is refreshed after both the transform and the render style are
                // saved.
                RefreshTable(fileName);
            }
            catch (Exception err)
            {
                LogUtil.WriteLog(err);
            }
        }

        /// <summary>
        /// Mirrors a change made elsewhere into this panel, but only when it concerns the selected
        /// raster. Display mode changes and non-pseudo render settings go only to the base class.
        /// </summary>
        internal override void UpdateColorSettingFromMenu(ColorChangeInfo colorChangeInfo)
        {
            if (SelectedRaster?.FileName == colorChangeInfo.ActiveFileName)
            {
                base.UpdateColorSettingFromMenu(colorChangeInfo);
                if (colorChangeInfo.RenderSetting == null || (colorChangeInfo.RenderSetting != null && colorChangeInfo.RenderSetting.ActiveRenderStyleType.Equals(RenderStyleType.Pseudo)))
                {
                    if (!colorChangeInfo.ColorChangeType.Equals(ColorChangeType.DisplayMode))
                    {
                        // Auto apply is paused while properties are set from the change, so those
                        // sets don't save or broadcast it again. It is restored at the end.
                        var autoApplyValue = AutoApply;
                        if (autoApplyValue)
                        {
                            AutoApply = false;
                        }
                        if (colorChangeInfo.ColorChangeType.Equals(ColorChangeType.ColorTableChange))
                        {
                            _colorTableVm.SelectedIndex = _colorTableVm.ItemSource.IndexOf(_colorTableVm.ItemSource.Where(x => x.DisplayName.Equals(colorChangeInfo.ColorTable.DisplayName)).First());
                        }
                        else if (colorChangeInfo.ColorChangeType.Equals(ColorChangeType.ColorTransformationChange))
                        {
                            var colorStretchInfo = colorChangeInfo.ColorStretchInfo;
                            _dataTransformVm.SelectedIndex = _dataTransformVm.ItemSource.IndexOf(_dataTransformVm.ItemSource.Where(x => x.Value == (int)colorStretchInfo.DataTransformType).First());
                            IsBandPassApplied = colorStretchInfo.IsApplyBandBass.HasValue && colorStretchInfo.IsApplyBandBass.Value;
                            if (colorStretchInfo.IsApplyBandBass.HasValue && colorStretchInfo.IsApplyBandBass.Value)
                            {
                                if (colorStretchInfo.CutoffType.HasValue)
                                {
                                    BreakCutOffType.SelectedIndex = BreakCutOffType.ItemSource.IndexOf(BreakCutOffType.ItemSource.Where(x => x.Value == (int)colorStretchInfo.CutoffType.Value).First());
                                    // Non-absolute limits arrive as fractions and are shown as
                                    // percentages, so 0.05 becomes 5.
                                    BandpassCutOffLowerLimit = (colorStretchInfo.CutoffType.Value == BreakType.Absolute) ? colorStretchInfo.LowerValue.Value : colorStretchInfo.LowerValue.Value * 100;
                                    BandpassCutOffUpperLimit = (colorStretchInfo.CutoffType.Value == BreakType.Absolute) ? colorStretchInfo.UpperValue.Value : colorStretchInfo.UpperValue.Value * 100;
                                }
                            }

                            if (colorStretchInfo.DataTransformType == DataTransformMethodType.Custom)
                            {
                                UserDefinedBreakCutOffType.SelectedIndex = UserDefinedBreakCutOffType.ItemSource.IndexOf(UserDefinedBreakCutOffType.ItemSource.Where(x => x.Value == (int)colorStretchInfo.UserDefinedBreakType.Value).First());
                                int breakOptionsIndex = 0;
                                // The break subtype name is parsed with the enum that matches the
                                // break unit, and its value becomes the BreakOptions index.
                                switch (colorStretchInfo.UserDefinedBreakType.Value)
                                {
                                    case BreakType.Absolute:
                                        breakOptionsIndex = (int)Enum.Parse(typeof(BreakOptionsType), colorStretchInfo.UserDefinedBreakSubType);
                                        break;
                                    case BreakType.Percentage:
                                        breakOptionsIndex = (int)Enum.Parse(typeof(PercentageBreakOptionsType), colorStretchInfo.UserDefinedBreakSubType);
                                        break;
                                    case BreakType.Percentile:
                                        breakOptionsIndex = (int)Enum.Parse(typeof(PercentileBreakOptionsType), colorStretchInfo.UserDefinedBreakSubType);
                                        break;
                                }
                                BreakOptions.SelectedIndex = breakOptionsIndex;
                                // A missing break interval count sets IntervalInput to 0.
                                IntervalInput = (uint)(colorStretchInfo.BreakInterval.HasValue ? colorStretchInfo.BreakInterval.Value : 0);
                                if (colorStretchInfo.IsInterpolateColor.HasValue)
                                {
                                    CanInterpolate = colorStretchInfo.IsInterpolateColor.Value;
                                }
                            }
                        }
                        // An All change rereads the stored transform and reloads every setting
                        // from the file.
                        if (colorChangeInfo.ColorChangeType.Equals(ColorChangeType.All))
                        {
                            IRasterGhxOperation renderSvc = new RasterGhxOperation();
                            _transform = renderSvc.GetRasterTransform(SelectedRaster?.FileName, "Transform1");

                            LoadGhxSettings(SelectedRaster?.FileName);
                        }
                        if (autoApplyValue)
                        {
                            AutoApply = true;
                        }
                    }
                }
            }
        }
    }
}
