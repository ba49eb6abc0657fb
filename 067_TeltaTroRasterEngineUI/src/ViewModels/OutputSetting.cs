/*
 * Keeps the output panel's state for a raster conversion (whether to display the result, which
 * compression preset or advanced compression type to use, and which predictive encoding to apply)
 * and turns it into creation and finalization options. The constructor fills defaults from user
 * preferences and then attaches a change listener. From then on, setting Extension, ExtFieldType
 * or a dropdown selection makes ChildChangeListener_PropertyChanged rebuild the preset list,
 * reapply preferred compression values on Compression and recompute the three Hide flags.
 * GetRasterCreationInfo and GetRasterFinalisationOption read that state when the conversion is
 * built.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Models.Raster;
using TeltaTro.RasterEngine.UI.Preferences;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
using TeltaTro.RasterEngine.UI.Common.Helpers;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class OutputSetting : NotifyPropertyBase
    {
        /// <summary>
        /// Defaults to true, but the constructor overwrites it straight away with the stored
        /// preference.
        /// </summary>
        private bool _displayOutput = true;

        public OutputSetting()
        {
            DisplayOutput = PreferenceManager.GetPreferences().RasterFiles.DisplayRasterOnCompletion;
            // Starts with no items; PopulateOutputCompressionSettings fills it once a supported
            // extension and field type are known.
            _outputCompressionSettings = new DropDownVm<KeyValuePair<string, string>>();

            // Compression and both dropdowns must exist before the listener is attached, because
            // every handler branch dereferences them.
            this.Compression = new CompressionViewModel();

            InitPredictiveEncoding();
            // The backing fields are set directly, so no notifications fire during construction;
            // because the getters negate these fields, all three Hide properties read false at
            // first.
            _hideCompression = true;
            _hideEncodingType = true;
            _hideOutputCompressionSettings = true;
            // Subscribed last so that the initial assignments above do not run the handler. The
            // handler compares against dotted names such as
            // OutputCompressionSettings.SelectedValue, so it depends on the listener reporting
            // nested property changes by path.
            ChangeListener.Create(this).PropertyChanged += ChildChangeListener_PropertyChanged;
        }

        /// <summary>
        /// Fills the encoding dropdown with three entries, each keyed by the EncodingType name, and
        /// selects the one matching the user's creation preference. If no key matches,
        /// FirstOrDefault yields a pair with a null key and the selected index becomes -1.
        /// </summary>
        private void InitPredictiveEncoding()
        {
            this._predictiveEncoding = new DropDownVm<KeyValuePair<string, string>>();

            List<KeyValuePair<string, string>> dataType = new List<KeyValuePair<string, string>>();
            dataType.Add(new KeyValuePair<string, string>(EncodingType.None.ToString(), Strings.EncodingType_None));
            dataType.Add(new KeyValuePair<string, string>(EncodingType.HorizontalLinear.ToString(), Strings.EncodingType_PreviousColumnLinear));
            dataType.Add(new KeyValuePair<string, string>(EncodingType.HorizontalValue.ToString(), Strings.EncodingType_PreviousColumnValue));
            this._predictiveEncoding.ItemSource = new ObservableCollection<KeyValuePair<string, string>>(dataType);
            KeyValuePair<string, string> pair = _predictiveEncoding.ItemSource.FirstOrDefault(v => v.Key == RasterConfig.GetUserPreferences().Processing.Creation.PredictiveEncoding.ToString());
            PredictiveEncoding.SelectedValue = pair;
            PredictiveEncoding.SelectedIndex = _predictiveEncoding.ItemSource.IndexOf(pair);
        }

        /// <summary>
        /// Central reaction to property changes. Only the .mrr, .tiff and .tif extensions get a
        /// preset list and a compression panel; every branch ends by recomputing whether the
        /// encoding dropdown applies.
        /// </summary>
        void ChildChangeListener_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "OutputCompressionSettings.SelectedValue")
            {
                // For supported formats, the detailed compression panel is shown only while the
                // Advanced entry is the chosen preset.
                if (Extension == ".mrr" || Extension == ".tiff" || Extension == ".tif")
                {
                    if (OutputCompressionSettings.SelectedValue.Key == Strings.Output_OutputCompressionSettings_Advanced)
                    {
                        HideCompression = false;
                    }
                    else
                    {
                        HideCompression = true;
                    }
                }

                // Passes the current Extension back in; the setter ignores an unchanged value, so
                // this does not raise Extension again.
                UpdateCompressionSetting(Extension, ExtFieldType);
                UpdatePredictiveEncoding();
            }

            if (e.PropertyName == "Extension")
            {
                if (Extension == ".mrr" || Extension == ".tiff" || Extension == ".tif")
                {
                    // The preset list is rebuilt before its selection is read below, because a new
                    // extension can change which entries exist.
                    PopulateOutputCompressionSettings(Extension, ExtFieldType);
                    UpdateCompressionSetting(Extension, ExtFieldType);
                    HideOutputCompressionSettings = false;
                    // Guards the case where no dropdown object exists; the selection is still read
                    // as a pair whose key may be null.
                    if (OutputCompressionSettings != null)
                    {
                        if (OutputCompressionSettings.SelectedValue.Key == Strings.Output_OutputCompressionSettings_Advanced)
                        {
                            HideCompression = false;
                        }
                        else
                        {
                            HideCompression = true;
                        }
                    }
                    else
                    {
                        HideCompression = true;
                    }
                }
                else
                {
                    // Any other extension hides both the preset dropdown and the detailed
                    // compression panel.
                    HideCompression = true;
                    HideOutputCompressionSettings = true;
                }

                UpdatePredictiveEncoding();
            }

            // A RasterFieldType change also rebuilds from ExtFieldType, since that is the value
            // the population code reads.
            if (e.PropertyName == "ExtFieldType" || e.PropertyName == "RasterFieldType")
            {
                if (Extension == ".mrr" || Extension == ".tiff" || Extension == ".tif")
                {
                    PopulateOutputCompressionSettings(Extension, ExtFieldType);
                    UpdateCompressionSetting(Extension, ExtFieldType);
                }

                UpdatePredictiveEncoding();
            }

            // Choosing a different compression type can make predictive encoding applicable or not
            // applicable.
            if (e.PropertyName == "Compression.CompressionOptions.SelectedValue")
            {
                UpdatePredictiveEncoding();
            }

            if (e.PropertyName == "Compression.CompressionOptions.SelectedValue")
            {
                UpdatePredictiveEncoding();
            }

            // Raises a separate InValidate notification whenever a visibility flag changes, so
            // listeners bound to that name can refresh.
            if (e.PropertyName == "HideEncodingType" || e.PropertyName == "HideCompression")
            {
                NotifyPropertyChanged("InValidate");
            }
        }

        private bool _isBatchMode;
        /// <summary>
        /// Browsable(false) keeps the property out of a property grid. This setter notifies on
        /// every assignment, even when the value is unchanged.
        /// </summary>
        [Browsable(false)]
        public bool IsBatchMode
        {
            get
            {
                return _isBatchMode;
            }
            set
            {
                _isBatchMode = value;
                NotifyPropertyChanged("IsBatchMode");
            }
        }

        /// <summary>
        /// The localized attributes make this visible in the property grid under the Output
        /// category. Its value also decides the finalization settings for formats other than .mrr.
        /// </summary>
        [LocalizedCategory("Category_Output")]
        [Browsable(true)]
        [LocalizedDescription("Convert_DisplayOutput_Description")]
        [LocalizedDisplayName("Convert_DisplayOutput")]
        public bool DisplayOutput
        {
            get
            {
                return _displayOutput;
            }
            set
            {
                _displayOutput = value;
                NotifyPropertyChanged("DisplayOutput");
            }
        }

        /// <summary>
        /// Each item's key is either a RasterCompressionType name or the localized Advanced text,
        /// which serves as both key and label.
        /// </summary>
        private DropDownVm<KeyValuePair<string, string>> _outputCompressionSettings;

        [LocalizedCategory("Category_Output")]
        [Browsable(true)]
        [LocalizedDescription("Output_OutputCompressionSettings_Description")]
        [LocalizedDisplayName("Output_OutputCompressionSettings")]
        public DropDownVm<KeyValuePair<string, string>> OutputCompressionSettings
        {
            get
            {
                return _outputCompressionSettings;
            }
            set
            {
                _outputCompressionSettings = value;
                NotifyPropertyChanged("OutputCompressionSettings");
            }
        }

        /// <summary>
        /// Each key is an EncodingType name, parsed back into the enum by GetRasterCreationInfo.
        /// </summary>
        private DropDownVm<KeyValuePair<string, string>> _predictiveEncoding;

        [LocalizedCategory("Category_Output")]
        [Browsable(true)]
        [LocalizedDescription("OutputSettings_EncodingType_Description")]
        [LocalizedDisplayName("OutputSettings_EncodingType")]
        [PropertyId("ID_OutputSettings_EncodingType")]
        public DropDownVm<KeyValuePair<string, string>> PredictiveEncoding
        {
            get
            {
                return _predictiveEncoding;
            }
            set
            {
                _predictiveEncoding = value;
                NotifyPropertyChanged("PredictiveEncoding");
            }
        }

        /// <summary>
        /// Holds the detailed compression type and level used when Advanced is selected.
        /// </summary>
        private CompressionViewModel _compression;

        [Browsable(false)]
        public CompressionViewModel Compression
        {
            get
            {
                return _compression;
            }
            set
            {
                _compression = value;
                NotifyPropertyChanged("Compression");
            }
        }

        private string _extension;

        [Browsable(false)]
        public string Extension
        {
            get
            {
                return _extension;
            }
            set
            {
                // Notifies only on a real change. The handler relies on this when its own calls
                // assign the same value back.
                if (_extension != value)
                {
                    _extension = value;
                    NotifyPropertyChanged("Extension");
                }
            }
        }

        private bool _hideCompression;
        [Browsable(false)]
        public bool HideCompression
        {
            // The getter returns the negation of the value last assigned, so reading true means it
            // was last set to false. UpdatePredictiveEncoding reads it this way.
            get { return !_hideCompression; }
            set
            {
                if (_hideCompression != value)
                {
                    _hideCompression = value;
                    NotifyPropertyChanged("HideCompression");
                }
            }
        }

        private bool _hideOutputCompressionSettings;
        [Browsable(false)]
        public bool HideOutputCompressionSettings
        {
            // Same negated getter as HideCompression; assigning false makes it read true.
            get { return !_hideOutputCompressionSettings; }
            set
            {
                if (_hideOutputCompressionSettings != value)
                {
                    _hideOutputCompressionSettings = value;
                    NotifyPropertyChanged("HideOutputCompressionSettings");
                }
            }
        }

        private bool _hideEncodingType;
        [Browsable(false)]
        public bool HideEncodingType
        {
            // Same negated getter; only UpdatePredictiveEncoding assigns it outside the
            // constructor.
            get { return !_hideEncodingType; }
            set
            {
                if (_hideEncodingType != value)
                {
                    _hideEncodingType = value;
                    NotifyPropertyChanged("HideEncodingType");
                }
            }
        }

        private RasterFieldType _rasterFieldType;

        [Browsable(false)]
        public RasterFieldType RasterFieldType
        {
            get
            {
                return _rasterFieldType;
            }
            set
            {
                if (_rasterFieldType != value)
                {
                    _rasterFieldType = value;
                    NotifyPropertyChanged("RasterFieldType");
                }
            }
        }

        /// <summary>
        /// This is the field type that drives preset population and compression defaults; a change
        /// triggers the handler.
        /// </summary>
        private ExtendedFieldType _extendedFieldType;

        [Browsable(false)]
        public ExtendedFieldType ExtFieldType
        {
            get
            {
                return _extendedFieldType;
            }
            set
            {
                if (_extendedFieldType != value)
                {
                    _extendedFieldType = value;
                    NotifyPropertyChanged("ExtFieldType");
                }
            }
        }

        /// <summary>
        /// Raises a notification on change, but no handler branch reacts to it.
        /// </summary>
        private RasterTypeByFieldBand _rasterTypeByFieldBand;

        [Browsable(false)]
        public RasterTypeByFieldBand RasterTypeByFieldBand
        {
            get
            {
                return _rasterTypeByFieldBand;
            }
            set
            {
                if (_rasterTypeByFieldBand != value)
                {
                    _rasterTypeByFieldBand = value;
                    NotifyPropertyChanged("RasterTypeByFieldBand");
                }
            }
        }

        /// <summary>
        /// Restores only DisplayOutput, and to true rather than to the stored preference;
        /// compression and encoding state are left as they are.
        /// </summary>
        internal void Reset()
        {
            DisplayOutput = true;
        }

        /// <summary>
        /// Rebuilds the preset dropdown for the given field type and selects the preferred preset,
        /// or Advanced when the preference is not one of the listed presets. The format test reads
        /// the Extension property rather than the argument, so callers pass the current Extension.
        /// For field types outside both branches, the item source and selection stay as they were.
        /// </summary>
        internal void PopulateOutputCompressionSettings(string fileExtension, ExtendedFieldType rasterfieldType)
        {
            if (!string.IsNullOrEmpty(fileExtension))
            {
                var outputCompressionList = new List<KeyValuePair<string, string>>();
                RasterFieldType raseterType = RasterFieldType.ImagePalette;
                if (Extension == ".mrr" || Extension == ".tiff" || Extension == ".tif")
                {
                    // Continuous, ImagePalette, All and the zero value all get the three LZ4
                    // presets.
                    if (ExtendedFieldType.Continuous == rasterfieldType || (int)rasterfieldType == 0 || ExtendedFieldType.ImagePalette == rasterfieldType || ExtendedFieldType.All == rasterfieldType)
                    {
                        outputCompressionList.Add(new KeyValuePair<string, string>(RasterCompressionType.LZ4.ToString(), Strings.DataBalanced));
                        outputCompressionList.Add(new KeyValuePair<string, string>(RasterCompressionType.LZ4Fast.ToString(), Strings.DataSpeed));
                        outputCompressionList.Add(new KeyValuePair<string, string>(RasterCompressionType.LZ4High.ToString(), Strings.DataSpace));
                        // Advanced uses the localized text as both key and label, so lookups
                        // compare against that string rather than an enum name.
                        outputCompressionList.Add(new KeyValuePair<string, string>(Strings.Output_OutputCompressionSettings_Advanced, Strings.Output_OutputCompressionSettings_Advanced));
                        _outputCompressionSettings.ItemSource = new ObservableCollection<KeyValuePair<string, string>>(outputCompressionList);
                        // All has no RasterFieldType counterpart, so it is looked up as
                        // ImagePalette. Other values are converted by name, which needs a
                        // RasterFieldType member with the same name.
                        if (rasterfieldType == ExtendedFieldType.All)
                        {
                            raseterType = RasterFieldType.ImagePalette;
                        }
                        else
                        {
                            raseterType = (RasterFieldType)System.Enum.Parse(typeof(RasterFieldType), rasterfieldType.ToString());
                        }

                        var preferredCompressionSettings = PreferenceProvider.GetCompressionType(raseterType);
                        // Example: a stored preference of LZ4Fast selects the Speed preset at
                        // index 1, while any non-LZ4 preference falls through to Advanced.
                        if (preferredCompressionSettings == RasterCompressionType.LZ4 || preferredCompressionSettings == RasterCompressionType.LZ4Fast || preferredCompressionSettings == RasterCompressionType.LZ4High)
                        {
                            var pair = OutputCompressionSettings.ItemSource.FirstOrDefault(v => v.Key == preferredCompressionSettings.ToString());
                            OutputCompressionSettings.SelectedValue = pair;
                            OutputCompressionSettings.SelectedIndex = _outputCompressionSettings.ItemSource.IndexOf(pair);
                        }
                        else
                        {
                            var pair = OutputCompressionSettings.ItemSource.FirstOrDefault(v => v.Key == Strings.Output_OutputCompressionSettings_Advanced);
                            OutputCompressionSettings.SelectedValue = pair;
                            OutputCompressionSettings.SelectedIndex = _outputCompressionSettings.ItemSource.IndexOf(pair);
                        }
                    }
                }

                if (Extension == ".mrr" || Extension == ".tiff" || Extension == ".tif")
                {
                    // Imagery instead gets six image presets, lossless and lossy, plus Advanced.
                    if (ExtendedFieldType.Imagery == rasterfieldType)
                    {
                        outputCompressionList.Add(new KeyValuePair<string, string>(RasterCompressionType.ImageBalanced.ToString(), Strings.ImageBalanced));
                        outputCompressionList.Add(new KeyValuePair<string, string>(RasterCompressionType.ImageSpeed.ToString(), Strings.ImageSpeed));
                        outputCompressionList.Add(new KeyValuePair<string, string>(RasterCompressionType.ImageSpace.ToString(), Strings.ImageSpace));
                        outputCompressionList.Add(new KeyValuePair<string, string>(RasterCompressionType.ImageLossyBalanced.ToString(), Strings.ImageLossyBalanced));
                        outputCompressionList.Add(new KeyValuePair<string, string>(RasterCompressionType.ImageLossySpeed.ToString(), Strings.ImageLossySpeed));
                        outputCompressionList.Add(new KeyValuePair<string, string>(RasterCompressionType.ImageLossySpace.ToString(), Strings.ImageLossySpace));
                        outputCompressionList.Add(new KeyValuePair<string, string>(Strings.Output_OutputCompressionSettings_Advanced, Strings.Output_OutputCompressionSettings_Advanced));
                        _outputCompressionSettings.ItemSource = new ObservableCollection<KeyValuePair<string, string>>(outputCompressionList);
                        if (rasterfieldType == ExtendedFieldType.All)
                        {
                            raseterType = RasterFieldType.Imagery;
                        }
                        else
                        {
                            raseterType = (RasterFieldType)System.Enum.Parse(typeof(RasterFieldType), rasterfieldType.ToString());
                        }

                        var preferredCompressionSettings = PreferenceProvider.GetCompressionType(raseterType);
                        // Only the six image presets count as a match here; any other stored type,
                        // including an LZ4 one, selects Advanced.
                        if (preferredCompressionSettings == RasterCompressionType.ImageBalanced || preferredCompressionSettings == RasterCompressionType.ImageSpeed || preferredCompressionSettings == RasterCompressionType.ImageSpace || preferredCompressionSettings == RasterCompressionType.ImageLossyBalanced || preferredCompressionSettings == RasterCompressionType.ImageLossySpeed || preferredCompressionSettings == RasterCompressionType.ImageLossySpace)
                        {
                            var pair = OutputCompressionSettings.ItemSource.FirstOrDefault(v => v.Key == preferredCompressionSettings.ToString());
                            OutputCompressionSettings.SelectedValue = pair;
                            OutputCompressionSettings.SelectedIndex = _outputCompressionSettings.ItemSource.IndexOf(pair);
                        }
                        else
                        {
                            var pair = OutputCompressionSettings.ItemSource.FirstOrDefault(v => v.Key == Strings.Output_OutputCompressionSettings_Advanced);
                            OutputCompressionSettings.SelectedValue = pair;
                            OutputCompressionSettings.SelectedIndex = _outputCompressionSettings.ItemSource.IndexOf(pair);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the detailed compression options from a field type given by name. An empty name
        /// changes nothing. For .mrr, the preferred type and level for that field type are applied
        /// on top of what InitCompressionType set up.
        /// </summary>
        internal void UpdateCompressionSetting(string fileExtension, string rasterfieldType)
        {
            if (string.IsNullOrEmpty(rasterfieldType))
            {
                return;
            }

            // The name must match a RasterFieldType member, or Enum.Parse throws.
            RasterFieldType caseterfieldType = (RasterFieldType)System.Enum.Parse(typeof(RasterFieldType), rasterfieldType);
            this.Compression.InitCompressionType(fileExtension, caseterfieldType, true);

            if (fileExtension.ToLower().Equals(".mrr") && !string.IsNullOrEmpty(rasterfieldType))
            {
                var preferredCompressionType = PreferenceProvider.GetCompressionType(caseterfieldType);
                var preferredCompressionLevel = PreferenceProvider.GetCompressionLevel(caseterfieldType);
                var compressiontype = Compression.CompressionOptions.ItemSource.FirstOrDefault(v => v.Key == preferredCompressionType.ToString());
                // When the preferred type is not among the options, FirstOrDefault returns a pair
                // with a null key and the current selection is kept.
                if (!string.IsNullOrEmpty(compressiontype.Key))
                {
                    Compression.CompressionOptions.SelectedValue = compressiontype;
                    Compression.CompressionOptions.SelectedIndex = Compression.CompressionOptions.ItemSource.IndexOf(compressiontype);
                }

                // The level falls back to 0 when the chosen type does not support levels.
                Compression.CompressionLevel.CurrentValue = Compression.IsCompressionLevelSupported ? preferredCompressionLevel : 0;
            }
        }

        /// <summary>
        /// Shows the encoding dropdown only when all of these hold: field type Continuous or All,
        /// extension .mrr, a selected compression type of ZIP, LZMA or LZ4 (in any case), and
        /// HideCompression last set to false, which means Advanced is chosen. Every other path ends
        /// by hiding it.
        /// </summary>
        internal void UpdatePredictiveEncoding()
        {
            if (ExtFieldType == ExtendedFieldType.Continuous || ExtFieldType == ExtendedFieldType.All)
            {
                if (Extension == ".mrr")
                {
                    if (!string.IsNullOrEmpty(Compression.CompressionOptions.SelectedValue.Key))
                    {
                        if (Compression.CompressionOptions.SelectedValue.Key.ToUpper().Equals("ZIP") || Compression.CompressionOptions.SelectedValue.Key.ToUpper().Equals("LZMA") || Compression.CompressionOptions.SelectedValue.Key.ToUpper().Equals("LZ4"))
                        {
                            if (HideCompression == true)
                            {
                                HideEncodingType = false;
                                return;
                            }
                        }
                    }
                }
            }

            // Reached by every path that fails one of the tests above.
            HideEncodingType = true;
        }

        /// <summary>
        /// Prepares Compression for an extension and field type. For .mrr it also applies the
        /// stored preference when that preference is a detailed type rather than one of the nine
        /// presets. Assigning Extension first keeps it consistent with the argument; when the value
        /// differs, this raises the Extension handler.
        /// </summary>
        internal void UpdateCompressionSetting(string fileExtension, ExtendedFieldType extRasterfieldType)
        {
            if (!string.IsNullOrEmpty(fileExtension))
            {
                Extension = fileExtension;
                // All has no RasterFieldType counterpart, so ImagePalette is used for the first
                // preference lookup.
                RasterFieldType rasterfieldType = RasterFieldType.ImagePalette;
                if (extRasterfieldType != ExtendedFieldType.All)
                {
                    rasterfieldType = (RasterFieldType)System.Enum.Parse(typeof(RasterFieldType), extRasterfieldType.ToString());
                }

                var selectedCompressionType = PreferenceProvider.GetCompressionType(rasterfieldType);
                if (fileExtension.ToLower().Equals(".mrr") || fileExtension.ToLower().Equals(".tiff") || fileExtension.ToLower().Equals(".tif"))
                {
                    // Level support is switched on before InitCompressionType runs, which may
                    // change it again.
                    Compression.IsCompressionLevelSupported = true;
                    var ft = (int)extRasterfieldType;
                    // All and None both collapse to the zero field type, so both use the same
                    // compression defaults.
                    if (ft == (int)ExtendedFieldType.All || ft == (int)ExtendedFieldType.None)
                    {
                        ft = 0;
                    }

                    this.Compression.InitCompressionType(fileExtension, (RasterFieldType)ft, true);

                    if (fileExtension.ToLower().Equals(".mrr"))
                    {
                        selectedCompressionType = PreferenceProvider.GetCompressionType((RasterFieldType)ft);
                        // Only a preference outside the LZ4 and image presets is copied into the
                        // detailed options; preset preferences are handled by the preset dropdown.
                        if (selectedCompressionType != RasterCompressionType.LZ4 && selectedCompressionType != RasterCompressionType.LZ4High && selectedCompressionType != RasterCompressionType.LZ4Fast && selectedCompressionType != RasterCompressionType.ImageBalanced && selectedCompressionType != RasterCompressionType.ImageSpace && selectedCompressionType != RasterCompressionType.ImageSpeed && selectedCompressionType != RasterCompressionType.ImageLossyBalanced && selectedCompressionType != RasterCompressionType.ImageLossySpace && selectedCompressionType != RasterCompressionType.ImageLossySpeed)
                        {
                            var compLevel = PreferenceProvider.GetCompressionLevel((RasterFieldType)ft);
                            // Matches option keys against the enum name ignoring case.
                            var compType =
                                Compression.CompressionOptions.ItemSource.FirstOrDefault(
                                    x =>
                                        x.Key.Equals(selectedCompressionType.ToString(),
                                            StringComparison.InvariantCultureIgnoreCase));
                            // A missing match gives a pair with a null value, and the selection is
                            // left unchanged.
                            if (!string.IsNullOrEmpty(compType.Value))
                            {
                                var index = Compression.CompressionOptions.ItemSource.IndexOf(compType);
                                // A match at position 4 moves the selection to position 3, and
                                // SelectedValue is not assigned in that case.
                                if (index == 4)
                                {
                                    Compression.CompressionOptions.SelectedIndex = 3;
                                }
                                else
                                {
                                    Compression.CompressionOptions.SelectedValue = compType;
                                    Compression.CompressionOptions.SelectedIndex = index;
                                }
                            }

                            // The level is applied even when no matching option was found.
                            Compression.CompressionLevel.CurrentValue = Compression.IsCompressionLevelSupported ? compLevel : 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds creation options from the current selection and returns null when nothing
        /// applies. With Advanced selected, the result comes from the detailed compression panel
        /// and the encoding dropdown. With a preset selected, the preset key is itself the
        /// compression type.
        /// </summary>
        internal RasterCreationOptions GetRasterCreationInfo(string fileExtension = "")
        {
            RasterCreationOptions rasterCreationOptions = null;

            if (!string.IsNullOrEmpty(Extension))
            {
                if (OutputCompressionSettings.SelectedValue.Key == Strings.Output_OutputCompressionSettings_Advanced)
                {
                    // The allowed list is a comma-separated app setting. Entries are compared
                    // exactly after splitting, so one like " .tif" with a leading space would not
                    // match.
                    if (RasterConfiguration.AppSettings["AllowedExtensionForCompressionSetting"].Split(',').Contains(Extension.ToLower()))
                    {
                        // The nested CompressionOptions = { } initializer sets properties on the
                        // instance RasterCreationOptions already holds instead of creating a new
                        // one.
                        rasterCreationOptions = new RasterCreationOptions
                        {
                            CompressionOptions =
                            {
                                CompressionLevel = Compression.IsCompressionLevelSupported? (int)this.Compression.CompressionLevel.CurrentValue: 0,
                                CompressionType = (RasterCompressionType)Enum.Parse(typeof(RasterCompressionType), Compression.CompressionOptions.SelectedValue.Key)
                            },
                            PredictiveEncoding = (EncodingType)System.Enum.Parse(typeof(EncodingType), PredictiveEncoding.SelectedValue.Key)
                        };
                    }

                    // Returns here even when the extension is not allowed, so Advanced with an
                    // unlisted extension yields null rather than falling through to the preset
                    // path.
                    return rasterCreationOptions;
                }
            }

            // A preset key such as LZ4High is parsed straight into RasterCompressionType.LZ4High.
            // No predictive encoding is set, so it keeps the RasterCreationOptions default.
            if (!string.IsNullOrEmpty(OutputCompressionSettings.SelectedValue.Key))
            {
                rasterCreationOptions = new RasterCreationOptions
                {
                    CompressionOptions =
                    {
                        CompressionLevel = Compression.IsCompressionLevelSupported? (int)this.Compression.CompressionLevel.CurrentValue: 0,
                        CompressionType = (RasterCompressionType)Enum.Parse(typeof(RasterCompressionType), OutputCompressionSettings.SelectedValue.Key)
                    }
                };
            }

            return rasterCreationOptions;
        }

        /// <summary>
        /// Returns null when no extension is set. Otherwise statistics are always computed, and the
        /// overview and statistics mode depend on the format and on DisplayOutput.
        /// </summary>
        public RasterFinalizationOptions GetRasterFinalisationOption(string fileExtension = "")
        {
            RasterFinalizationOptions rasterFinaliseOptions = null;
            if (!string.IsNullOrEmpty(Extension))
            {
                // .mrr always builds overviews and computes statistics for all bands, whether or
                // not the result will be displayed.
                if (Extension.ToLower().Equals(".mrr"))
                {
                    rasterFinaliseOptions = new RasterFinalizationOptions
                    {
                        BuildOverviews = BuildOverviewOption.AfterRasterCreation,
                        StatisticsMode = RasterStatisticsMode.StatisticsForAllBands,
                        ComputeStatistics = ComputeStatisticsOption.Enable,
                    };
                }
                else
                {
                    // For other formats, a displayed result gets overviews and display composition
                    // statistics; an undisplayed one skips overviews and computes statistics with
                    // histogram.
                    rasterFinaliseOptions = new RasterFinalizationOptions
                    {
                        BuildOverviews = DisplayOutput ? BuildOverviewOption.AfterRasterCreation : BuildOverviewOption.None,
                        StatisticsMode = DisplayOutput ? RasterStatisticsMode.StatisticsAndDisplayComposition : RasterStatisticsMode.StatisticsAndHistogram,
                        ComputeStatistics = ComputeStatisticsOption.Enable,
                    };
                }
            }

            return rasterFinaliseOptions;
        }
    }
}
