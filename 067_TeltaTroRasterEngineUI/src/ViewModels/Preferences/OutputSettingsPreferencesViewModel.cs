/*
 * Presents raster output preferences for a property grid and writes them back. The constructor
 * creates the child selectors and fills them from two sources: the UI preferences and the raster
 * engine's user preferences. It then hooks the change handlers. Save reads the selections and
 * writes both preference stores, turning display strings and key/display pairs back into driver
 * IDs, enum values or parsed encoding names. A custom type description provider hides each
 * compression-level property while its matching method is Default or LosslessRLE.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Preferences;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
using PreferencesStrings = TeltaTro.RasterEngine.UI.Resources.Strings;

namespace TeltaTro.RasterEngine.UI.ViewModels.Preferences
{
    /// <summary>
    /// Routes property queries through the provider below, so the set of properties reported for
    /// this type can change with the selected compression methods.
    /// </summary>
    [TypeDescriptionProviderAttribute(typeof(OutputSettingsPreferencesTypeDescriptorProvider))]

    public class OutputSettingsPreferencesViewModel : BaseVm
    {
        /// <summary>
        /// Drivers able to write output, filled by Populate; Save searches it to turn the selected
        /// format text back into a driver ID.
        /// </summary>
        private IList<RasterDriver> _driverList;
        private SelectorVM<string> _defaultOutputFormat;

        /// <summary>
        /// Each compression dropdown holds pairs of compression type and localized display text;
        /// the key is what gets saved and what the type descriptor inspects.
        /// </summary>
        private DropDownVm<KeyValuePair<RasterCompressionType, string>> _mrrCompressionMethodContinuous;
        /// <summary>
        /// The level range is created as 0 to 9 in Init, and its minimum is raised to 1 while the
        /// matching method is NONE.
        /// </summary>
        private RangeVm _mrrCompressionLevelContinuous;

        private DropDownVm<KeyValuePair<RasterCompressionType, string>> _mrrCompressionMethodImagery;
        private RangeVm _mrrCompressionLevelImagery;

        private bool _displayRasterOnCompletion;
        private string _taskSaveLogPath;
        private SelectorVM<string> _taskLogInto;
        private SelectorVM<string> _openFilesInto;
        private DropDownVm<KeyValuePair<string, string>> _predictiveEncoding;
        private bool _extendedTabSupport;

        // in order to enable the minimum value changed dynamicly 
        // we need to record the old compression value
        private RasterCompressionType _selectedContCompressionType;
        private RasterCompressionType _selectedImageryCompressionType;

        /// <summary>
        /// Order matters: Init creates the child view models that Populate writes into, and
        /// handlers are attached last so the selections made while loading don't run the change
        /// handlers.
        /// </summary>
        public OutputSettingsPreferencesViewModel()
        {
            Init();
            Populate();
            AddHandlers();
        }

        /// <summary>
        /// Reloads both preference objects and overwrites only the fields this page edits before
        /// storing them, so other settings held in those objects pass through unchanged.
        /// </summary>
        public void Save()
        {
            UI.Preferences.Preferences preferences = PreferenceManager.GetPreferences();
            RasterPreferences rasterPrefs = RasterConfig.GetUserPreferences();

            // Default output
            // With no format selected (the stored ID matched no driver) the stored ID is kept.
            RasterDriver selectedOutput = _driverList.FirstOrDefault(v => _defaultOutputFormat.SelectedValue != null && _defaultOutputFormat.SelectedValue.Contains(v.Capabilities.Name));
            if (selectedOutput != null)
                preferences.RasterFiles.DefaultOutputFormat = selectedOutput.ID;

            // Mrr compression
            rasterPrefs.Processing.Creation.Continuous.CompressionType = _mrrCompressionMethodContinuous.SelectedValue.Key;
            // The method key is saved as is, and the level is converted from the range's current
            // value.
            rasterPrefs.Processing.Creation.Continuous.CompressionLevel = Convert.ToInt32(_mrrCompressionLevelContinuous.CurrentValue);

            rasterPrefs.Processing.Creation.Image.CompressionType = _mrrCompressionMethodImagery.SelectedValue.Key;
            rasterPrefs.Processing.Creation.Image.CompressionLevel = Convert.ToInt32(_mrrCompressionLevelImagery.CurrentValue);
            // The encoding keys are EncodingType names built in InitPredictiveEncodingType, so
            // Enum.Parse turns the selected key back into the enum value.
            rasterPrefs.Processing.Creation.PredictiveEncoding = (EncodingType)Enum.Parse(typeof(EncodingType), PredictiveEncoding.SelectedValue.Key);

            preferences.RasterFiles.DisplayRasterOnCompletion = _displayRasterOnCompletion;

            //OpenFilesInto
            if (string.CompareOrdinal(_openFilesInto.SelectedValue, PreferencesStrings.RasterFilesPreference_OpenFilesInto_Automatic) == 0)
            {
                // The choice is matched by its localized display text with an ordinal compare; if
                // none of the four texts matches, the OpenFileInto value already stored is left as
                // it was.
                preferences.RasterFiles.OpenFileInto = OpenFileInto.Automatic;
            }
            else if (string.CompareOrdinal(_openFilesInto.SelectedValue, PreferencesStrings.RasterFilesPreference_OpenFilesInto_CurrentMapper) == 0)
            {
                preferences.RasterFiles.OpenFileInto = OpenFileInto.CurrentMapper;
            }
            else if (string.CompareOrdinal(_openFilesInto.SelectedValue, PreferencesStrings.RasterFilesPreference_OpenFilesInto_NewMapper) == 0)
            {
                preferences.RasterFiles.OpenFileInto = OpenFileInto.NewMapper;
            }
            else if (string.CompareOrdinal(_openFilesInto.SelectedValue, PreferencesStrings.RasterFilesPreference_OpenFilesInto_NoView) == 0)
            {
                preferences.RasterFiles.OpenFileInto = OpenFileInto.NoView;
            }

            //TaskLogPath
            if (string.CompareOrdinal(_taskLogInto.SelectedValue, PreferencesStrings.RasterFilesPreference_TaskSaveLogPath_Off) == 0)
            {
                // Same text matching as above; only the chosen one of the three log targets is
                // written here, not the custom log path itself.
                preferences.RasterFiles.TaskLogInto = TaskLog.DontLog;
            }
            else if (string.CompareOrdinal(_taskLogInto.SelectedValue, PreferencesStrings.RasterFilesPreference_TaskSaveLogPath_OutputFileFolder) == 0)
            {
                preferences.RasterFiles.TaskLogInto = TaskLog.LogWithOutputFile;
            }
            else if (string.CompareOrdinal(_taskLogInto.SelectedValue, PreferencesStrings.RasterFilesPreference_TaskSaveLogPath_CustomFolder) == 0)
            {
                preferences.RasterFiles.TaskLogInto = TaskLog.LogWithGeneralPath;
            }

            rasterPrefs.Analysis.ExtendedTABSupport = _extendedTabSupport;

            // The UI preferences and the raster engine preferences are stored separately, each
            // through its own manager.
            PreferenceManager.SetPreferences(preferences);
            RasterConfig.SaveUserPreferences(rasterPrefs);
        }

        /// <summary>
        /// Only the two compression method dropdowns are observed; every other control is read
        /// directly when Save runs.
        /// </summary>
        private void AddHandlers()
        {
            _mrrCompressionMethodContinuous.PropertyChanged += _mrrCompressionMethodContinuous_PropertyChanged;
            _mrrCompressionMethodImagery.PropertyChanged += _mrrCompressionMethodImagery_PropertyChanged;
        }

        /// <summary>
        /// Runs on any property change of the imagery method dropdown but acts only for
        /// SelectedValue. It first resets the level minimum and announces the level property. Only
        /// when the type differs from the recorded one does it record it and announce the method
        /// property; GetProperties below decides from that method whether the level row is listed
        /// at all.
        /// </summary>
        private void _mrrCompressionMethodImagery_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedValue")
            {
                UpdateMrrCompressionLevelMinimumValue(_mrrCompressionMethodImagery.SelectedValue.Key, _mrrCompressionLevelImagery);
                NotifyPropertyChanged(() => MrrCompressionLevelImagery);

                // Populate never sets the recorded type, so it starts at the enum's default value
                // and the comparison is made against that until the first change is recorded.
                if (_selectedImageryCompressionType != _mrrCompressionMethodImagery.SelectedValue.Key)
                {
                    _selectedImageryCompressionType = _mrrCompressionMethodImagery.SelectedValue.Key;
                    NotifyPropertyChanged(() => MrrCompressionMethodImagery);
                }
            }
        }

        /// <summary>
        /// Mirror of the imagery handler for the continuous dropdown, using its own recorded type
        /// and level range.
        /// </summary>
        private void _mrrCompressionMethodContinuous_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedValue")
            {
                UpdateMrrCompressionLevelMinimumValue(_mrrCompressionMethodContinuous.SelectedValue.Key, _mrrCompressionLevelContinuous);
                NotifyPropertyChanged(() => MrrCompressionLevelContinuous);

                if (_selectedContCompressionType != _mrrCompressionMethodContinuous.SelectedValue.Key)
                {
                    _selectedContCompressionType = _mrrCompressionMethodContinuous.SelectedValue.Key;
                    NotifyPropertyChanged(() => MrrCompressionMethodContinuous);
                }
            }
        }

        /// <summary>
        /// Example: picking NONE makes the range 1 to 9, and any other method makes it 0 to 9. What
        /// the range does with a current value below a new minimum is left to RangeVm.
        /// </summary>
        private static void UpdateMrrCompressionLevelMinimumValue(RasterCompressionType compressionVal, RangeVm compressionLevel)
        {
            compressionLevel.MinimumValue = (compressionVal == RasterCompressionType.NONE) ? 1 : 0;
        }

        /// <summary>
        /// Creates empty child view models; both level ranges start as 0 to 9 before Populate sets
        /// their values and minimums.
        /// </summary>
        private void Init()
        {
            _defaultOutputFormat = new SelectorVM<string>();

            _mrrCompressionMethodContinuous = new DropDownVm<KeyValuePair<RasterCompressionType, string>>();
            _mrrCompressionLevelContinuous = new RangeVm(0, 9);

            _mrrCompressionMethodImagery = new DropDownVm<KeyValuePair<RasterCompressionType, string>>();
            _mrrCompressionLevelImagery = new RangeVm(0, 9);

            _openFilesInto = new SelectorVM<string>();

            _taskLogInto = new SelectorVM<string>();

            _predictiveEncoding = new DropDownVm<KeyValuePair<string, string>>();
        }

        /// <summary>
        /// Reads both preference stores and pushes each stored value into its control: list
        /// contents first, then the selected item or index, then any dependent setting such as a
        /// level minimum.
        /// </summary>
        private void Populate()
        {
            UI.Preferences.Preferences uiPrefs = PreferenceManager.GetPreferences();
            RasterPreferences rasterPrefs = RasterConfig.GetUserPreferences();

            var delimter = new char[] { '|' };
            // Defaut output
            string extensions;
            // Also returns, through the out parameter, one '|'-separated string of format entries.
            _driverList = RasterFileDriverUtil.GetAllWriteFormatsDrivers(out extensions);
            // Entries starting with '*' or 'All' are dropped, leaving the named format entries;
            // for example 'X files|*.x|All files|*.*' yields just 'X files'.
            var defaultOutputList = extensions
                                    .Split(delimter)
                                    .Where(v => !v.StartsWith("*") && !v.StartsWith("All"));
            _defaultOutputFormat.SetValue(defaultOutputList);
            var output = _driverList.FirstOrDefault(v => v.ID == uiPrefs.RasterFiles.DefaultOutputFormat);
            // The stored driver ID is matched to a driver, then to the first entry containing that
            // driver's name; with no match FindIndex returns -1. Save uses the same Contains test
            // in reverse.
            _defaultOutputFormat.SelectedIndex = Array.FindIndex(defaultOutputList.ToArray(), v => output != null && v.Contains(output.Capabilities.Name));

            // Mrr compression
            var mrrCompressionTypes = RasterCompressionTypeExtensions.GetMrrCompression().Where(type => // list only images support
                                type == RasterCompressionType.Default || type == RasterCompressionType.NONE || type == RasterCompressionType.Selective || type == RasterCompressionType.LuraW ||
                                type == RasterCompressionType.JPEG || type == RasterCompressionType.ZIP || type == RasterCompressionType.LosslessRLE);
            // Display text for each type comes from a resource lookup keyed by the enum name; only
            // types both returned by GetMrrCompression and named in the filter are listed.
            var mrrCompressionList = mrrCompressionTypes.Select(type => new KeyValuePair<RasterCompressionType, string>(type, PreferencesStrings.ResourceManager.GetString(type.ToString())));
            _mrrCompressionMethodContinuous.ItemSource = new ObservableCollection<KeyValuePair<RasterCompressionType, string>>(mrrCompressionList);
            // If the stored type is not in the list, FirstOrDefault returns a default pair and
            // IndexOf gives -1.
            var compressionType = _mrrCompressionMethodContinuous.ItemSource.FirstOrDefault(v => v.Key == rasterPrefs.Processing.Creation.Continuous.CompressionType);
            _mrrCompressionMethodContinuous.SelectedValue = compressionType;
            _mrrCompressionMethodContinuous.SelectedIndex = _mrrCompressionMethodContinuous.ItemSource.IndexOf(compressionType);
            _mrrCompressionLevelContinuous.CurrentValue = rasterPrefs.Processing.Creation.Continuous.CompressionLevel;
            // The minimum is applied here after the stored level is restored, because no handler
            // is attached yet to do it.
            UpdateMrrCompressionLevelMinimumValue(_mrrCompressionMethodContinuous.SelectedValue.Key, _mrrCompressionLevelContinuous);

            // The imagery list is built the same way from a different set of allowed types.
            var imageryCompressionTypes = RasterCompressionTypeExtensions.GetMrrCompression().Where(type => // list only images support
                                type == RasterCompressionType.Default || type == RasterCompressionType.NONE || type == RasterCompressionType.Selective || type == RasterCompressionType.FlashPix ||
                                type == RasterCompressionType.JPEG2000 || type == RasterCompressionType.WebP || type == RasterCompressionType.MrSID || type == RasterCompressionType.PNG || type == RasterCompressionType.SGI ||
                                type == RasterCompressionType.LosslessRLE);
            var mrrImageryCompressionList = imageryCompressionTypes.Select(type => new KeyValuePair<RasterCompressionType, string>(type, PreferencesStrings.ResourceManager.GetString(type.ToString())));
            _mrrCompressionMethodImagery.ItemSource = new ObservableCollection<KeyValuePair<RasterCompressionType, string>>(mrrImageryCompressionList);
            compressionType = _mrrCompressionMethodImagery.ItemSource.FirstOrDefault(v => v.Key == rasterPrefs.Processing.Creation.Image.CompressionType);
            _mrrCompressionMethodImagery.SelectedValue = compressionType;
            _mrrCompressionMethodImagery.SelectedIndex = _mrrCompressionMethodImagery.ItemSource.IndexOf(compressionType);
            _mrrCompressionLevelImagery.CurrentValue = rasterPrefs.Processing.Creation.Image.CompressionLevel;
            UpdateMrrCompressionLevelMinimumValue(_mrrCompressionMethodImagery.SelectedValue.Key, _mrrCompressionLevelImagery);

            _displayRasterOnCompletion = uiPrefs.RasterFiles.DisplayRasterOnCompletion;
            _taskSaveLogPath = uiPrefs.RasterFiles.TaskSaveLogPath;
            // The list order must follow the TaskLog enum's numeric values, because the stored
            // enum is cast straight to an index below; Save maps back by text instead.
            _taskLogInto.SetValue(new string[] {PreferencesStrings.RasterFilesPreference_TaskSaveLogPath_Off,
                                               PreferencesStrings.RasterFilesPreference_TaskSaveLogPath_OutputFileFolder,
                                                PreferencesStrings.RasterFilesPreference_TaskSaveLogPath_CustomFolder});
            _taskLogInto.SelectedIndex = (int)uiPrefs.RasterFiles.TaskLogInto;

            //OpenFilesInto
            _openFilesInto.SetValue(new string[] {PreferencesStrings.RasterFilesPreference_OpenFilesInto_NewMapper,
                                                PreferencesStrings.RasterFilesPreference_OpenFilesInto_CurrentMapper,
                                                PreferencesStrings.RasterFilesPreference_OpenFilesInto_Automatic,
                                                PreferencesStrings.RasterFilesPreference_OpenFilesInto_NoView });
            // Same cast as for the task log, so the OpenFileInto enum's numeric order must match
            // NewMapper, CurrentMapper, Automatic, NoView as listed here.
            _openFilesInto.SelectedIndex = (int)uiPrefs.RasterFiles.OpenFileInto;

            _extendedTabSupport = rasterPrefs.Analysis.ExtendedTABSupport;

            // The encoding list must exist before the stored encoding can be looked up by its enum
            // name.
            InitPredictiveEncodingType();
            var predictiveEncodingType = _predictiveEncoding.ItemSource.FirstOrDefault(v => v.Key == rasterPrefs.Processing.Creation.PredictiveEncoding.ToString());
            PredictiveEncoding.SelectedValue = predictiveEncodingType;
            PredictiveEncoding.SelectedIndex = _predictiveEncoding.ItemSource.IndexOf(predictiveEncodingType);
        }

        /// <summary>
        /// Builds the three encoding choices keyed by EncodingType names, so Populate's ToString
        /// lookup and Save's Enum.Parse both round-trip; the first entry is selected until Populate
        /// replaces it.
        /// </summary>
        private void InitPredictiveEncodingType()
        {
            var data = new List<KeyValuePair<string, string>>();
            data.Add(new KeyValuePair<string, string>(EncodingType.None.ToString(), PreferencesStrings.EncodingType_None));
            data.Add(new KeyValuePair<string, string>(EncodingType.PreviousColumnLinear.ToString(), PreferencesStrings.EncodingType_PreviousColumnLinear));
            data.Add(new KeyValuePair<string, string>(EncodingType.PreviousColumnValue.ToString(), PreferencesStrings.EncodingType_PreviousColumnValue));
            _predictiveEncoding.ItemSource = new ObservableCollection<KeyValuePair<string, string>>(data);
            PredictiveEncoding.SelectedIndex = 0;
            PredictiveEncoding.SelectedValue = _predictiveEncoding.ItemSource[0];
        }

        [LocalizedDisplayName("RasterFilesPreference_DefaultOutputFormat")]
        [LocalizedDescription("RasterFilesPreference_DefaultOutputFormat_Description")]
        [Browsable(false)]
        public SelectorVM<string> DefaultOutputFormat
        {
            get { return _defaultOutputFormat; }
        }

        [LocalizedDisplayName("RasterFilesPreference_MrrCompressionMethodContinuous")]
        [LocalizedDescription("RasterFilesPreference_MrrCompressionMethodContinuous_Description")]
        public DropDownVm<KeyValuePair<RasterCompressionType, string>> MrrCompressionMethodContinuous
        {
            get { return _mrrCompressionMethodContinuous; }
        }

        [LocalizedDisplayName("RasterFilesPreference_MrrCompressionLevelContinuous")]
        [LocalizedDescription("RasterFilesPreference_MrrCompressionLevelContinuous_Description")]
        [PropertyId("ID_CompressionLevelContinuous")]
        public RangeVm MrrCompressionLevelContinuous
        {
            get { return _mrrCompressionLevelContinuous; }
        }

        [LocalizedDisplayName("RasterFilesPreference_MrrCompressionMethodImagery")]
        [LocalizedDescription("RasterFilesPreference_MrrCompressionMethodImagery_Description")]
        public DropDownVm<KeyValuePair<RasterCompressionType, string>> MrrCompressionMethodImagery
        {
            get { return _mrrCompressionMethodImagery; }
        }

        [LocalizedDisplayName("RasterFilesPreference_MrrCompressionLevelImagery")]
        [LocalizedDescription("RasterFilesPreference_MrrCompressionLevelImagery_Description")]
        [PropertyId("ID_CompressionLevelimagery")]
        public RangeVm MrrCompressionLevelImagery
        {
            get { return _mrrCompressionLevelImagery; }
        }

        [LocalizedDisplayName("RasterFilesPreference_DisplayRasterOnCompletion")]
        [LocalizedDescription("RasterFilesPreference_DisplayRasterOnCompletion_Description")]
        public bool DisplayRasterOnCompletion
        {
            get { return _displayRasterOnCompletion; }
            set
            {
                _displayRasterOnCompletion = value;
            }
        }

        [LocalizedDisplayName("RasterFilesPreference_TaskLogInto")]
        [LocalizedDescription("RasterFilesPreference_TaskLogInto_Description")]
        public SelectorVM<string> TaskLogInto
        {
            get { return _taskLogInto; }
        }

        [LocalizedDisplayName("RasterFilesPreference_OpenFilesInto")]
        [LocalizedDescription("RasterFilesPreference_OpenFilesInto_Description")]
        public SelectorVM<string> OpenFilesInto
        {
            get { return _openFilesInto; }
        }

        [LocalizedDisplayName("RasterFilesPreference_EncodingType")]
        [LocalizedDescription("RasterFilesPreference_EncodingType_Description")]
        public DropDownVm<KeyValuePair<string, string>> PredictiveEncoding
        {
            get { return _predictiveEncoding; }
        }

        [LocalizedDisplayName("RasterFilesPreference_ExtendedTabSupport")]
        [LocalizedDescription("RasterFilesPreference_ExtendedTabSupport_Description")]
        [Browsable(false)]
        public bool ExtendedTabSupport
        {
            get { return _extendedTabSupport; }
            set
            {
                _extendedTabSupport = value;
                NotifyPropertyChanged("ExtendedTabSupport");
            }
        }
    }

    /// <summary>
    /// Supplies the custom descriptor for the view model type. The reflected property collection is
    /// read once in the constructor and handed to every descriptor this provider creates.
    /// </summary>
    public class OutputSettingsPreferencesTypeDescriptorProvider : TypeDescriptionProvider
    {
        private PropertyDescriptorCollection coll;

        public OutputSettingsPreferencesTypeDescriptorProvider()
        {
            this.coll = TypeDescriptor.GetProperties(typeof(OutputSettingsPreferencesViewModel));
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            // A new descriptor per request, bound to the instance asked about, so its filtering
            // reads that instance's current selections.
            return new OutputSettingsPreferencesTypeDescriptor(instance, coll);
        }
    }

    /// <summary>
    /// Reports the view model's properties minus any compression-level property that doesn't apply
    /// to its currently selected method.
    /// </summary>
    public class OutputSettingsPreferencesTypeDescriptor : CustomTypeDescriptor
    {
        private readonly object _instance;
        private readonly PropertyDescriptorCollection _coll;

        public OutputSettingsPreferencesTypeDescriptor(object instance, PropertyDescriptorCollection coll)
        {
            this._instance = instance;
            this._coll = coll;
        }

        /// <summary>
        /// Two passes find the selected continuous and imagery methods, and a third copies every
        /// property except a level whose method is Default or LosslessRLE. Example: continuous JPEG
        /// with imagery LosslessRLE keeps MrrCompressionLevelContinuous and drops
        /// MrrCompressionLevelImagery.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties()
        {
            // A fresh collection on every call, so the result follows selection changes made since
            // the last query.
            var pdc = new PropertyDescriptorCollection(null);

            // In "Compression Methods" preferences, Level is not applicable for Default or LosslessRLE
            RasterCompressionType continuousType = RasterCompressionType.Default;
            // Both types start as Default, so if a method property were not found its level would
            // be hidden.
            RasterCompressionType imageryType = RasterCompressionType.Default;
            foreach (PropertyDescriptor property in _coll)
            {
                if (property.Name == "MrrCompressionMethodContinuous")
                {
                    // The method is read from the key of the dropdown's selected pair. With no
                    // instance (properties asked by type) it stays Default.
                    continuousType = ((DropDownVm<KeyValuePair<RasterCompressionType, string>>)property.GetValue(_instance))?.SelectedValue.Key ?? continuousType;
                    break;
                }
            }
            foreach (PropertyDescriptor property in _coll)
            {
                if (property.Name == "MrrCompressionMethodImagery")
                {
                    imageryType = ((DropDownVm<KeyValuePair<RasterCompressionType, string>>)property.GetValue(_instance))?.SelectedValue.Key ?? imageryType;
                    break;
                }
            }

            foreach (PropertyDescriptor property in _coll)
            {
                if ((property.Name == "MrrCompressionLevelContinuous") && (continuousType == RasterCompressionType.Default || continuousType == RasterCompressionType.LosslessRLE))
                {
                    continue;
                }
                if ((property.Name == "MrrCompressionLevelImagery") && (imageryType == RasterCompressionType.Default || imageryType == RasterCompressionType.LosslessRLE))
                {
                    continue;
                }

                // Every other property, including ones marked Browsable(false), is passed through
                // unchanged here.
                pdc.Add(property);
            }

            return pdc;
        }
    }
}
