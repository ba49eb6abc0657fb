/*
 * Lets the user edit hill-shade lighting for a continuous raster in a property grid. For the
 * selected input file it loads the stored setting, shows it through azimuth and elevation
 * selectors and 0–100 range view models, and saves it back and redraws the map when applied.
 * Applying happens through an explicit command, or automatically while CanAutoApply is on: child
 * value changes run AutoApplyHillShadeSettingCommand, and the PropertyChanged handler reacts to
 * the section toggles and to CanAutoApply itself. Code that reloads or copies values turns
 * auto-apply off first and restores it afterwards, so only the final state is applied. A custom
 * type descriptor hides each disabled section from the grid. The file also holds an editable
 * observable collection and two type converters that render band info as strings.
 */
namespace TeltaTro.RasterEngine.UI.ViewModels
{
    using TeltaTro.RasterEngine.Common;
    using TeltaTro.RasterEngine.Models;
    using TeltaTro.RasterEngine.OM;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows;
    using System.Windows.Input;    
    using System.Globalization;

    [TypeDescriptionProvider(typeof(HillShadeDescriptorProvider))]
    public class HillShadeVm : ViewModelBase, IPropertyViewModel
    {
        /// <summary>
        /// Range defaults of 50 sit in the middle of the 0–100 RangeVm bounds; the 45 angle
        /// defaults match the NorthEast azimuth preset and the 45 elevation preset listed below.
        /// </summary>
        public const int INTENSITY_DEFAULT_VALUE = 50;
        public const int SHADOW_DEFAULT_VALUE = 50; 
        public const int SATURATION_DEFAULT_VALUE = 50;
        public const int AZIMUTH_DEFAULT_VALUE = 45;
        public const int ELEVATION_DEFAULT_VALUE = 45;

        /// <summary>
        /// The setting for the current input file; GetHillShadeInfo writes into this same instance
        /// and returns it, so it must be loaded before any apply.
        /// </summary>
        private HillShade _currHillShade;

        #region Constructor
        public HillShadeVm()
            : this(null)
        { }

        /// <summary>
        /// The base class receives the list of raster field types this tool accepts (Continuous
        /// only), which FilterInputFile later uses to drop other inputs.
        /// </summary>
        public HillShadeVm(IEnumerable<string> openedfilenames) : 
            base(openedfilenames, new List<RasterFieldType>() { RasterFieldType.Continuous },true)
        {
            // The input file selector hides its file browser and can't be typed into.
            _recentInputFileUpload.FileBrowserVisibility = Visibility.Collapsed;
            _recentInputFileUpload.IsEditable = false;

            // All eight child view models share AutoApplyHillShadeSettingCommand, so any value
            // change in any of them goes through the same auto-apply gate.
            _sunShadowAzimuthVm = new AzimuthVm() { EditableText = AZIMUTH_DEFAULT_VALUE.ToString(), ValueChangedCommand = this.AutoApplyHillShadeSettingCommand };
            _sunShadowElevationVm = new ElevationVm() { EditableText = ELEVATION_DEFAULT_VALUE.ToString(), ValueChangedCommand = this.AutoApplyHillShadeSettingCommand };
            _sunShadowIntensityVm = new RangeVm(0, 100) { CurrentValue = INTENSITY_DEFAULT_VALUE, ValueChangedCommand = this.AutoApplyHillShadeSettingCommand };
            _sunShadowSaturationVm = new RangeVm(0, 100) { CurrentValue = SATURATION_DEFAULT_VALUE, ValueChangedCommand = this.AutoApplyHillShadeSettingCommand };
            _sunShadowShadowVm = new RangeVm(0, 100) { CurrentValue = SHADOW_DEFAULT_VALUE, ValueChangedCommand = this.AutoApplyHillShadeSettingCommand };

            _highlightAzimuthVm = new AzimuthVm() { EditableText = AZIMUTH_DEFAULT_VALUE.ToString(), ValueChangedCommand = this.AutoApplyHillShadeSettingCommand };
            _highlightElevationVm = new ElevationVm() { EditableText = ELEVATION_DEFAULT_VALUE.ToString(), ValueChangedCommand = this.AutoApplyHillShadeSettingCommand };
            _highlightIntensityVm = new RangeVm(0, 100) { CurrentValue = INTENSITY_DEFAULT_VALUE, ValueChangedCommand = this.AutoApplyHillShadeSettingCommand };

            _snapshotVm = new HillShadeSnapshotVm(this);

            

            // Only section toggles and CanAutoApply itself are handled here; child value changes
            // arrive through the command instead. Nothing happens while CanAutoApply is false,
            // which is what lets the reload paths suspend applying.
            this.PropertyChanged += (sender, e) =>
            {
               
                if (CanAutoApply)
                {
                    // Turning auto-apply on (or setting it to true again) applies the current
                    // settings right away, provided they pass validation.
                    if (e.PropertyName.Equals("CanAutoApply"))
                    {
                        if (this.CanHillShadeApply())
                        {
                            ApplyHillShadeSetting();
                        }
                    }
                    else if (e.PropertyName.Equals("IsSunShadowEnabled"))
                    {
                        if (this.CanHillShadeApply())
                        {
                            ApplyHillShadeSetting();
                        }
                    }
                    else if (e.PropertyName.Equals("IsHighlightEnabled"))
                    {
                        if (this.CanHillShadeApply())
                        {
                            ApplyHillShadeSetting();
                        }
                    }
                   
                }
            };
            
            // The preset lists must be filled after the child view models exist and before Reset
            // and LoadHillShadeInfo overwrite their texts.
            PopulateData();

            HelpTopic = HelpTopic.HillShadingDetails;

            // A file with no stored setting gets a fresh HillShade. Reset runs first, so any
            // section the loaded setting leaves untouched shows the defaults.
            if (_recentInputFileUpload.SelectedValue != null)
            {
                _currHillShade = GhxHelper.LoadHillShadeSetting(_recentInputFileUpload.SelectedValue);
                if (_currHillShade == null)
                {
                    _currHillShade = new HillShade();
                }

                this.Reset();
                this.LoadHillShadeInfo(_currHillShade);
            }

            // Assigned to the field, not the property, so no PropertyChanged is raised and nothing
            // is applied during construction.
            _canAutoApply = PreferenceProvider.IsAutoApplyEnabled;
            // Registration with the mediator singleton is undone in OnRequestClose.
            HillShadeMediator.Instance.RegisterAdvancedHillShadeViewModel(this);

        }
        #endregion

        #region Public Properties

        #region SunShadow Related
        /// <summary>
        /// Both sections start enabled; Reset also sets them back to enabled.
        /// </summary>
        private bool _isSunShadowEnabled = true;

        [LocalizedCategory("Category_HillShade_Summary")]
        [Browsable(true)]
        [LocalizedDescription("Common_InputFile_Description")]
        [LocalizedDisplayName("Common_InputFile")]
        [ReadOnly(true)]
        public SelectorFileUploadVM RecentInputFileUpload
        {
            get { return _recentInputFileUpload; }
        }
        /// <summary>
        /// Setting this raises PropertyChanged, which re-applies immediately when auto-apply is on.
        /// </summary>
        [LocalizedCategory("Category_HillShade_SunShadow")]
        [Browsable(false)]
        [LocalizedDescription("HillShade_SunShadow_Description")]
        [LocalizedDisplayName("HillShade_SunShadow")]
        public bool IsSunShadowEnabled
        {
            get { return _isSunShadowEnabled; }
            set
            {
                _isSunShadowEnabled = value;
                this.NotifyPropertyChanged("IsSunShadowEnabled");
            }
        }


        private AzimuthVm _sunShadowAzimuthVm;
        [LocalizedCategory("Category_HillShade_SunShadow")]
        [Browsable(true)]
        [LocalizedDescription("HillShade_SunShadowAzimuth_Description")]
        [LocalizedDisplayName("HillShade_SunShadowAzimuth")]
        public AzimuthVm SunShadowAzimuth
        {
            get { return _sunShadowAzimuthVm; }
        }


        private ElevationVm _sunShadowElevationVm;
        [LocalizedCategory("Category_HillShade_SunShadow")]
        [Browsable(true)]
        [LocalizedDescription("HillShade_SunShadowElevation_Description")]
        [LocalizedDisplayName("HillShade_SunShadowElevation")]
        public ElevationVm SunShadowElevation
        {
            get { return _sunShadowElevationVm; }
        }

        private RangeVm _sunShadowIntensityVm;
        [LocalizedCategory("Category_HillShade_SunShadow")]
        [Browsable(true)]
        [LocalizedDescription("HillShade_SunShadowIntensity_Description")]
        [LocalizedDisplayName("HillShade_SunShadowIntensity")]
        public RangeVm SunShadowIntensity
        {
            get { return _sunShadowIntensityVm; }
        }

        private RangeVm _sunShadowSaturationVm;
        [LocalizedCategory("Category_HillShade_SunShadow")]
        [Browsable(true)]
        [LocalizedDescription("HillShade_SunShadowSaturation_Description")]
        [LocalizedDisplayName("HillShade_SunShadowSaturation")]
        public RangeVm SunShadowSaturation
        {
            get { return _sunShadowSaturationVm; }
        }

        private RangeVm _sunShadowShadowVm;
        [LocalizedCategory("Category_HillShade_SunShadow")]
        [Browsable(true)]
        [LocalizedDescription("HillShade_SunShadowShadow_Description")]
        [LocalizedDisplayName("HillShade_SunShadowShadow")]
        public RangeVm SunShadowShadow
        {
            get { return _sunShadowShadowVm; }
        }

        /// <summary>
        /// Like IsSunShadowEnabled, a change here re-applies immediately when auto-apply is on, and
        /// the type descriptor hides the highlight properties while it is false.
        /// </summary>
        private bool _isHighlightEnabled = true;
        [LocalizedCategory("Category_HillShade_Highlight")]
        [Browsable(false)]
        [LocalizedDescription("HillShade_IsHighlight_Description")]
        [LocalizedDisplayName("HillShade_IsHighlight")]
        public bool IsHighlightEnabled
        {
            get { return _isHighlightEnabled; }
            set
            {
                _isHighlightEnabled = value;
                this.NotifyPropertyChanged("IsHighlightEnabled");
            }
        }

        private AzimuthVm _highlightAzimuthVm;
        [LocalizedCategory("Category_HillShade_Highlight")]
        [Browsable(true)]
        [LocalizedDescription("HillShade_HighlightAzimuth_Description")]
        [LocalizedDisplayName("HillShade_HighlightAzimuth")]
        public AzimuthVm HighlightAzimuth
        {
            get { return _highlightAzimuthVm; }
        }


        private ElevationVm _highlightElevationVm;
        [LocalizedCategory("Category_HillShade_Highlight")]
        [Browsable(true)]
        [LocalizedDescription("HillShade_HighlightElevation_Description")]
        [LocalizedDisplayName("HillShade_HighlightElevation")]
        public ElevationVm HighlightElevation
        {
            get { return _highlightElevationVm; }
        }

        private RangeVm _highlightIntensityVm;
        [LocalizedCategory("Category_HillShade_Highlight")]
        [Browsable(true)]
        [LocalizedDescription("HillShade_HighlightIntensity_Description")]
        [LocalizedDisplayName("HillShade_HighlightIntensity")]
        public RangeVm HighlightIntensity
        {
            get { return _highlightIntensityVm; }
        }

        /// <summary>
        /// Backing field for CanAutoApply; the constructor seeds it from the user preference.
        /// </summary>
        private bool _canAutoApply;  
        [LocalizedCategory("Category_HillShade_Summary")]
        [Browsable(true)]
        [Description(" ")]
        [DisplayName(" ")]
        public HillShadeSnapshotVm SnapshotVm
        {
            get { return _snapshotVm; }
        }

        
        private HillShadeSnapshotVm _snapshotVm;

        [LocalizedCategory("Category_HillShade_Summary")]
        [Browsable(false)]
        [LocalizedDescription("HillShade_AutoApply_Description")]
        [LocalizedDisplayName("HillShade_AutoApply")]
        public bool CanAutoApply
        {
            get { return _canAutoApply; }
            // There is no equality check, so every assignment raises PropertyChanged; assigning
            // true while true still triggers an apply through the constructor's handler.
            set
            {
                _canAutoApply = value;
                this.NotifyPropertyChanged("CanAutoApply");
            }
        }

        /// <summary>
        /// The getter parses the text as an integer, so text such as "45.5" or "" throws. The
        /// setter notifies under the name "SunShadowAzimuth", which the auto-apply handler ignores.
        /// </summary>
        [Browsable(false)]
        public int SelectedSunShadeAzimuth
        {
            get
            {
                return Int32.Parse(this.SunShadowAzimuth.EditableText);
            }
            set
            {
                SunShadowAzimuth.EditableText = value.ToString();
                this.NotifyPropertyChanged<AzimuthVm>(() => this.SunShadowAzimuth);
            }
        }

        /// <summary>
        /// Same as SelectedSunShadeAzimuth, but for the sun-shadow elevation selector.
        /// </summary>
        [Browsable(false)]
        public int SelectedSunShadeElevation
        {
            get
            {
                return Int32.Parse(this.SunShadowElevation.EditableText);
            }
            set
            {
                SunShadowElevation.EditableText = value.ToString();
                this.NotifyPropertyChanged<ElevationVm>(() => this.SunShadowElevation);
            }
        }
            
        #endregion

        /// <summary>
        /// Runs when the selected input file changes. The setting is reloaded with auto-apply
        /// suspended; restoring it to true then triggers exactly one apply, with the new file's
        /// values. The null check on the azimuth view model skips the reload until the selector
        /// view models exist.
        /// </summary>
        protected override void RecentInputFileUpload_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_recentInputFileUpload.SelectedValue != null && _sunShadowAzimuthVm != null)
            {
                bool isAutoApplyChanged = false;
                if(_canAutoApply)
                {
                    isAutoApplyChanged = true;
                    this.CanAutoApply = false;
                  
                }

                _currHillShade = GhxHelper.LoadHillShadeSetting(_recentInputFileUpload.SelectedValue);
                if (_currHillShade == null)
                {
                    _currHillShade = new HillShade();
                }

                this.Reset();
                this.LoadHillShadeInfo(_currHillShade);

                // If auto-apply was off to begin with, this assigns false again, which the handler
                // ignores.
                this.CanAutoApply = isAutoApplyChanged;
            }
            base.RecentInputFileUpload_PropertyChanged(sender, e);
        }

        /// <summary>
        /// Manual apply. It can execute only while auto-apply is off, so this command and
        /// AutoApplyHillShadeSettingCommand are never both enabled.
        /// </summary>
        private ICommand _applyHillShadeSettingCommand;
        [Browsable(false)]
        public ICommand ApplyHillShadeSettingCommand
        {
            get
            {
                if (this._applyHillShadeSettingCommand == null)
                {
                    _applyHillShadeSettingCommand = new Common.Commands.RelayCommand((param) =>
                    {
                        this.ApplyHillShadeSetting();
                    },
                       (param) =>
                       {
                           return this.CanAutoApply == false && CanHillShadeApply();
                       });
                }
                return _applyHillShadeSettingCommand;
            }
        }

        /// <summary>
        /// Run by the child view models on every value change; it can execute only while auto-apply
        /// is on and validation passes.
        /// </summary>
        private ICommand _autoApplyHillShadeSettingCommand;
        [Browsable(false)]
        public ICommand AutoApplyHillShadeSettingCommand
        {
            get
            {
                if (this._autoApplyHillShadeSettingCommand == null)
                {
                    _autoApplyHillShadeSettingCommand = new Common.Commands.RelayCommand((param) =>
                    {
                        this.ApplyHillShadeSetting();
                    },
                      (param) =>
                      {
                          return this.CanHillShadeApply() && this.CanAutoApply == true;
                      });
                }
                return _autoApplyHillShadeSettingCommand;
            }
        }

        /// <summary>
        /// Validates the settings before any apply. A file must be selected, and each enabled
        /// section needs an integer azimuth in 0–360 and an integer elevation in 0–90, both
        /// inclusive. A disabled section is not checked, so with both off only the file matters.
        /// </summary>
        private bool CanHillShadeApply()
        { 
            bool isApplyReady = false;
            if (this._recentInputFileUpload.HasValue)
            {
                isApplyReady = true;
            }

            int val;
            if (isApplyReady && _isSunShadowEnabled)
            {
                // TryParse comes first in each chain, so the Int32.Parse calls after it only see
                // parsable text. For example, "400" parses but fails the 360 bound, and "12.5"
                // stops at TryParse.
                isApplyReady = Int32.TryParse(_sunShadowAzimuthVm.EditableText, out val) && Int32.Parse(_sunShadowAzimuthVm.EditableText) <= 360 && Int32.Parse(_sunShadowAzimuthVm.EditableText) >= 0
                    && Int32.TryParse(_sunShadowElevationVm.EditableText, out val) && Int32.Parse(_sunShadowElevationVm.EditableText) <= 90 && Int32.Parse(_sunShadowElevationVm.EditableText) >= 0;
            }

            if (isApplyReady && _isHighlightEnabled)
            {
                isApplyReady = Int32.TryParse(_highlightAzimuthVm.EditableText, out val) && Int32.Parse(_highlightAzimuthVm.EditableText) <= 360 && Int32.Parse(_highlightAzimuthVm.EditableText) >= 0
                    && Int32.TryParse(_highlightElevationVm.EditableText, out val) && Int32.Parse(_highlightElevationVm.EditableText) <= 90 && Int32.Parse(_highlightElevationVm.EditableText) >= 0;
            }

            return isApplyReady;
        }

        /// <summary>
        /// The setting is saved first and the display refreshed afterwards. Without a MapBasic
        /// executor the setting is still saved but the map is not redrawn.
        /// </summary>
        private void ApplyHillShadeSetting()
        {
            HillShade hillShadeInfo = this.GetHillShadeInfo();

            if (_recentInputFileUpload.SelectedValue != null)
            {
                if (hillShadeInfo != null)
                {
                    GhxHelper.SaveHillShadeSetting(hillShadeInfo, _recentInputFileUpload.SelectedValue, 0, 0);
                }

                if (this.ExecuteMapBasicCommand != null)
                {
                    RefreshTable(_recentInputFileUpload.SelectedValue);
                    this.ExecuteMapBasicCommand("run menu command 610");
                }
            }
        }

        /// <summary>
        /// Matches the file name to an open table's image file ignoring case, by lower-casing both
        /// sides, and uses the first match. If no table matches, nothing is refreshed.
        /// </summary>
        private void RefreshTable(string fileName)
        {
            IMiTable table = MiUtility.Instance.TableList.Where(v => v.ImageFileName.ToLower().Equals(fileName.ToLower())).FirstOrDefault();
            if (table != null)
            {
                MiMapBasicUtility.ExecuteMapBasicCommand("Refresh Display Table " + table.TableAlias);
            }
        }

        /// <summary>
        /// Copies settings coming from elsewhere into the grid with auto-apply suspended, so
        /// restoring it at the end applies once. For the sun shadow, only azimuth and elevation are
        /// copied; the int casts truncate, so 22.7 becomes 22. The highlight values are copied only
        /// when the incoming highlight is enabled.
        /// </summary>
        public void UpdateHillSettingFromMenu(HillShade hillShadeInfo)
        {
            bool isCanAutoApply = this.CanAutoApply;

            if (isCanAutoApply)
            {
                this.CanAutoApply = false;
            }
            this.IsSunShadowEnabled = hillShadeInfo.IsHillShadeEnabled;
            // A setting without highlight info counts as highlight disabled.
            this.IsHighlightEnabled = hillShadeInfo.HighlightInfo != null ? hillShadeInfo.HighlightInfo.IsHighlightEnabled : false;

            if (IsHighlightEnabled)
            {
                this.HighlightAzimuth.EditableText = hillShadeInfo.HighlightInfo.Azimuth.ToString();
                this.HighlightElevation.EditableText = hillShadeInfo.HighlightInfo.Inclination.ToString();
                this.HighlightIntensity.CurrentValue = hillShadeInfo.HighlightInfo.Intensity;

                this.NotifyPropertyChanged<AzimuthVm>(() => this.HighlightAzimuth);
                this.NotifyPropertyChanged<ElevationVm>(() => this.HighlightElevation);
                this.NotifyPropertyChanged<RangeVm>(() => this.HighlightIntensity);
            }

                if (hillShadeInfo != null)
                {
                    this.SelectedSunShadeAzimuth = (int)hillShadeInfo.Azimuth;
                    this.SelectedSunShadeElevation = (int)hillShadeInfo.Inclination;
                }
            
            if(isCanAutoApply)
            {
                this.CanAutoApply = true;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Fills all four angle selectors with their preset lists and selects the first preset in
        /// each.
        /// </summary>
        private void PopulateData()
        {
            this._sunShadowAzimuthVm.SetValue(PopulateAzimuth());
            this._sunShadowAzimuthVm.SelectedIndex = 0;
            this._sunShadowElevationVm.SetValue(PolulateElevation());
            this._sunShadowElevationVm.SelectedIndex = 0;

            this._highlightAzimuthVm.SetValue(PopulateAzimuth());
            this._highlightAzimuthVm.SelectedIndex = 0;

            this._highlightElevationVm.SetValue(PolulateElevation());
            this._highlightElevationVm.SelectedIndex = 0;
        }

        #region Reset

        /// <summary>
        /// Restores every control to the class defaults and enables both sections; both callers run
        /// this before LoadHillShadeInfo.
        /// </summary>
        private void Reset()
        {
            this._sunShadowAzimuthVm.EditableText = AZIMUTH_DEFAULT_VALUE.ToString();
            this._sunShadowElevationVm.EditableText = ELEVATION_DEFAULT_VALUE.ToString();
            this._sunShadowIntensityVm.CurrentValue = HillShadeVm.INTENSITY_DEFAULT_VALUE;
            this._sunShadowSaturationVm.CurrentValue = HillShadeVm.SATURATION_DEFAULT_VALUE;
            this._sunShadowShadowVm.CurrentValue = HillShadeVm.SHADOW_DEFAULT_VALUE;

            this._highlightAzimuthVm.EditableText = HillShadeVm.AZIMUTH_DEFAULT_VALUE.ToString();
            this._highlightElevationVm.EditableText = ELEVATION_DEFAULT_VALUE.ToString();
            this._highlightIntensityVm.CurrentValue = HillShadeVm.INTENSITY_DEFAULT_VALUE;
            this.IsHighlightEnabled = true;
            this.IsSunShadowEnabled = true;
        }

        #endregion
        #region Load
        /// <summary>
        /// Copies a stored setting into the controls. A null setting disables both sections. Values
        /// are copied only for enabled sections; a disabled section keeps the defaults from Reset.
        /// Setting SelectedIndex to -1 makes GetHillShadeInfo read the typed text rather than a
        /// preset.
        /// </summary>
        private void LoadHillShadeInfo(HillShade hillShade)
        {
            if (hillShade != null)
            {
                if (this._sunShadowAzimuthVm != null)
                {
                    this.IsSunShadowEnabled = hillShade.IsHillShadeEnabled;
                    this._sunShadowAzimuthVm.SelectedIndex = -1;
                    this._sunShadowElevationVm.SelectedIndex = -1;

                    if (this.IsSunShadowEnabled)
                    {
                        this._sunShadowAzimuthVm.EditableText = hillShade.Azimuth.ToString();
                        this._sunShadowElevationVm.EditableText = hillShade.Inclination.ToString();
                        this._sunShadowIntensityVm.CurrentValue = hillShade.Intensity;
                        this._sunShadowSaturationVm.CurrentValue = hillShade.Saturation;
                        this._sunShadowShadowVm.CurrentValue = hillShade.Shadow;
                    }
                    // A setting with no highlight info shows the highlight section as disabled.
                    if (hillShade.HighlightInfo != null)
                    {
                        this.IsHighlightEnabled = hillShade.HighlightInfo.IsHighlightEnabled;
                        if (this.IsHighlightEnabled)
                        {
                            this._highlightAzimuthVm.SelectedIndex = -1;
                            this._highlightElevationVm.SelectedIndex = -1;
                            this._highlightAzimuthVm.EditableText = hillShade.HighlightInfo.Azimuth.ToString();
                            this._highlightElevationVm.EditableText = hillShade.HighlightInfo.Inclination.ToString();
                            this._highlightIntensityVm.CurrentValue = hillShade.HighlightInfo.Intensity;
                        }
                    }
                    else
                    {
                        this._highlightAzimuthVm.SelectedIndex = -1;
                        this._highlightElevationVm.SelectedIndex = -1;
                        this.IsHighlightEnabled = false;
                    }
                }
            }
            else
            {
                this.IsSunShadowEnabled = false;
                this.IsHighlightEnabled = false;
            }
        }
        #endregion

        #region Get
        /// <summary>
        /// Writes the grid state back into _currHillShade. Each angle comes from the typed text
        /// when no preset is selected (SelectedIndex -1), otherwise from the selected preset's
        /// Value. For example, text "300" with index -1 gives 300.0. A disabled sun shadow keeps
        /// the values already stored in the object.
        /// </summary>
        private HillShade GetHillShadeInfo()
        {
            this._currHillShade.IsHillShadeEnabled = IsSunShadowEnabled;
            if (this.IsSunShadowEnabled)
            {
                _currHillShade.Azimuth = this.SunShadowAzimuth.SelectedIndex == -1 ? Convert.ToDouble(this.SunShadowAzimuth.EditableText) : this.SunShadowAzimuth.SelectedValue.Value;
                _currHillShade.Inclination = this.SunShadowElevation.SelectedIndex == -1 ? Convert.ToDouble(this.SunShadowElevation.EditableText) : this.SunShadowElevation.SelectedValue.Value;
                _currHillShade.Intensity = (int)this.SunShadowIntensity.CurrentValue;
                _currHillShade.Saturation = (int)this.SunShadowSaturation.CurrentValue;
                _currHillShade.Shadow = (int)this.SunShadowShadow.CurrentValue;
            }

            // A setting without highlight info gets one built from the current highlight controls
            // even when highlighting is disabled, so the flag assignment below always has an
            // object to set.
            if (_currHillShade.HighlightInfo == null)
            {
                _currHillShade.HighlightInfo = new Highlight()
                {
                    Azimuth = HighlightAzimuth.SelectedIndex == -1 ? Convert.ToDouble(HighlightAzimuth.EditableText) : HighlightAzimuth.SelectedValue.Value,
                    Inclination = HighlightElevation.SelectedIndex == -1 ? Convert.ToDouble(HighlightElevation.EditableText) : HighlightElevation.SelectedValue.Value,
                    Intensity = (int)HighlightIntensity.CurrentValue,
                };
            }

            if (this.IsHighlightEnabled)
            {

                this._currHillShade.HighlightInfo.Azimuth = HighlightAzimuth.SelectedIndex == -1 ? Convert.ToDouble(HighlightAzimuth.EditableText) : HighlightAzimuth.SelectedValue.Value;
                this._currHillShade.HighlightInfo.Inclination = HighlightElevation.SelectedIndex == -1 ? Convert.ToDouble(HighlightElevation.EditableText) : HighlightElevation.SelectedValue.Value;
                this._currHillShade.HighlightInfo.Intensity = (int)HighlightIntensity.CurrentValue;
            }

            this._currHillShade.HighlightInfo.IsHighlightEnabled = this.IsHighlightEnabled;

            return _currHillShade;
        }
        #endregion

        #region Populate Azimuth Or Elevation
        /// <summary>
        /// Eight compass presets 45 degrees apart; each key is a name used for display, and each
        /// value is the angle in degrees.
        /// </summary>
        internal static IEnumerable<KeyValuePair<string, int>> PopulateAzimuth()
        {
            List<KeyValuePair<string, int>> list = new List<KeyValuePair<string, int>>();
            list.Add(new KeyValuePair<string, int>("Azimuth_North", 0));
            list.Add(new KeyValuePair<string, int>("Azimuth_NorthEast", 45));
            list.Add(new KeyValuePair<string, int>("Azimuth_East", 90));
            list.Add(new KeyValuePair<string, int>("Azimuth_SouthEast", 135));
            list.Add(new KeyValuePair<string, int>("Azimuth_South", 180));
            list.Add(new KeyValuePair<string, int>("Azimuth_SouthWest", 225));
            list.Add(new KeyValuePair<string, int>("Azimuth_West", 270));
            list.Add(new KeyValuePair<string, int>("Azimuth_NorthWest", 315));

            return list;
        }

        /// <summary>
        /// Five elevation presets from 0 to 90 degrees, all within the range CanHillShadeApply
        /// accepts.
        /// </summary>
        internal static IEnumerable<KeyValuePair<string, int>> PolulateElevation()
        {
            List<KeyValuePair<string, int>> list = new List<KeyValuePair<string, int>>();
            list.Add(new KeyValuePair<string, int>("Elevation_0", 0));
            list.Add(new KeyValuePair<string, int>("Elevation_30", 30));
            list.Add(new KeyValuePair<string, int>("Elevation_45", 45));
            list.Add(new KeyValuePair<string, int>("Elevation_60", 60));
            list.Add(new KeyValuePair<string, int>("Elevation_90", 90));

            return list;
        }
        #endregion

        #endregion

        #region Overrides
        /// <summary>
        /// Unregisters from the mediator before the base close logic, pairing with the registration
        /// in the constructor.
        /// </summary>
        protected override void OnRequestClose()
        {
            HillShadeMediator.Instance.UnRegisterAdvancedHillShadeViewModel();
            base.OnRequestClose();
        }

        /// <summary>
        /// Removes from the offered file list every raster that is not usable here. A matching file
        /// is kept only if it uses the raster handler, has a field type at index 0, and at least
        /// one of its field types is in _inputFileSupportedFieldTypes. For example, a file whose
        /// only field type is not in that list counts zero matches and is removed.
        /// </summary>
        protected override void FilterInputFile(ObservableCollection<string> list)
        {
            // Creates a duplicate of the Inputfile list, to allow us to remove items from the original list as we iterate over 
            // the copy list

            List<string> copyList = list.ToList();
            foreach (var item in RasterItems)
            {
                string uploadRasterItemInfo = copyList.FirstOrDefault(y =>
                {
                    if (item.RasterItemFullName.Equals(y))
                    {
                        if (item.IsRasterHandlerUsed == true)
                        {
                            if (item.GetRasterItemFieldType(0) != null)
                            {
                                // Counts the file's field types that are non-null and supported; a
                                // count of zero marks the file for removal.
                                return item.GetRasterItemFieldTypes().Count(p => p.Value != null && this._inputFileSupportedFieldTypes.Count(s => s == p.Value) != 0) == 0;
                            }
                        }
                        return true;
                    }
                    else
                        return false;
                });

                
                // Only the first matching entry is removed for each raster item.
                if (uploadRasterItemInfo != null)
                {
                    list.Remove(uploadRasterItemInfo);
                }
                
            }
        }
        #endregion
        
    }

    /// <summary>
    /// Azimuth selector that also carries the command to run on a value change; HillShadeVm sets it
    /// to AutoApplyHillShadeSettingCommand.
    /// </summary>
    public class AzimuthVm : KeyValueSelectorVm<string, int>
    {
        public AzimuthVm()
        {            
        }

        /// <summary>The command the view runs when the user changes the value.</summary>
        public System.Windows.Input.ICommand ValueChangedCommand { get; set; }
    }

    /// <summary>
    /// Elevation selector with the same added command property as AzimuthVm.
    /// </summary>
    public class ElevationVm : KeyValueSelectorVm<string, int>
    {
        public ElevationVm()
        {
        }

        /// <summary>The command the view runs when the user changes the value.</summary>
        public System.Windows.Input.ICommand ValueChangedCommand { get; set; }
    }

    /// <summary>
    /// Holds a reference to the owning HillShadeVm so the grid can show it as its own summary
    /// entry.
    /// </summary>
    public class HillShadeSnapshotVm
    {
        public HillShadeVm HillShadeVmInfo
        {
            get { return _hillShadeSnapshot; }
        }

        public HillShadeSnapshotVm(HillShadeVm hillShade)
        {
            _hillShadeSnapshot = hillShade;
        }

        private HillShadeVm _hillShadeSnapshot;
    }

    /// <summary>
    /// Reads the property descriptors of HillShadeVm once, when the provider is created, and hands
    /// that collection to a new HillShadeTypeDescriptor for each instance that is asked for.
    /// </summary>
    public class HillShadeDescriptorProvider : TypeDescriptionProvider
    {
        private PropertyDescriptorCollection coll;

        public HillShadeDescriptorProvider()
        {
            coll = TypeDescriptor.GetProperties(typeof(HillShadeVm));
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            return new HillShadeTypeDescriptor(instance, coll);
        }
    }

    /// <summary>
    /// Supplies the grid with HillShadeVm's properties, filtered by the instance's current enable
    /// flags.
    /// </summary>
    public class HillShadeTypeDescriptor : CustomTypeDescriptor
    {
        private object _instance;
        private PropertyDescriptorCollection _coll;
        public HillShadeTypeDescriptor(object instance, PropertyDescriptorCollection coll)
        {
            _instance = instance;
            _coll = coll;
        }

        /// <summary>
        /// Reads both flags from the instance through their descriptors, then keeps every
        /// descriptor that the flags allow. With the sun shadow off, all ten sun-shadow and
        /// highlight names are dropped, whatever the highlight flag says. With only the highlight
        /// off, the four highlight names are dropped.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties()
        {
            PropertyDescriptorCollection myCollection = new PropertyDescriptorCollection(null);

            bool isSunShadowEnabled = false;
            bool isHighlightEnabled = false;
            string[] highlightProps = 
            {        
                "IsHighlightEnabled",
                "HighlightAzimuth",
                "HighlightElevation",
                "HighlightIntensity"
            };

            string[] sunshadowProps = 
            {
                "IsSunShadowEnabled",
                "SunShadowAzimuth",
                "SunShadowElevation",
                "SunShadowIntensity",
                "SunShadowSaturation",
                "SunShadowShadow"
            };

            foreach (PropertyDescriptor thisDescriptor in _coll)
            {
                if (thisDescriptor.Name == "IsSunShadowEnabled")
                {
                    isSunShadowEnabled = false;
                    isSunShadowEnabled = (bool) thisDescriptor.GetValue(_instance);
                    break;
                }
            }

            foreach (PropertyDescriptor thisDescriptor in _coll)
            {
                if (thisDescriptor.Name == "IsHighlightEnabled")
                {
                    isHighlightEnabled = false;
                    isHighlightEnabled = (bool) thisDescriptor.GetValue(_instance);
                    break;
                }
            }
            // iterate through the collection...
            foreach (PropertyDescriptor thisDescriptor in _coll)
            {
                // Properties that belong to neither group always pass this check; grouped ones
                // pass only while the sun shadow is enabled.
                if (isSunShadowEnabled || (highlightProps.Contains(thisDescriptor.Name) == false && sunshadowProps.Contains(thisDescriptor.Name) == false))
                {
                    // Highlight properties additionally need the highlight flag.
                    if (isHighlightEnabled || highlightProps.Contains(thisDescriptor.Name) == false)
                    {
                        myCollection.Add(thisDescriptor);
                    }
                }
            }
            return myCollection;
        }
    }

    /// <summary>
    /// Lets a WPF data grid add and edit rows through IEditableCollectionView. New items stay
    /// outside the collection until CommitNew, and edits are written back by index on CommitEdit.
    /// The items' own IEditableObject methods are not called here.
    /// </summary>
    public class ObservableEditableCollection<T> : ObservableCollection<T>, IEditableCollectionView where T : class, IEditableObject, new()
    {
        private bool _canAddNew = true;

        /// <summary>
        /// Creates the pending item without inserting it; returns null when adding is disallowed.
        /// </summary>
        public object AddNew()
        {
            if (CanAddNew)
            {
                _newItem = new T();
                return _newItem;
            }

            return null;
        }

        /// <summary>
        /// The CanAddNew, CanCancelEdit and CanRemove flags default to true and only gate the
        /// matching methods; nothing in this class changes them.
        /// </summary>
        public bool CanAddNew
        {
            get
            {
                return _canAddNew;
            }
            set
            {
                _canAddNew = value;
            }
        }

        public bool CanCancelEdit
        {
            get
            {
                return _canCancelEdit;
            }
            set
            {
                _canCancelEdit = value;
            }
        }

        private bool _canCancelEdit = true;

        public bool CanRemove
        {
            get
            {
                return _canRemove;
            }
            set
            {
                _canRemove = value;
            }
        }

        private bool _canRemove = true;

        /// <summary>
        /// When cancelling is disallowed, the edit in progress stays recorded.
        /// </summary>
        public void CancelEdit()
        {
            if (CanCancelEdit)
            {
                _editingItemIndex = -1;
                _editingItem = null;
            }
        }

        public void CancelNew()
        {
            _newItem = null;
        }

        /// <summary>
        /// Replaces the element at the index recorded by EditItem, which raises a replace
        /// notification, and then clears the edit state.
        /// </summary>
        public void CommitEdit()
        {
            SetItem(_editingItemIndex, _editingItem);
            _editingItem = null;
            _editingItemIndex = -1;
        }

        /// <summary>
        /// Adds the pending item at the end of the collection, matching the fixed AtEnd placeholder
        /// position.
        /// </summary>
        public void CommitNew()
        {
            base.Add(_newItem);
            _newItem = null;
        }

        public object CurrentAddItem
        {
            get
            {
                return _newItem;
            }
        }

        public object CurrentEditItem
        {
            get
            {
                return _editingItem;
            }
        }

        /// <summary>
        /// An item that isn't in the collection is ignored and no edit starts. The index is taken
        /// from the first equal element.
        /// </summary>
        public void EditItem(object item)
        {
            if (this.Contains(item))
            {
                _editingItem = (T)item;
                _editingItemIndex = base.IndexOf((T)item);
            }
        }

        public bool IsAddingNew
        {
            get
            {
                return _newItem != null;
            }
        }

        public bool IsEditingItem
        {
            get
            {
                return _editingItem != null;
            }
        }

        /// <summary>
        /// Always AtEnd; assignments are ignored.
        /// </summary>
        public NewItemPlaceholderPosition NewItemPlaceholderPosition
        {
            get
            {
                return NewItemPlaceholderPosition.AtEnd;
            }
            set
            {

            }
        }

        /// <summary>
        /// The object is cast to T, so a value of another type throws InvalidCastException.
        /// </summary>
        public void Remove(object item)
        {
            if (CanRemove)
            {
                base.Remove((T)item);
            }
        }

        private T _newItem;

        private T _editingItem;

        private int _editingItemIndex = -1;
    }
    /// <summary>
    /// Shows a band info object in the grid as its raster name while keeping it expandable.
    /// </summary>
    class BandInfoConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string) && value is BandInfoVM)
            {
                return ((BandInfoVM)value).Name.RasterPropertyValue;
            }
            return base.ConvertTo(context, culture, value, destType);
        }
    }
    /// <summary>
    /// Shows a band info collection as the "Raster_info_Count" resource text followed by the item
    /// count. For three bands, that is the resource text with "3" appended.
    /// </summary>
    class BandInfoCollectionConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string) && value is PropertyCollection<BandInfoVM>)
            {
                PropertyCollection<BandInfoVM> list = value as PropertyCollection<BandInfoVM>;
                return Resources.Strings.ResourceManager.GetString("Raster_info_Count") + list.Count;
            }
            return base.ConvertTo(context, culture, value, destType);
        }

        /// <summary>
        /// Any string conversion is accepted here, and ConvertTo handles the collection case
        /// itself.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }
    }
}
