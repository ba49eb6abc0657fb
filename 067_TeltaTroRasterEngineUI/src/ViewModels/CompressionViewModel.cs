/*
 * Backs the compression part of a file-creation dialog. It fills a dropdown with the compression
 * types that fit the output extension and raster field type. It holds a compression-level range
 * whose default comes from application settings, and it reacts when the user picks a type. The
 * constructor builds the first list and only then attaches a change listener, whose notifications
 * reach OnChildChangeListenerPropertyChanged. Each dropdown entry pairs the enum name, used as key
 * and later parsed back to the enum, with a localized display string. InitCompressionType rebuilds
 * the list and its default selection whenever the extension or field type changes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
using TeltaTro.RasterEngine.UI.Resources;
using System.Linq;
using System.Collections.ObjectModel;
using System;
using TeltaTro.RasterEngine.UI.Common.Helpers;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class CompressionViewModel : NotifyPropertyBase
    {
        #region Private Fields

        /// <summary>
        /// Created by InitializeCompressionOptions; InitCompressionType only replaces ItemSource
        /// and the selection on this same instance.
        /// </summary>
        private DropDownVm<KeyValuePair<string, string>> compressionOptions;

        /// <summary>
        /// Constructed with 0 and 9, and CurrentValue starts from the DefaultCompressionLevel
        /// setting. int.Parse throws while the view model is being created if that setting is
        /// missing or not an integer. TIFF extensions later overwrite CurrentValue, and the
        /// selection handler changes MinimumValue.
        /// </summary>
        private readonly RangeVm compressionLevel = new RangeVm(0, 9)
        {
            CurrentValue = int.Parse(RasterConfiguration.AppSettings["DefaultCompressionLevel"]),
        };

        /// <summary>
        /// Starts true and is updated only when the selected compression type changes, so it stays
        /// true for the first default selection.
        /// </summary>
        private bool isCompressionLevelSupported = true;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public CompressionViewModel()
        {
            // Must run before the listener is attached. The first list and default selection are
            // then set without going through OnChildChangeListenerPropertyChanged, so the level
            // minimum and IsCompressionLevelSupported keep their starting values until the user
            // changes the selection.
            InitializeCompressionOptions();
            // The handler acts only on notifications named "CompressionOptions.SelectedValue" and
            // ignores every other property name.
            ChangeListener.Create(this).PropertyChanged += OnChildChangeListenerPropertyChanged;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Compression Options dropdown
        /// </summary>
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
                // Raised on every assignment, even when the same instance is assigned again.
                NotifyPropertyChanged("CompressionOptions");
            }
        }

        /// <summary>
        /// Compression Level to used for applying compression
        /// </summary>
        [Browsable(false)]
        public RangeVm CompressionLevel
        {
            get
            {
                return compressionLevel;
            }
        }

        /// <summary>
        /// Compression level value to be used by historic viewmodel
        /// </summary>
        [Browsable(false)]
        public uint SelectedLevel
        {
            get
            {
                // Unchecked cast of the range's current value, for consumers that need an unsigned
                // level.
                return (uint)compressionLevel.CurrentValue;
            }
        }

        /// <summary>
        /// Checks if Compression level is supported for chosen compression
        /// </summary>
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
                NotifyPropertyChanged("IsCompressionLevelSupported");
            }
        }

        /// <summary>
        ///  If true, the created Raster will also have overviews.
        /// </summary>
        public bool CreateOverviews { get; set; }

        #endregion

        #region Public methods
        /// <summary>
        /// Gets the Compression Options in the combo box of Create File Dialog
        /// </summary>
        /// 
        private void InitializeCompressionOptions(string extension = "")
        {
            compressionOptions = new DropDownVm<KeyValuePair<string, string>>();

            string defaultSelected = string.Empty;

            RasterCompressionType[] compressionTypes;
            // The constructor calls this with no argument, so only the final else branch runs
            // there. The .mrr and TIFF checks match case-insensitively through ToLower.
            if (extension.ToLower().Equals(".mrr"))
            {
                compressionTypes = RasterCompressionTypeExtensions.GetMrrCompressionTypes(RasterFieldType.Imagery, false);
                defaultSelected = RasterConfiguration.AppSettings["DefaultCompressionType"];
            }
            else if (extension.ToLower().Equals(".tif") ||
                     extension.ToLower().Equals(".tiff"))
            {
                compressionTypes = RasterCompressionTypeExtensions.GetTiffWriteCompressionTypes();
                defaultSelected = RasterConfiguration.AppSettings["CompressionTypeForTiffFiles"];
                // TIFF output also resets the level to its own configured default, which overrides
                // DefaultCompressionLevel.
                CompressionLevel.CurrentValue = int.Parse(RasterConfiguration.AppSettings["CompressionLevelForTiffFiles"]);
            }
            else
            {
                // No default key is chosen on this path, so FirstOrDefault below finds no entry
                // and returns a KeyValuePair with null key and value. IndexOf then returns -1, and
                // nothing is selected.
                compressionTypes = RasterCompressionTypeExtensions.GetMrrCompressionTypes(RasterFieldType.Imagery, false);
            }

            if (compressionTypes != null)
            {
                IEnumerable<KeyValuePair<string, string>> compression = from v in compressionTypes select new KeyValuePair<string, string>(v.ToString(), Strings.ResourceManager.GetString(v.ToString()));
                // A LINQ query is not an IList, so this runs it once into a list. The list
                // supports IndexOf and avoids repeating the resource lookups on every enumeration.
                IList<KeyValuePair<string, string>> compressions = compression as IList<KeyValuePair<string, string>> ?? compression.ToList();
                var defaultCompression = compressions.FirstOrDefault(v => v.Key.Equals(defaultSelected, StringComparison.InvariantCultureIgnoreCase));
                CompressionOptions.ItemSource = new ObservableCollection<KeyValuePair<string, string>>(compressions);
                // SelectedValue and SelectedIndex are set separately and must agree. When no key
                // matches the default, the value is an empty KeyValuePair and the index is -1.
                CompressionOptions.SelectedValue = defaultCompression;
                CompressionOptions.SelectedIndex = compressions.IndexOf(defaultCompression);
            }
        }

        /// <summary>
        /// On change of extension and raster field type the available options must be changed
        /// </summary>
        /// <param name="extension"></param>
        /// <param name="rasterFieldType"></param>
        /// <param name="isAdvanced"></param>
        public void InitCompressionType(string extension, RasterFieldType rasterFieldType, bool isAdvanced = true)
        {
            // Starts null, so any extension other than .mrr, .tif or .tiff leaves the current
            // options and selection untouched.
            RasterCompressionType[] compressionTypes = null;
            string defaultselected = string.Empty;
            if (extension.ToLower().Equals(".mrr"))
            {
                // Unlike the constructor path, the .mrr types here depend on the actual field type
                // and on the isAdvanced flag.
                compressionTypes = RasterCompressionTypeExtensions.GetMrrCompressionTypes(rasterFieldType, isAdvanced);
                defaultselected = RasterConfiguration.AppSettings["DefaultCompressionType"];
            }
            else if (extension.ToLower().Equals(".tif") || extension.ToLower().Equals(".tiff"))
            {
                compressionTypes = RasterCompressionTypeExtensions.GetTiffWriteCompressionTypes();
                defaultselected = RasterConfiguration.AppSettings["CompressionTypeForTiffFiles"];
                CompressionLevel.CurrentValue = int.Parse(RasterConfiguration.AppSettings["CompressionLevelForTiffFiles"]);
            }

            if (compressionTypes != null)
            {
                // Field types other than these four leave the dropdown unchanged, even when a
                // compression list was found.
                if ((rasterFieldType == RasterFieldType.Spectral) ||
                    rasterFieldType == RasterFieldType.Imagery)
                {
                    // Spectral and Imagery rasters never offer Progressive or Lossless. Except
                    // also drops duplicate types, so from [JPEG, Lossless, Progressive] only JPEG
                    // remains.
                    List<RasterCompressionType> removables = new List<RasterCompressionType>
                                                             {
                                                                 RasterCompressionType.Progressive,
                                                                 RasterCompressionType.Lossless
                                                             };

                   IEnumerable<KeyValuePair<string, string>> compression =
                              from v in compressionTypes.Except(removables)
                              select new KeyValuePair<string, string>(v.ToString(), Strings.ResourceManager.GetString(v.ToString()));
                    IList<KeyValuePair<string, string>> compressions = compression as IList<KeyValuePair<string, string>> ?? compression.ToList();
                    var defaultCompression = compressions.FirstOrDefault(v => v.Key.Equals(defaultselected, StringComparison.InvariantCultureIgnoreCase));
                    CompressionOptions.ItemSource = new ObservableCollection<KeyValuePair<string, string>>(compressions);
                    CompressionOptions.SelectedValue = defaultCompression;
                    CompressionOptions.SelectedIndex = compressions.IndexOf(defaultCompression);
                }
                else if (rasterFieldType == RasterFieldType.Grid || rasterFieldType == RasterFieldType.Aerial)
                {
                    // Grid and Aerial rasters get every type returned for the extension, with the
                    // same default lookup as above.
                    IEnumerable<KeyValuePair<string, string>> compression = from v in compressionTypes select new KeyValuePair<string, string>(v.ToString(), Strings.ResourceManager.GetString(v.ToString()));
                    IList<KeyValuePair<string, string>> compressions = compression as IList<KeyValuePair<string, string>> ?? compression.ToList();
                    var defaultCompression = compressions.FirstOrDefault(v => v.Key.Equals(defaultselected, StringComparison.InvariantCultureIgnoreCase));
                    CompressionOptions.ItemSource = new ObservableCollection<KeyValuePair<string, string>>(compressions);
                    CompressionOptions.SelectedValue = defaultCompression;
                    CompressionOptions.SelectedIndex = compressions.IndexOf(defaultCompression);
                }
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Setting the Compression Level's min, max and current value, based on the selected Compression option in the Combo Box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnChildChangeListenerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of the dropdown's selected value matters here. Its key is the enum
            // name stored when the list was built, so Enum.Parse turns it back into the type.
            if (e.PropertyName == "CompressionOptions.SelectedValue")
            {
                if (!string.IsNullOrEmpty(CompressionOptions.SelectedValue.Key))
                {
                    RasterCompressionType selectedcompressionType =
                        (RasterCompressionType)Enum.Parse(typeof(RasterCompressionType), CompressionOptions.SelectedValue.Key);
                    // JPEG needs at least level 1, and every other type allows 0. The maximum
                    // given at construction is not changed here.
                    compressionLevel.MinimumValue = selectedcompressionType == RasterCompressionType.JPEG ? 1 : 0;

                    // Decides whether a level applies to the chosen type at all.
                    IsCompressionLevelSupported = selectedcompressionType.AreCompressionLevelsSupported();
                }
            }
        }
        #endregion
    }
}
