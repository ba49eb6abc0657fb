/*
 * Backs a property-grid panel for RGB raster rendering. It holds three field/band selectors, one
 * per colour channel, plus one set of all-channel transform settings and one per-channel set, and
 * reads and writes them through RasterGhxOperation. Data comes in three ways: LoadData at
 * construction, ChildChangeListener_PropertyChanged when another raster is picked, and
 * UpdateColorSettingFromMenu when a change arrives from elsewhere. Data goes out through
 * UpdateRenderStyleInfo, which stores the channel-to-field/band mapping and the transform names,
 * and through the UpdateTransformInfo overloads, which store the stretch values; each write is
 * followed by the same menu command string. Writes happen on the apply command or, with auto-apply
 * on, from the property-changed handlers. EnablePropertyChngProcess (toggled by
 * DisablePropChangedEvent and EnablePropChangedEvent) and three busy flags stop programmatic
 * updates from cascading back into those handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Input;
using System.IO;
using System.Linq;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.Models;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Preferences;
using TeltaTro.RasterEngine.UI.Services;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
using GlobalRasterContainer = TeltaTro.RasterEngine.UI.ViewModels.CommonVM.GlobalRasterContainer;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.Common.Helpers;


namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class RGBColorVm : ColorVMBase
    {
        #region Private Members

        /// <summary>
        /// One selector per colour channel, each a separate clone of the base's grid field/band
        /// selector so the channels can point at different fields and bands. They are created once
        /// in the constructor; afterwards only their selections change.
        /// </summary>
        private readonly FieldBandInfoListSingleSelectVm _redChannelFieldBand;
        private readonly FieldBandInfoListSingleSelectVm _greenChannelFieldBand;
        private readonly FieldBandInfoListSingleSelectVm _blueChannelFieldBand;

        /// <summary>
        /// Created lazily by ProcessCommand on first access and reused afterwards.
        /// </summary>
        private RelayCommand _propertyWindowApplyCommand;

        private TransformColorVm _allChannelTransformSettings;
        /// <summary>
        /// Chooses between one shared transform and three per-channel transforms. Its items follow
        /// RGBTransformSettingTypes in numeric order, and the code compares SelectedIndex directly
        /// with the enum values, treating list position as the enum value.
        /// </summary>
        private KeyValueSelectorVm<string, byte> _transformSettingsType;
        private IndividualChannelColorVm _individualTransformSettings;
        /// <summary>
        /// Reports nested property changes of this view model under dotted names such as
        /// "RasterInputSelector.SelectedRaster"; it is released in OnRequestCleanup.
        /// </summary>
        private ChangeListener _childChangeListener;
        private InputSelector _rasterInputSelector;
        private ColorHistogramVm _histogramVm;
        private RenderComponent _activeDisplayRenderComponent;
        /// <summary>
        /// Re-entrancy flags, one per channel. While any channel handler runs,
        /// AllowBandPropertyChange is false and changes raised by any channel selector are ignored.
        /// </summary>
        private bool IsBusyRedChannelFieldBand;
        private bool IsBusyGreenChannelFieldBand;
        private bool IsBusyBlueChannelFieldBand;

        #endregion

        #region construction

        /// <summary>
        /// fileName may be null, because the parameterless constructor passes null. Any exception
        /// while loading is caught and logged inside LoadData instead of escaping the constructor.
        /// </summary>
        public RGBColorVm(string fileName, bool isDefaultHillShadeEnabled = false) : base(fileName, RenderStyleType.RGB,
            isDefaultHillShadeEnabled)
        {
            // Must run first: it builds the input selector and the child listener before the
            // channel selectors are cloned and before LoadData.
            Init();

            //Init RGB Panel
            _redChannelFieldBand = (FieldBandInfoListSingleSelectVm) _gridFieldBandVm.Clone();
            _greenChannelFieldBand = (FieldBandInfoListSingleSelectVm) _gridFieldBandVm.Clone();
            _blueChannelFieldBand = (FieldBandInfoListSingleSelectVm) _gridFieldBandVm.Clone();

            // Init RGB TransformSettings Panel
            _allChannelTransformSettings = new TransformColorVm(RenderComponent.Common);
            _individualTransformSettings = new IndividualChannelColorVm();
            _histogramVm = new ColorHistogramVm(this);

            _transformSettingsType = new KeyValueSelectorVm<string, byte>();
            // Builds the options from every RGBTransformSettingTypes member. The display text is
            // the resource string keyed by the member name, and the value is the member's number
            // as a byte.
            var settingTypes =
                Enum.GetValues(typeof(RGBTransformSettingTypes)).Cast<Enum>().Select(e =>
                    new KeyValuePair<string, byte>(Strings.ResourceManager.GetString(e.ToString()), Convert.ToByte(e)));
            _transformSettingsType.SetValue(settingTypes);

            // Restores the channel mapping and transform settings from the stored render style, or
            // picks defaults from the raster itself.
            LoadData(fileName);
            // Attached only after loading, so the index and transform assignments made by LoadData
            // do not reach the channel, transform and self handlers wired here.
            AttachPropertyChangeEvents();
        }


        /// <summary>
        /// Limits the input selector to raster-handler inputs of the base's supported field types,
        /// with XML extensions shown and no browse button, then starts listening for child changes.
        /// </summary>
        private void Init()
        {
            //Column Band Selector
            InputSelectorConstraints = new InputSelectorConstraints
            {
                SupportedFieldTypes = _supportedFieldTypes,
                SupportsOnlyRasterHandler = true,
                ShowXMLExtns = true
            };
            _rasterInputSelector = new InputSelector(InputSelectorConstraints) {IsBrowseButtonVisible = false};
            //Attach events to the child's changes
            AttachChildListener();
        }

        /// <summary>
        /// Creates the listener over this object's property graph and routes its events into
        /// ChildChangeListener_PropertyChanged.
        /// </summary>
        private void AttachChildListener()
        {
            _childChangeListener = ChangeListener.Create(this);
            _childChangeListener.PropertyChanged += ChildChangeListener_PropertyChanged;

            // Ensure the child properties are initialized, we do this by just instantiating one of their error getter.
            var propertyValue = ((IDataErrorInfo)this)[string.Empty];
        }

        /// <summary>
        /// Asks for the already opened document window, then selects the global raster whose
        /// FileName matches exactly; the selection is null when none matches.
        /// </summary>
        protected override void RaiseInputFileSelected(string filename)
        {
            OnRequestAlreadyOpenedDocumentWindow(filename);

            RasterInputSelector.SelectedRaster = GlobalRasterContainer.GlobalRasterList.FirstOrDefault(x => x.FileName == filename);
        }

        /// <summary>
        /// Central reaction to a change of raster. It switches the view-model context when the
        /// stored style is not RGB; otherwise it fills the three channel selectors from the stored
        /// style.
        /// </summary>
        private void ChildChangeListener_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Ignored while DisablePropChangedEvent is in effect; the nested updates below rely on
            // this so they do not trigger themselves.
            if (!EnablePropertyChngProcess)
                return;
            try
            {
                // A new pick is copied into SelectedRaster, and IsInitializing is cleared. The
                // next block runs on a "SelectedRaster" notification, not in this same call.
                if (e.PropertyName == "RasterInputSelector.SelectedRaster")
                {
                    SelectedRaster = RasterInputSelector.SelectedRaster;
                    IsInitializing = false;
                }

                if (e.PropertyName == "SelectedRaster")
                {
                    // Defaults to RGB so that, while still initialising and without a style
                    // lookup, the channel selectors are still filled.
                    var renderStyleType = RenderStyleType.RGB;
                    //// Get Raster and raster full info detail
                    if (SelectedRaster != null)
                    {
                        // The stored style is consulted only after initialisation. A non-RGB style
                        // switches the context with events off, and the RGB block below is
                        // skipped.
                        if (!IsInitializing)
                        {
                            renderStyleType = GetRenderStyle(SelectedRaster?.FileName);
                            DisablePropChangedEvent();
                            SetViewModelContext(renderStyleType);
                            EnablePropChangedEvent();
                        }

                        if (renderStyleType == RenderStyleType.RGB)
                        {
                            // Send event for RGB update
                            DisablePropChangedEvent();
                            // Each channel first gets a raster view model from
                            // SetFieldBandFilters. The lookups below search that raster's
                            // FieldList, so this must come first.
                            RedChannelFieldBand.SelectedRasterVm = SetFieldBandFilters();
                            GreenChannelFieldBand.SelectedRasterVm = SetFieldBandFilters();
                            BlueChannelFieldBand.SelectedRasterVm = SetFieldBandFilters();

                            // Sets only the numeric SelectedFieldIndex and SelectedBandIndex from
                            // the stored style; the matching view-model objects are resolved next.
                            SetRGBActiveFieldBandfromGHX(SelectedRaster.FileName);

                            // The field is resolved by index first, then the band within that
                            // field. A missing field gives a null band through ?. and a missing
                            // index match gives null instead of throwing.
                            RedChannelFieldBand.SelectedFieldVm = RedChannelFieldBand.SelectedRasterVm.FieldList.FirstOrDefault(x => x.FieldIndex == RedChannelFieldBand.SelectedFieldIndex);
                            GreenChannelFieldBand.SelectedFieldVm = GreenChannelFieldBand.SelectedRasterVm.FieldList.FirstOrDefault(x => x.FieldIndex == GreenChannelFieldBand.SelectedFieldIndex);
                            BlueChannelFieldBand.SelectedFieldVm = BlueChannelFieldBand.SelectedRasterVm.FieldList.FirstOrDefault(x => x.FieldIndex == BlueChannelFieldBand.SelectedFieldIndex);

                            RedChannelFieldBand.SelectedBandVm = RedChannelFieldBand.SelectedFieldVm?.BandList.FirstOrDefault(x => x.BandIndex == RedChannelFieldBand.SelectedBandIndex);
                            GreenChannelFieldBand.SelectedBandVm = GreenChannelFieldBand.SelectedFieldVm?.BandList.FirstOrDefault(x => x.BandIndex == GreenChannelFieldBand.SelectedBandIndex);
                            BlueChannelFieldBand.SelectedBandVm = BlueChannelFieldBand.SelectedFieldVm?.BandList.FirstOrDefault(x => x.BandIndex == BlueChannelFieldBand.SelectedBandIndex);

                            EnablePropChangedEvent();
                        }
                    }
                }
                // Re-reads validation for every changed property except IsValid so the
                // IDataErrorInfo state stays current; the returned message is discarded.
                if (e.PropertyName.ToString() != "IsValid")
                {
                    var propertyValue = ((IDataErrorInfo)this)[e.PropertyName];
                }
            }
            catch (Exception)
            {
                // Failures are swallowed. Events are re-enabled here so an exception between
                // DisablePropChangedEvent and EnablePropChangedEvent does not leave property
                // processing off.
                EnablePropChangedEvent();
            }
        }

        /// <summary>
        /// parameterless default ctor
        /// </summary>
        public RGBColorVm() : this(null)
        {
        }

        #endregion

        #region public properties

        /// <summary>
        /// Raster picker for the panel; its selection changes reach
        /// ChildChangeListener_PropertyChanged under the dotted name
        /// "RasterInputSelector.SelectedRaster".
        /// </summary>
        [LocalizedCategory("Category_ColorTool")]
        [Browsable(true)]
        [LocalizedDescription("Common_InputFile_Description")]
        [LocalizedDisplayName("Common_InputFile")]
        public override InputSelector RasterInputSelector {
            get { return _rasterInputSelector; }
            set
            {
                _rasterInputSelector = value;
                
                NotifyPropertyChanged("RasterInputSelector");
            }
        }

        /// <summary>
        /// UI Members
        /// </summary>
        [LocalizedCategory("Category_ColorTool")]
        [Browsable(true)]
        [LocalizedDescription("Color_DisplayMode_Description")]
        [LocalizedDisplayName("Color_DisplayMode")]
        public override KeyValueSelectorVm<string, byte> RGBDisplayModes { get { return rgbDisplayModes; }
            set { rgbDisplayModes = value; }
        }

        [LocalizedCategory("Category_ColorTool")]
        [Browsable(true)]
        [LocalizedDescription("DisplayPreferences_DisableAlphaChannel_Description")]
        [LocalizedDisplayName("DisplayPreferences_DisableAlphaChannel")]
        public override bool EnableAlpha
        {
            get { return enableAlpha; }
            set
            {
                // Only a real change writes anything. The render style is saved at once, without
                // any auto-apply check, and then the menu command string is run.
                if (enableAlpha != value)
                {
                    enableAlpha = value;
	                    // The stored flag is the inverse of this property: UpdateRenderStyleInfo
	                    // saves !EnableAlpha and LoadData inverts it back, so true here is saved
	                    // as false. With no raster selected, nothing is saved because
	                    // UpdateRenderStyleInfo returns on a blank name.
	                    UpdateRenderStyleInfo(_rasterInputSelector.SelectedRaster?.FileName);
	                    ExecuteMapBasicCommand.Invoke("run menu command 610");

                }
            }
        }

        [LocalizedCategory("Category_ColorTool_RGBChannel")]
        [Browsable(true)]
        [LocalizedDescription("ColorTool_Red_Description")]
        [LocalizedDisplayName("ColorTool_Red")]
        public FieldBandInfoListSingleSelectVm RedChannelFieldBand => _redChannelFieldBand;


        [LocalizedCategory("Category_ColorTool_RGBChannel")]
        [Browsable(true)]
        [LocalizedDescription("ColorTool_Green_Description")]
        [LocalizedDisplayName("ColorTool_Green")]
        public FieldBandInfoListSingleSelectVm GreenChannelFieldBand => _greenChannelFieldBand;


        [LocalizedCategory("Category_ColorTool_RGBChannel")]
        [Browsable(true)]
        [LocalizedDescription("ColorTool_Blue_Description")]
        [LocalizedDisplayName("ColorTool_Blue")]
        public FieldBandInfoListSingleSelectVm BlueChannelFieldBand => _blueChannelFieldBand;
        

        [LocalizedCategory("ColorTool_LinearStretchOptions")]
        [Browsable(true)]
        [LocalizedDescription("ColorTool_TransformSettingsFor_Description")]
        [LocalizedDisplayName("ColorTool_TransformSettingsFor")]
        public KeyValueSelectorVm<string, byte> TransformSettingsType
        {
            get { return _transformSettingsType; }
            set
            {
                _transformSettingsType = value;
                NotifyPropertyChanged("TransformSettingsType");
            }
        }

        [LocalizedCategory("ColorTool_IndividualTransformSettings")]
        [Browsable(true)]
        [LocalizedDescription("")]
        [LocalizedDisplayName("")]
        [PropertyId("ID_IndividualTransformSettings")]
        public IndividualChannelColorVm IndividualTransformSettings { 
            get { return _individualTransformSettings; }
            set
            {
                _individualTransformSettings = value;
                NotifyPropertyChanged("IndividualTransformSettings");
            }
        }

        [LocalizedCategory("ColorTool_AllChannelTransformSettings")]
        [Browsable(true)]
        [LocalizedDescription("")]
        [LocalizedDisplayName("")]
        [PropertyId("ID_AllChannelTransformSettings")]
        public TransformColorVm AllChannelTransformSettings 
        {
            get { return _allChannelTransformSettings; }
            set
            {
                _allChannelTransformSettings = value;
                NotifyPropertyChanged("AllChannelTransformSettings");
            }
        }


        [LocalizedCategory("ColorTool_RgbHistogram")]
        [Browsable(true)]
        [Description(" ")]
        [DisplayName(" ")]
        public ColorHistogramVm HistogramVm { get { return _histogramVm; } }
        
        [Browsable(false)]
        public RenderComponent ActiveDisplayRenderComponent
        {
            get { return _activeDisplayRenderComponent; }
            set
            {
                _activeDisplayRenderComponent = value;
                NotifyPropertyChanged("ActiveDisplayRenderComponent");
            }
        }

        /// <summary>
        /// Apply command for the property window. Running it writes the full render and transform
        /// settings; it is enabled according to CanApply.
        /// </summary>
        [Browsable(false)]
        public ICommand ProcessCommand
        {
            get
            {
                if (_propertyWindowApplyCommand == null)
                {
                    _propertyWindowApplyCommand = new RelayCommand(
                        param => OnPropertyWindowApply(),
                        param => CanApply()
                        );
                }
                return _propertyWindowApplyCommand;
            }
        }
        
        /// <summary>
        /// Disabled with no raster selected, and also while auto-apply is on, because the handlers
        /// then write each change as it happens.
        /// </summary>
        private bool CanApply()
        {
            if (_rasterInputSelector.SelectedRaster == null)
                return false;
          
            return !_isAutoApply;
        }

        /// <summary>
        /// Expects a selected raster. CanApply guards this for the command; the AutoApply path in
        /// RGBColorVm_PropertyChanged first checks the file name.
        /// </summary>
        private void OnPropertyWindowApply()
        {
            UpdateGhxRenderingInfo(_rasterInputSelector.SelectedRaster.FileName);
        }

        #endregion

        #region Painting the Color Panel
        /// <summary>
        /// Each handler is removed before it is added, so repeated calls leave exactly one
        /// subscription per event. The nested settings objects then attach their own handlers.
        /// </summary>
        private void AttachPropertyChangeEvents()
        {
            PropertyChanged -= RGBColorVm_PropertyChanged;
            PropertyChanged += RGBColorVm_PropertyChanged;

            _transformSettingsType.PropertyChanged -= TransformSettingsType_PropertyChanged;
            _transformSettingsType.PropertyChanged += TransformSettingsType_PropertyChanged;

            _redChannelFieldBand.PropertyChanged -= RedChannelFieldBand_PropertyChanged;
            _redChannelFieldBand.PropertyChanged += RedChannelFieldBand_PropertyChanged;

            _greenChannelFieldBand.PropertyChanged -= GreenChannelFieldBand_PropertyChanged;
            _greenChannelFieldBand.PropertyChanged += GreenChannelFieldBand_PropertyChanged;

            _blueChannelFieldBand.PropertyChanged -= BlueChannelFieldBand_PropertyChanged;
            _blueChannelFieldBand.PropertyChanged += BlueChannelFieldBand_PropertyChanged;

            _individualTransformSettings.PropertyChanged -= IndividualTransformSettings_PropertyChanged;
            _individualTransformSettings.PropertyChanged += IndividualTransformSettings_PropertyChanged;
            _individualTransformSettings.AttachPropertyChangeHandlers();
            _individualTransformSettings.RedChannelSettings.AttachPropertyChangedHandlers();
            _individualTransformSettings.GreenChannelSettings.AttachPropertyChangedHandlers();
            _individualTransformSettings.BlueChannelSettings.AttachPropertyChangedHandlers();

            _allChannelTransformSettings.PropertyChanged -= AllChannelTransformSettings_PropertyChanged;
            _allChannelTransformSettings.PropertyChanged += AllChannelTransformSettings_PropertyChanged;
            _allChannelTransformSettings.AttachPropertyChangedHandlers();

            _histogramVm.AttachEventHandlers();
        }

	    /// <summary>
	    /// Unsubscribes only the child-change listener from AttachChildListener; the handlers
	    /// attached by AttachPropertyChangeEvents are not removed here.
	    /// </summary>
	    public override void OnRequestCleanup()
	    {
	        _childChangeListener.Unsubscribe();
        }
		
	    /// <summary>
	    /// Reset the field band field bands
	    /// </summary>
	    public void ResetFieldBandControls()
	    {
	        _redChannelFieldBand.Reset();
	        _greenChannelFieldBand.Reset();
	        _blueChannelFieldBand.Reset();
	    }

        #endregion
        
        #region render settings

        /// <summary>
        /// Full write used by the apply command: render style first, then transforms.
        /// UpdateTransformInfo reads back the transform names that UpdateRenderStyleInfo has just
        /// stored. Blank names are ignored, and exceptions are logged rather than rethrown.
        /// </summary>
        private void UpdateGhxRenderingInfo(string fileName)
        {
            try
            {
                if (!String.IsNullOrEmpty(fileName))
                {
                    UpdateRenderStyleInfo(fileName);
                    UpdateTransformInfo(fileName);
	                MiMapBasicUtility.ExecuteMapBasicCommand("run menu command 610");

	            }
            }
            catch (Exception exc)
            {
                LogUtil.WriteLog(exc);
            }
        }
                
        /// <summary>
        /// Reads the existing style, marks RGB as active, stores the inverted alpha flag and the
        /// three channel mappings with their transform names, then saves. It returns without
        /// writing when the name is blank or no style can be read.
        /// </summary>
        private void UpdateRenderStyleInfo(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName))
                return;

            RasterGhxOperation ghxOperation = new RasterGhxOperation();
            var info = ghxOperation.GetRenderStyle(fileName ?? _rasterInputSelector.SelectedRaster?.FileName);
            if (info == null)
                return;

            info.ActiveRenderStyleType = RenderStyleType.RGB;
            info.EnableAlpha = !EnableAlpha;

            // A new dictionary replaces the stored one, so any component entry other than Red,
            // Green and Blue is dropped from the saved style.
            info.RenderStyleDefinitionInfo = new Dictionary<RenderComponent, RenderDefinitionInfo>();
            // RED
            info.RenderStyleDefinitionInfo.Add(RenderComponent.Red, new RenderDefinitionInfo());
            // The unsigned selector indices are stored as int ids; SetRGBActiveFieldBandfromGHX
            // and LoadData cast them back to uint.
            info.RenderStyleDefinitionInfo[RenderComponent.Red].FieldId = (int) _redChannelFieldBand.SelectedFieldIndex;
            info.RenderStyleDefinitionInfo[RenderComponent.Red].BandId = (int) _redChannelFieldBand.SelectedBandIndex;

            // Greem
            info.RenderStyleDefinitionInfo.Add(RenderComponent.Green, new RenderDefinitionInfo());
            info.RenderStyleDefinitionInfo[RenderComponent.Green].FieldId = (int) _greenChannelFieldBand.SelectedFieldIndex;
            info.RenderStyleDefinitionInfo[RenderComponent.Green].BandId = (int) _greenChannelFieldBand.SelectedBandIndex;

            // Blue
            info.RenderStyleDefinitionInfo.Add(RenderComponent.Blue, new RenderDefinitionInfo());
            info.RenderStyleDefinitionInfo[RenderComponent.Blue].FieldId = (int) _blueChannelFieldBand.SelectedFieldIndex;
            info.RenderStyleDefinitionInfo[RenderComponent.Blue].BandId = (int) _blueChannelFieldBand.SelectedBandIndex;

            // In individual mode each channel gets the transform name of its own component;
            // otherwise all three share the RenderComponent.Common name.
            // GetCurrentTransformSettingType later infers the mode from whether the three names
            // match.
            if (TransformSettingsType.SelectedIndex == (byte)RGBTransformSettingTypes.RGBIndividually)
            {
                // Red channel
                info.RenderStyleDefinitionInfo[RenderComponent.Red].TransformName =
                    RenderDefinitionInfo.GetTransformName(RenderComponent.Red);
                // Green channel
                info.RenderStyleDefinitionInfo[RenderComponent.Green].TransformName =
                    RenderDefinitionInfo.GetTransformName(RenderComponent.Green);
                //blue channel
                info.RenderStyleDefinitionInfo[RenderComponent.Blue].TransformName =
                    RenderDefinitionInfo.GetTransformName(RenderComponent.Blue);
            }
            else
            {
                string transform = RenderDefinitionInfo.GetTransformName(RenderComponent.Common);
                info.RenderStyleDefinitionInfo[RenderComponent.Red].TransformName = transform;
                info.RenderStyleDefinitionInfo[RenderComponent.Green].TransformName = transform;
                info.RenderStyleDefinitionInfo[RenderComponent.Blue].TransformName = transform;
            }

            ghxOperation.SaveRenderStyle(fileName ?? _rasterInputSelector.SelectedRaster?.FileName, info);
        }

        /// <summary>
        /// Writes stretch settings: per channel from IndividualTransformSettings in individual
        /// mode, otherwise the all-channel settings under RenderComponent.Common.
        /// </summary>
        private void UpdateTransformInfo(string fileName)
        {
            RasterGhxOperation ghxOperation = new RasterGhxOperation();
            var info = ghxOperation.GetRenderStyle(fileName ?? _rasterInputSelector.SelectedRaster?.FileName);
            if (info == null)
                return;
            if (TransformSettingsType.SelectedIndex == (byte) RGBTransformSettingTypes.RGBIndividually)
            {
                // Red channel
                info.RenderStyleDefinitionInfo[RenderComponent.Red].TransformName =
                    RenderDefinitionInfo.GetTransformName(RenderComponent.Red);
                // Green channel
                info.RenderStyleDefinitionInfo[RenderComponent.Green].TransformName =
                    RenderDefinitionInfo.GetTransformName(RenderComponent.Green);
                //blue channel
                info.RenderStyleDefinitionInfo[RenderComponent.Blue].TransformName =
                    RenderDefinitionInfo.GetTransformName(RenderComponent.Blue);

                // Each channel goes through its own read-modify-save in the overload, which takes
                // that component's transform name from the file.
                UpdateTransformInfo(IndividualTransformSettings.RedChannelSettings, RenderComponent.Red, fileName);
                UpdateTransformInfo(IndividualTransformSettings.BlueChannelSettings, RenderComponent.Blue, fileName);
                UpdateTransformInfo(IndividualTransformSettings.GreenChannelSettings, RenderComponent.Green, fileName);
            }
            else
            {
                UpdateTransformInfo(AllChannelTransformSettings, RenderComponent.Common, fileName);
            }
            
        }

        /// <summary>
        /// Finds the transform named for component in the stored style, creates it if absent,
        /// copies the view model's values onto it and saves it. A component with no entry, which
        /// can happen to Common after UpdateRenderStyleInfo, is added with the common transform
        /// name only to find that name; the style itself is not saved here.
        /// </summary>
        private void UpdateTransformInfo(TransformColorVm transformInfo, RenderComponent component, string fileName)
        {
            RasterGhxOperation ghxOperation = new RasterGhxOperation();
            fileName = fileName ?? _rasterInputSelector.SelectedRaster?.FileName;
            if (string.IsNullOrEmpty(fileName)) return;
            var info = ghxOperation.GetRenderStyle(fileName);
            if (info == null) return;

            if (!info.RenderStyleDefinitionInfo.ContainsKey(component))
            {
                info.RenderStyleDefinitionInfo.Add(component,
                    new RenderDefinitionInfo() {TransformName = RenderDefinitionInfo.GetTransformName(RenderComponent.Common)});
            }

            var transformName = info.RenderStyleDefinitionInfo[component].TransformName;

            RasterTransform t = ghxOperation.GetRasterTransform(fileName, transformName);
            // A transform missing from the file starts as a new RasterTransform, and saving it
            // below stores it under transformName.
            if (t == null)
                t = new RasterTransform();

            t.AreClipLimitsTransparent = transformInfo.IsClipLimitToTransparent;
            // Selector indices are cast straight to the enums, so the list items must be in enum
            // order; SetTransform performs the reverse cast.
            t.DataTransformMethod = (DataTransformMethodType) transformInfo.RGBDataTransforms.SelectedIndex;
            t.IsClipLimitsEnabled = transformInfo.IsBandPassApplied;
            t.ClipLimitsDefinedIn = (BreakType) transformInfo.BreakCutOffType.SelectedIndex;
            // BP1 and BP2 take the lower and upper band-pass values.
            t.BP1 = transformInfo.BandpassLimits.LowerValue;
            t.BP2 = transformInfo.BandpassLimits.UpperValue;

            ghxOperation.SaveRasterTransform(fileName, transformName, t, false);
        }

        /// <summary>
        /// By definition  this get reset each time when launch, must be determined from ghx  and metadata
        /// </summary>
        private void SetRGBActiveFieldBandfromGHX(string fileName)
        {
            RasterGhxOperation ghxOperation = new RasterGhxOperation();
            var info = ghxOperation.GetRenderStyle(fileName);
            if (info == null)
                return;
            // Only channels present in the stored style are updated; a missing channel keeps its
            // current indices. Unlike LoadData, this does not require the stored style to be RGB.
            if (info.RenderStyleDefinitionInfo.ContainsKey(RenderComponent.Red))
            {
                _redChannelFieldBand.SelectedFieldIndex = (uint) info.RenderStyleDefinitionInfo[RenderComponent.Red].FieldId;
                _redChannelFieldBand.SelectedBandIndex = (uint) info.RenderStyleDefinitionInfo[RenderComponent.Red].BandId;
            }
            if (info.RenderStyleDefinitionInfo.ContainsKey(RenderComponent.Green))
            {
                _greenChannelFieldBand.SelectedFieldIndex = (uint) info.RenderStyleDefinitionInfo[RenderComponent.Green].FieldId;
                _greenChannelFieldBand.SelectedBandIndex = (uint) info.RenderStyleDefinitionInfo[RenderComponent.Green].BandId;
            }
            if (info.RenderStyleDefinitionInfo.ContainsKey(RenderComponent.Blue))
            {
                _blueChannelFieldBand.SelectedFieldIndex = (uint) info.RenderStyleDefinitionInfo[RenderComponent.Blue].FieldId;
                _blueChannelFieldBand.SelectedBandIndex = (uint) info.RenderStyleDefinitionInfo[RenderComponent.Blue].BandId;
            }
        }

        /// <summary>
        /// Load, if GHX Exists then use that settings otherwise go with the default settings
        /// </summary>
        private void LoadData(string fileName)
        {
            try
            {
                RasterGhxOperation ghxOperation = new RasterGhxOperation();
                var info = ghxOperation.GetRenderStyle(fileName);
                // Stored settings are used only when the stored style is RGB. A stored non-RGB
                // style falls to the defaults branch, just like a missing one.
                if ((info != null) && (info.ActiveRenderStyleType == RenderStyleType.RGB))
                {
                    if (info.RenderStyleDefinitionInfo.ContainsKey(RenderComponent.Red))
                    {
                        _redChannelFieldBand.SelectedFieldIndex = (uint) info.RenderStyleDefinitionInfo[RenderComponent.Red].FieldId;
                        _redChannelFieldBand.SelectedBandIndex = (uint) info.RenderStyleDefinitionInfo[RenderComponent.Red].BandId;
                    }
                    if (info.RenderStyleDefinitionInfo.ContainsKey(RenderComponent.Green))
                    {
                        _greenChannelFieldBand.SelectedFieldIndex = (uint) info.RenderStyleDefinitionInfo[RenderComponent.Green].FieldId;
                        _greenChannelFieldBand.SelectedBandIndex = (uint) info.RenderStyleDefinitionInfo[RenderComponent.Green].BandId;
                    }
                    if (info.RenderStyleDefinitionInfo.ContainsKey(RenderComponent.Blue))
                    {
                        _blueChannelFieldBand.SelectedFieldIndex = (uint) info.RenderStyleDefinitionInfo[RenderComponent.Blue].FieldId;
                        _blueChannelFieldBand.SelectedBandIndex = (uint) info.RenderStyleDefinitionInfo[RenderComponent.Blue].BandId;
                    }

                    // Inverted to match UpdateRenderStyleInfo. The backing field is set directly,
                    // so the EnableAlpha setter neither saves nor runs the command here.
                    enableAlpha = !info.EnableAlpha;

                    // The mode is inferred from the stored transform names: equal names on all
                    // three channels mean AllChannels.
                    _transformSettingsType.SelectedIndex = (int)GetCurrentTransformSettingType(info);
                    if (_transformSettingsType.SelectedIndex == (byte) RGBTransformSettingTypes.AllChannels)
                    {
                        // All called transform
                        var t = ghxOperation.GetRasterTransform(fileName, RenderDefinitionInfo.GetTransformName(RenderComponent.Common));
                        // Statistics are loaded before the shared limits are set below, and those
                        // limits read MinLimit and MaxLimit from the individual settings.
                        LoadStatistics(fileName);

                        if (t != null)
                            SetTransform(AllChannelTransformSettings, t);
                        // Limits are reset to defaults only when band pass is off, so the stored
                        // limits of an active band pass are kept.
                        UpdateCommonTransformBandLimits(!_allChannelTransformSettings.IsBandPassApplied);
                    }
                    else
                    {
                        // Red channel
                        var redDefinition = info.RenderStyleDefinitionInfo[RenderComponent.Red];
                        var redTransform = ghxOperation.GetRasterTransform(fileName, redDefinition.TransformName);

                        // Green channel
                        var greenDefinition = info.RenderStyleDefinitionInfo[RenderComponent.Green];
                        var greenTransform = ghxOperation.GetRasterTransform(fileName, greenDefinition.TransformName);

                        // Blue channel
                        var blueDefinition = info.RenderStyleDefinitionInfo[RenderComponent.Blue];
                        var blueTransform = ghxOperation.GetRasterTransform(fileName, blueDefinition.TransformName);

                        LoadStatistics(fileName);

                        SetTransform(IndividualTransformSettings.RedChannelSettings, redTransform);
                        SetTransform(IndividualTransformSettings.GreenChannelSettings, greenTransform);
                        SetTransform(IndividualTransformSettings.BlueChannelSettings, blueTransform);
                        // In individual mode the shared limits are always reset to their defaults.
                        UpdateCommonTransformBandLimits(true);
                    }
                }
                else
                {
                    // Defaults come from the raster itself, which the using block disposes. The
                    // array holds the field index at [0] and the red, green and blue band indices
                    // at [1] to [3]; all three channels take the field at [0].
                    using (var ri = RasterInfo.GetRasterInfo(fileName))
                    {
                        var defaultFieldBands = GetDefaultRenderingFieldBandIndex(RenderStyleType.RGB, ri);
                        var redFieldIndex = defaultFieldBands[0];
                        var redBandIndex = defaultFieldBands[1];
                        var greenBandIndex = defaultFieldBands[2];
                        var blueBandIndex = defaultFieldBands[3];

                        // A channel is set only when its field/band pair is not both zero. For
                        // example [0, 2, 1, 0] sets red to band 2 and green to band 1, and leaves
                        // blue as it was.
                        if (redFieldIndex != 0 || redBandIndex != 0)
                        {
                            _redChannelFieldBand.SelectedFieldIndex = (uint)redFieldIndex;
                            _redChannelFieldBand.SelectedBandIndex = (uint)redBandIndex;
                        }
                        if (redFieldIndex != 0 || greenBandIndex != 0)
                        {
                            _greenChannelFieldBand.SelectedFieldIndex = (uint)redFieldIndex;
                            _greenChannelFieldBand.SelectedBandIndex = (uint)greenBandIndex;
                        }
                        if (redFieldIndex != 0 || blueBandIndex != 0)
                        {
                            _blueChannelFieldBand.SelectedFieldIndex = (uint)redFieldIndex;
                            _blueChannelFieldBand.SelectedBandIndex = (uint)blueBandIndex;
                        }

                        LoadStatistics(fileName);
                        UpdateCommonTransformBandLimits(true);
                    }
                }
                // With auto-apply on, settings are written back only for a raster that had no RGB
                // style; a raster whose stored style is already RGB is not rewritten on load.
                if (AutoApply)
                {
                    if (info == null || info.ActiveRenderStyleType != RenderStyleType.RGB)
                    {
                        UpdateRenderStyleInfo(fileName);
                        UpdateTransformInfo(fileName);
	                    MiMapBasicUtility.ExecuteMapBasicCommand("run menu command 610");
	                }
                }
            }
            catch (Exception exc)
            {
                // A load failure is logged, and the selectors keep whatever was set before the
                // exception.
                LogUtil.WriteLog(exc);
            }
        }
        
	    /// <summary>
	    /// IsMultiplePropertyChange is raised around the update so
	    /// AllChannelTransformSettings_PropertyChanged does not forward the intermediate changes.
	    /// The bounds come from the individual settings' MinLimit and MaxLimit, and
	    /// isSetBandLimitsToDefault is passed through.
	    /// </summary>
	    private void UpdateCommonTransformBandLimits(bool isSetBandLimitsToDefault)
        {
            _allChannelTransformSettings.IsMultiplePropertyChange = true;
            _allChannelTransformSettings.BandpassLimits.SetBandPassBoundaryValue(_individualTransformSettings.MinLimit, _individualTransformSettings.MaxLimit, isSetBandLimitsToDefault);
            _allChannelTransformSettings.IsMultiplePropertyChange = false;
        }

        /// <summary>
        /// Loads statistics for each channel's selected field and band, passing true where the
        /// channel handlers pass false. The indices must already be set, so LoadData calls this
        /// after restoring them.
        /// </summary>
        private void LoadStatistics(string fileName)
        {
            //1 Call here  for statistics instead of loading from  Display Panel
            _individualTransformSettings.RedChannelSettings.SetStatistics(fileName, _redChannelFieldBand.SelectedFieldIndex, _redChannelFieldBand.SelectedBandIndex, true);
            _individualTransformSettings.GreenChannelSettings.SetStatistics(fileName, _greenChannelFieldBand.SelectedFieldIndex, _greenChannelFieldBand.SelectedBandIndex, true);
            _individualTransformSettings.BlueChannelSettings.SetStatistics(fileName, _blueChannelFieldBand.SelectedFieldIndex, _blueChannelFieldBand.SelectedBandIndex, true);

        }

        /// <summary>
        /// Copies a stored transform into a settings view model. Band-pass values are applied only
        /// when clipping is enabled, so a disabled transform leaves the current limits alone.
        /// </summary>
        private void SetTransform(TransformColorVm transformColorVm, RasterTransform ghxTransform)
        {
            transformColorVm.RGBDataTransforms.SelectedIndex = (int)ghxTransform.DataTransformMethod;
            transformColorVm.BreakCutOffType.SelectedIndex = (int)ghxTransform.ClipLimitsDefinedIn;
            transformColorVm.IsBandPassApplied = ghxTransform.IsClipLimitsEnabled;
            transformColorVm.IsClipLimitToTransparent = ghxTransform.AreClipLimitsTransparent;

            transformColorVm.BandpassLimits.BandPassCutOffType = ghxTransform.ClipLimitsDefinedIn;
            // Set band pass values
            if (transformColorVm.IsBandPassApplied)
            {
                transformColorVm.BandpassLimits.SetBandPassValue(ghxTransform.BP1, ghxTransform.BP2);
            }
        }

        /// <summary>
        /// Returns AllChannels when the blue transform name equals both the red and the green name,
        /// otherwise RGBIndividually. For example, names A, A, A give AllChannels and A, A, B give
        /// RGBIndividually.
        /// </summary>
        private RGBTransformSettingTypes GetCurrentTransformSettingType(RenderSettingInfo renderSettingInfo)
        {
            var currentTransformSettingType = RGBTransformSettingTypes.AllChannels;
            if (
                (renderSettingInfo.RenderStyleDefinitionInfo[RenderComponent.Blue].TransformName ==
                 renderSettingInfo.RenderStyleDefinitionInfo[RenderComponent.Red].TransformName) &&
                (renderSettingInfo.RenderStyleDefinitionInfo[RenderComponent.Blue].TransformName ==
                 renderSettingInfo.RenderStyleDefinitionInfo[RenderComponent.Green].TransformName))
            {
                currentTransformSettingType = RGBTransformSettingTypes.AllChannels;
            }
            else
            {
                currentTransformSettingType = RGBTransformSettingTypes.RGBIndividually;
            }
            return currentTransformSettingType;
        }

        #endregion

        #region Change RGB GUI From Menu

        /// <summary>
        /// Handles only the selected file. The base update runs before the RGB and DisplayMode
        /// checks, so those changes still reach the base.
        /// </summary>
        internal override void UpdateColorSettingFromMenu(ColorChangeInfo colorChangeInfo)
        {
            if (_rasterInputSelector.SelectedRaster?.FileName != colorChangeInfo.ActiveFileName)
                return;

            base.UpdateColorSettingFromMenu(colorChangeInfo);

            if (colorChangeInfo.RenderSetting != null)
            {
                if (!colorChangeInfo.RenderSetting.ActiveRenderStyleType.Equals(RenderStyleType.RGB))
                {
                    return;
                }
            }

            // For display mode no need to udpate as already displayed
            if (colorChangeInfo.ColorChangeType.Equals(ColorChangeType.DisplayMode))
                return;

            // AutoApply is turned off while the panel is updated and turned back on at the end
            // only if it was on before.
            bool autoApply = AutoApply;
            if (autoApply)
                AutoApply = false;
            var settingInfo = colorChangeInfo.RenderSetting;

            // One field view model, found by the red channel's FieldId, is used for all three
            // channels; only the band is looked up per channel.
            if (colorChangeInfo.ColorChangeType.Equals(ColorChangeType.FieldBandMapping))
            {
                var fieldVm =
                    _redChannelFieldBand.SelectedRasterVm.FieldList.FirstOrDefault(
                        x => x.FieldIndex == settingInfo.RenderStyleDefinitionInfo[RenderComponent.Red].FieldId);
                if (settingInfo.RenderStyleDefinitionInfo.ContainsKey(RenderComponent.Red))
                {
                    _redChannelFieldBand.SelectedFieldVm = fieldVm;
                    _redChannelFieldBand.SelectedBandVm =
                        fieldVm?.BandList.FirstOrDefault(
                            x => x.BandIndex == settingInfo.RenderStyleDefinitionInfo[RenderComponent.Red].BandId);
                }
                if (settingInfo.RenderStyleDefinitionInfo.ContainsKey(RenderComponent.Green))
                {
                    _greenChannelFieldBand.SelectedFieldVm = fieldVm;
                    _greenChannelFieldBand.SelectedBandVm =
                        fieldVm?.BandList.FirstOrDefault(
                            x => x.BandIndex == settingInfo.RenderStyleDefinitionInfo[RenderComponent.Green].BandId);
                }
                if (settingInfo.RenderStyleDefinitionInfo.ContainsKey(RenderComponent.Blue))
                {
                    _blueChannelFieldBand.SelectedFieldVm = fieldVm;
                    _blueChannelFieldBand.SelectedBandVm =
                        fieldVm?.BandList.FirstOrDefault(
                            x => x.BandIndex == settingInfo.RenderStyleDefinitionInfo[RenderComponent.Blue].BandId);
                }
            }
            else if (colorChangeInfo.ColorChangeType.Equals(ColorChangeType.ColorTransformationChange))
            {
                ColorStretchInfo appliedColorStretchInfo = colorChangeInfo.ColorStretchInfo;
                // The stretch goes either to the all-channel settings or to all three channel
                // settings, depending on the current mode.
                if (_transformSettingsType.SelectedIndex == (byte)RGBTransformSettingTypes.AllChannels)
                {
                    UpdateTransformFromStretchInfo(_allChannelTransformSettings, appliedColorStretchInfo);
                }
                else
                {
                    UpdateTransformFromStretchInfo(_individualTransformSettings.RedChannelSettings, appliedColorStretchInfo);
                    UpdateTransformFromStretchInfo(_individualTransformSettings.GreenChannelSettings, appliedColorStretchInfo);
                    UpdateTransformFromStretchInfo(_individualTransformSettings.BlueChannelSettings, appliedColorStretchInfo);
                }
            }
            else if (colorChangeInfo.ColorChangeType.Equals(ColorChangeType.All))
            {
                // A change of type All reloads everything from the stored style.
                LoadData(_rasterInputSelector.SelectedRaster?.FileName);
            }

            if (autoApply)
                AutoApply = true;
        }

        /// <summary>
        /// Enum values are mapped to list positions by finding the item whose Value matches; First
        /// throws if no item has that value.
        /// </summary>
        private void UpdateTransformFromStretchInfo(TransformColorVm transformVm, ColorStretchInfo appliedColorStretchInfo)
        {
            transformVm.RGBDataTransforms.SelectedIndex = transformVm.RGBDataTransforms.ItemSource.IndexOf(
                transformVm.RGBDataTransforms.ItemSource.First(x => x.Value == (int)appliedColorStretchInfo.DataTransformType));

            // Band pass is on only when IsApplyBandBass has a value and it is true; a null value
            // turns it off.
            transformVm.IsBandPassApplied = ((appliedColorStretchInfo.IsApplyBandBass.HasValue) &&
                                            (appliedColorStretchInfo.IsApplyBandBass.Value));
            if (appliedColorStretchInfo.IsApplyBandBass.HasValue)
            {
                if (appliedColorStretchInfo.IsApplyBandBass.Value)
                {
                    // Cutoff type and limits are copied only with band pass on and CutoffType set;
                    // LowerValue and UpperValue are then read with .Value.
                    if (appliedColorStretchInfo.CutoffType.HasValue)
                    {
                        transformVm.BreakCutOffType.SelectedIndex = transformVm.BreakCutOffType.ItemSource.IndexOf(
                            transformVm.BreakCutOffType.ItemSource.First(x => x.Value == (int)appliedColorStretchInfo.CutoffType.Value));
                        transformVm.BandpassLimits.LowerValue = appliedColorStretchInfo.LowerValue.Value;
                        transformVm.BandpassLimits.UpperValue = appliedColorStretchInfo.UpperValue.Value;
                    }
                }
            }
        }
        #endregion

        #region PropertyChanged Events

        /// <summary>
        /// Forwards any change inside the all-channel settings as one "AllChannelTransformSettings"
        /// notification. Forwarding is suppressed while UpdateCommonTransformBandLimits sets
        /// several values.
        /// </summary>
        private void AllChannelTransformSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!_allChannelTransformSettings.IsMultiplePropertyChange)
            {
                NotifyPropertyChanged("AllChannelTransformSettings");
            }
        }

        /// <summary>
        /// Re-raises the child's property name on this view model. RGBColorVm_PropertyChanged
        /// matches names such as "RedChannelSettings" to pick which channel to write.
        /// </summary>
        private void IndividualTransformSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Auto-apply path for transform changes. It maps the property name to a channel and its
        /// settings object, updates the shared limits, saves that one transform and runs the menu
        /// command. Names outside the switch leave colorVm null, and nothing is written.
        /// </summary>
        private void RGBColorVm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_isAutoApply)
            {
                var fileName = _rasterInputSelector.SelectedRaster?.FileName;
                if (string.IsNullOrEmpty(fileName)) return;

                RenderComponent renderComponent = RenderComponent.Red;
                TransformColorVm colorVm = null;
                switch (e.PropertyName)
                {
                    case "RedChannelSettings":
                        renderComponent = RenderComponent.Red;
                        colorVm = IndividualTransformSettings.RedChannelSettings;
                        break;
                    case "BlueChannelSettings":
                        renderComponent = RenderComponent.Blue;
                        colorVm = IndividualTransformSettings.BlueChannelSettings;
                        break;
                    case "GreenChannelSettings":
                        renderComponent = RenderComponent.Green;
                        colorVm = IndividualTransformSettings.GreenChannelSettings;
                        break;
                    case "AllChannelTransformSettings":
                        renderComponent = RenderComponent.Common;
                        colorVm = AllChannelTransformSettings;
                        break;
                }

                if (colorVm != null)
                {
                    // A single-channel change resets the shared limits to defaults; an all-channel
                    // change keeps them.
                    UpdateCommonTransformBandLimits(!e.PropertyName.Equals("AllChannelTransformSettings"));
                    UpdateTransformInfo(colorVm, renderComponent, fileName);
	                ExecuteMapBasicCommand.Invoke("run menu command 610");
	            }

                // Turning auto-apply on triggers one full apply so the stored settings match the
                // panel.
                if (e.PropertyName.Equals("AutoApply") && AutoApply)
                {
                    OnPropertyWindowApply();
                }
            }
        }

        /// <summary>
        /// True only when no channel handler is running.
        /// </summary>
        private bool AllowBandPropertyChange
        {
            get
            {
                return !IsBusyRedChannelFieldBand && !IsBusyGreenChannelFieldBand && !IsBusyBlueChannelFieldBand;
            }
        }

        /// <summary>
        /// Handles a red field/band choice. It is skipped while events are disabled or another
        /// channel handler is running. On "SelectedFieldBand" with a raster selected, it recomputes
        /// the red statistics and then runs the shared handler.
        /// </summary>
        private void RedChannelFieldBand_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!EnablePropertyChngProcess)
                return;
            if (AllowBandPropertyChange)
            {
                // Set before the work so that changes raised during it by any channel are ignored;
                // cleared again afterwards.
                IsBusyRedChannelFieldBand = true;
                if (e.PropertyName.Equals("SelectedFieldBand"))
                {
                    if (!String.IsNullOrEmpty(_rasterInputSelector.SelectedRaster?.FileName))
                    {
                        _individualTransformSettings.RedChannelSettings.SetStatistics(_rasterInputSelector.SelectedRaster?.FileName, _redChannelFieldBand.SelectedFieldIndex,
                            _redChannelFieldBand.SelectedBandIndex, false);
                        ChannelFieldBand_PropertyChanged(sender, e);
                    }
                }
                IsBusyRedChannelFieldBand = false;
            }
        }

        /// <summary>
        /// Same flow as the red handler, for the green channel and its statistics.
        /// </summary>
        private void GreenChannelFieldBand_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!EnablePropertyChngProcess)
                return;
            if (AllowBandPropertyChange)
            {
                IsBusyGreenChannelFieldBand = true;
                if (e.PropertyName.Equals("SelectedFieldBand"))
                {
                    if (!String.IsNullOrEmpty(_rasterInputSelector.SelectedRaster?.FileName))
                    {
                        _individualTransformSettings.GreenChannelSettings.SetStatistics(_rasterInputSelector.SelectedRaster?.FileName, _greenChannelFieldBand.SelectedFieldIndex,
                            _greenChannelFieldBand.SelectedBandIndex, false);
                        ChannelFieldBand_PropertyChanged(sender, e);
                    }
                }
                IsBusyGreenChannelFieldBand = false;
            }
        }

        /// <summary>
        /// Same flow as the red handler, for the blue channel and its statistics.
        /// </summary>
        private void BlueChannelFieldBand_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!EnablePropertyChngProcess)
                return;
            if (AllowBandPropertyChange)
            {
                IsBusyBlueChannelFieldBand = true;
                if (e.PropertyName.Equals("SelectedFieldBand"))
                {
                    if (!String.IsNullOrEmpty(_rasterInputSelector.SelectedRaster?.FileName))
                    {
                        _individualTransformSettings.BlueChannelSettings.SetStatistics(_rasterInputSelector.SelectedRaster?.FileName, _blueChannelFieldBand.SelectedFieldIndex,
                            _blueChannelFieldBand.SelectedBandIndex, false);
                        ChannelFieldBand_PropertyChanged(sender, e);
                    }
                }
                IsBusyBlueChannelFieldBand = false;
            }
        }

        /// <summary>
        /// Shared tail of the three channel handlers, run after that channel's statistics are
        /// refreshed.
        /// </summary>
        private void ChannelFieldBand_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // SelectedValue is a byte; it is turned into an invariant string and parsed back to
            // the enum. In all-channel mode the shared limits are updated without being reset to
            // defaults.
            if (Enum.Parse(typeof(RGBTransformSettingTypes), TransformSettingsType.SelectedValue.Value.ToString(CultureInfo.InvariantCulture)).Equals(RGBTransformSettingTypes.AllChannels))
            {
                UpdateCommonTransformBandLimits(false);
            }
            // With auto-apply on, only the render style (channel mapping and transform names) is
            // written here, not the transforms.
            if (_isAutoApply && e.PropertyName == "SelectedFieldBand")
            {
                if (!String.IsNullOrEmpty(_rasterInputSelector.SelectedRaster?.FileName))
                {
                    UpdateRenderStyleInfo(_rasterInputSelector.SelectedRaster?.FileName);
	                ExecuteMapBasicCommand.Invoke("run menu command 610");
	            }
            }
        }
        
        /// <summary>
        /// Switching between shared and per-channel transforms under auto-apply rewrites the style
        /// and the transforms and runs the menu command.
        /// </summary>
        private void TransformSettingsType_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_isAutoApply && e.PropertyName == "SelectedIndex")
            {
                if (!String.IsNullOrEmpty(_rasterInputSelector.SelectedRaster?.FileName))
                {
                    UpdateRenderStyleInfo(_rasterInputSelector.SelectedRaster?.FileName);
                    UpdateTransformInfo(_rasterInputSelector.SelectedRaster?.FileName);
                    ExecuteMapBasicCommand.Invoke("run menu command 610");
                    // Publishes an RgbChannelType change for this file, carrying the new channel
                    // type, through ColorMediator with ColorControlType.Advanced.
                    ColorMediator.Instance.NotifyChange(new ColorChangeInfo()
                    {
                        ActiveFileName = _rasterInputSelector.SelectedRaster?.FileName,
                        RgbTransformChannelType = (RGBTransformSettingTypes)_transformSettingsType.SelectedValue.Value,
                        ColorChangeType = ColorChangeType.RgbChannelType
                    }
                    , ColorControlType.Advanced);
                }
            }
        }
        #endregion
    }
}
