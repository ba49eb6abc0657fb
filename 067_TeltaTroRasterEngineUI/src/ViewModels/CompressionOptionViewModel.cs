/*
 * Holds the compression settings for raster output: a type selector, a parallel drop-down, a level
 * from 0 to 9 and an overview flag. The selector is keyed by localized name with the enum's
 * integer value; the drop-down is keyed by enum name with the localized label. Defaults come from
 * RasterConfiguration.AppSettings, and int.Parse or Enum.Parse throw if a setting is missing or
 * malformed. PopulateCompressionType swaps both lists between the MRR and TIFF sets by file
 * extension. Selection changes in either list recompute IsCompressionLevelSupported through two
 * handlers.
 */
using TeltaTro.RasterEngine.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Resources;
using TeltaTro.RasterEngine.UI.Resources;
using System.Linq.Expressions;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class CompressionOptionViewModel : NotifyPropertyBase
    {
        #region Private Fields
        /// <summary>
        /// Items pair a localized display name with the RasterCompressionType value as an int.
        /// OnCompressionTypesPropertyChanged casts that int back to the enum.
        /// </summary>
        private readonly KeyValueSelectorVm<string, int> compressionType;
        /// <summary>
        /// Items pair the enum name, parsed back in OnCompressionOptionsPropertyChanged, with its
        /// localized label. After construction the instance is kept; only its ItemSource and
        /// selection change.
        /// </summary>
        private DropDownVm<KeyValuePair<string, string>> compressionOptions;
        /// <summary>
        /// The range is 0 to 9, and the initial value comes from the DefaultCompressionLevel
        /// setting.
        /// </summary>
        private readonly RangeVm compressionLevel = new RangeVm(0, 9) { CurrentValue = int.Parse(RasterConfiguration.AppSettings["DefaultCompressionLevel"]) };
        private bool isCompressionLevelSupported = true;

        #endregion
        public CompressionOptionViewModel()
        {
            compressionType = new KeyValueSelectorVm<string, int>();

            // Subscribed before the items and index are set, so notifications from that initial
            // selection also update the level-support flag.
            compressionType.PropertyChanged += OnCompressionTypesPropertyChanged;

            // Get compression types supported for writing, in MRR format
            var compressionTypes = RasterCompressionTypeExtensions.GetMrrCompressionTypes();

            var allowedValues = compressionTypes.Cast<Enum>().Select(e => new KeyValuePair<string, int>(Strings.ResourceManager.GetString(e.ToString()), Convert.ToInt32(e)));
            compressionType.SetValue(allowedValues);
            // Array.IndexOf yields -1 when the configured default is not in the MRR list.
            // Enum.Parse throws when the setting is not a RasterCompressionType name.
            compressionType.SelectedIndex = Array.IndexOf(compressionTypes, System.Enum.Parse(typeof(RasterCompressionType), RasterConfiguration.AppSettings["DefaultCompressionType"]));

            // Called with no extension, so the drop-down starts with the MRR list.
            InitializeCompressionOptions();

            // Attached after the initial selection, so that selection does not run the handler.
            // Later list changes reuse this instance, so the subscription stays unless
            // CompressionOptions is replaced through its setter.
            CompressionOptions.PropertyChanged += OnCompressionOptionsPropertyChanged;
        }

        #region Properties for Compression
        /// <summary>
        /// Gets the compression types.
        /// </summary>
        /// <value>The compression types.</value>
        [LocalizedCategory("Category_Output")]
        [Browsable(true)]
        [LocalizedDescription("Common_CompressionType_Description")]
        [LocalizedDisplayName("Common_CompressionType")]
        [PropertyId("ID_CompressionTypes")]
        public SelectorVM<KeyValuePair<string, int>> CompressionTypes
        {
            get
            {
                return compressionType;
            }
        }

        /// <summary>
        /// Gets the compression level.
        /// </summary>
        /// <value>The compression level.</value>
        [LocalizedCategory("Category_Output")]
        [Browsable(true)]
        [LocalizedDescription("Common_CompressionLevel_Description")]
        [LocalizedDisplayName("Common_CompressionLevel")]
        [PropertyId("ID_CompressionLevel")]
        public RangeVm CompressionLevel
        {
            get
            {
                return compressionLevel;
            }
        }

        [Browsable(false)]
        public uint SelectedLevel
        {
            get
            {
                return (uint)(compressionLevel.CurrentValue);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether overviews are created.
        /// </summary>
        /// <value><c>true</c> if overviews are created; otherwise, <c>false</c>.</value>
        [LocalizedCategory("Category_Output")]
        [Browsable(false)]
        [LocalizedDescription("Common_CreateOverView_Description")]
        [LocalizedDisplayName("Common_CreateOverView")]
        [PropertyId("ID_CompressionOverview")]
        public bool CreateOverviews
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the compression level is supported.
        /// </summary>
        /// <value><c>true</c> if the compression level is supported; otherwise, <c>false</c>.</value>
        [Browsable(false)]
        public bool IsCompressionLevelSupported
        {
            get
            {
                return isCompressionLevelSupported;
            }

            set
            {
                isCompressionLevelSupported = value;
                // Raised on every set. OnCompressionTypesPropertyChanged writes the field directly
                // to control when this event fires.
                NotifyPropertyChanged(() => IsCompressionLevelSupported);
            }
        }

        [Browsable(false)]
        public DropDownVm<KeyValuePair<string, string>> CompressionOptions
        {
            get
            {
                return compressionOptions;
            }
            set
            {
                compressionOptions = value;
                NotifyPropertyChanged(() => CompressionOptions);
            }
        }
        #endregion (Properties)
        private void InitializeCompressionOptions(string extension = "")
        {
            // Creates a new drop-down instance, so handlers must be attached afterwards, as the
            // constructor does.
            compressionOptions = new DropDownVm<KeyValuePair<string, string>>();

            RasterCompressionType[] compressionTypes;
            // Empty or unrecognised extensions fall through to the MRR list, the same as .mrr.
            if (extension.ToLower().Equals(".mrr"))
            {
                compressionTypes = RasterCompressionTypeExtensions.GetMrrCompressionTypes();
            }
            else if ((extension.ToLower().Equals(".tif")) || (extension.ToLower().Equals(".tiff")))
            {
                compressionTypes = RasterCompressionTypeExtensions.GetTiffWriteCompressionTypes();
                // For TIFF the level is reset from CompressionLevelForTiffFiles, and observers are
                // told to re-read it.
                CompressionLevel.CurrentValue = int.Parse(RasterConfiguration.AppSettings["CompressionLevelForTiffFiles"]);
                NotifyPropertyChanged(() => CompressionLevel);
            }
            else
            {
                compressionTypes = RasterCompressionTypeExtensions.GetMrrCompressionTypes();
            }
            if (compressionTypes != null)
            {
                var alloweValues = compressionTypes.Select(v => new KeyValuePair<string, string>(v.ToString(), Strings.ResourceManager.GetString(v.ToString())));

                var alloweValuesDict = alloweValues as IList<KeyValuePair<string, string>> ?? alloweValues.ToList();

                // With no key equal to the configured default, this is the default pair with a
                // null key, and IndexOf returns -1.
                KeyValuePair<string, string> matchingValue = alloweValuesDict.FirstOrDefault(v => v.Key == RasterConfiguration.AppSettings["DefaultCompressionType"]);

                compressionOptions.ItemSource = new ObservableCollection<KeyValuePair<string, string>>(alloweValuesDict);
                
                CompressionOptions.SelectedValue = matchingValue;
                CompressionOptions.SelectedIndex = alloweValuesDict.IndexOf(matchingValue);
            }
        }
        /// <summary>
        /// Switches the type selector to the list for the given extension and selects the
        /// configured default for it, then rebuilds the drop-down the same way. Extensions other
        /// than .mrr, .tif and .tiff leave both lists as they are, and a null extension throws at
        /// ToLower. Example: ".TIF" lowers to ".tif", loads the TIFF write types and selects
        /// CompressionTypeForTiffFiles.
        /// </summary>
        public void PopulateCompressionType(string extension)
        {
            RasterCompressionType[] compressionTypes = null;
            int tempindex = 0;
            if (extension.ToLower().Equals(".mrr"))
            {
                compressionTypes = RasterCompressionTypeExtensions.GetMrrCompressionTypes();
                tempindex = Array.IndexOf(compressionTypes, System.Enum.Parse(typeof(RasterCompressionType), RasterConfiguration.AppSettings["DefaultCompressionType"]));
            }
            else if ((extension.ToLower().Equals(".tif")) || (extension.ToLower().Equals(".tiff")))
            {
                compressionTypes = RasterCompressionTypeExtensions.GetTiffWriteCompressionTypes();
                tempindex = Array.IndexOf(compressionTypes, System.Enum.Parse(typeof(RasterCompressionType), RasterConfiguration.AppSettings["CompressionTypeForTiffFiles"]));
                CompressionLevel.CurrentValue = int.Parse(RasterConfiguration.AppSettings["CompressionLevelForTiffFiles"]);
                NotifyPropertyChanged(() => CompressionLevel);

            }
            if (compressionTypes != null)
            {
                var allowedValues = compressionTypes.Cast<Enum>().Select(e => new KeyValuePair<string, int>(Strings.ResourceManager.GetString(e.ToString()), Convert.ToInt32(e)));
                compressionType.SetValue(allowedValues);
                compressionType.SelectedIndex = tempindex;
            }
            InitializeCompressionType(extension);
        }
        /// <summary>
        /// Refills the existing drop-down instead of creating a new one, so the handler attached in
        /// the constructor keeps working. The TIFF level is set here again from the same setting
        /// PopulateCompressionType applied.
        /// </summary>
        private void InitializeCompressionType(string extension)
        {
            RasterCompressionType[] compressionTypes = null;
            string defaultselected=string.Empty;
            if (extension.ToLower().Equals(".mrr"))
            {
                compressionTypes = RasterCompressionTypeExtensions.GetMrrCompressionTypes();
                defaultselected = RasterConfiguration.AppSettings["DefaultCompressionType"];
            }
            else if ((extension.ToLower().Equals(".tif")) || (extension.ToLower().Equals(".tiff")))
            {
                compressionTypes = RasterCompressionTypeExtensions.GetTiffWriteCompressionTypes();
                defaultselected = RasterConfiguration.AppSettings["CompressionTypeForTiffFiles"];               
                CompressionLevel.CurrentValue = int.Parse(RasterConfiguration.AppSettings["CompressionLevelForTiffFiles"]);
                NotifyPropertyChanged(() => CompressionLevel);
            }
            if (compressionTypes != null)
            {
                var alloweValues = compressionTypes.Select(v => new KeyValuePair<string, string>(v.ToString(), Strings.ResourceManager.GetString(v.ToString())));

                var alloweValuesDict = alloweValues as IList<KeyValuePair<string, string>> ?? alloweValues.ToList();

                // Keys are enum names, so the setting must match an enum name exactly; the
                // comparison is case-sensitive.
                KeyValuePair<string, string> matchingValue = alloweValuesDict.FirstOrDefault(v => v.Key == defaultselected);

                compressionOptions.ItemSource = new ObservableCollection<KeyValuePair<string, string>>(alloweValuesDict);

                CompressionOptions.SelectedValue = matchingValue;
                CompressionOptions.SelectedIndex = alloweValuesDict.IndexOf(matchingValue);
            }
        }
        /// <summary>
        /// Runs on any property change of the selector and reads SelectedValue.Value as the chosen
        /// type's integer.
        /// </summary>
        private void OnCompressionTypesPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            bool oldValue = isCompressionLevelSupported;
            // The field is written directly, so IsCompressionLevelSupported is raised only when
            // the flag actually changes, while CompressionLevel is re-announced every time.
            isCompressionLevelSupported = ((RasterCompressionType)compressionType.SelectedValue.Value).AreCompressionLevelsSupported();
            NotifyPropertyChanged(() => CompressionLevel);
            if (oldValue != isCompressionLevelSupported)
            {
                NotifyPropertyChanged(() => IsCompressionLevelSupported);
            }
        }

        private void OnCompressionOptionsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RasterCompressionType selectedOption;
            // A key that is not an enum name, such as the null key of a default pair, fails
            // TryParse and leaves the flag unchanged.
            if (Enum.TryParse(CompressionOptions.SelectedValue.Key, out selectedOption))
            {
                IsCompressionLevelSupported = selectedOption.AreCompressionLevelsSupported();
            }
        }

        /// <summary>
        /// Resets only the type selector and the overview flag; the drop-down selection and the
        /// level keep their current values.
        /// </summary>
        internal void Reset()
        {
            compressionType.Reset();
            CreateOverviews = false;
        }
    }
}
