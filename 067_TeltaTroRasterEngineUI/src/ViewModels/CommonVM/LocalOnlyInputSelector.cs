/*
 * Lets the user pick one or more raster files from disk, checks each against optional
 * InputSelectorConstraints, and keeps the chosen paths in SelectedRasters. BrowseFile drives the
 * flow: it builds the dialog's extension filter from the constraints and runs FileSelectUtility.
 * It then validates each newly browsed path through IsValid, asks once for a projection when some
 * files lack one, and replaces SelectedRasters. The SelectedRasters setter and its
 * CollectionChanged handler keep SelectedRaster, SelectedIndex and Caption in step with the first
 * path in the collection. Both constructors run Init, which creates the browse arguments that
 * DialogCaption reads and writes.
 */
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Models.Extensions;
using TeltaTro.RasterEngine.IO;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using System.Collections.Specialized;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.Models.Raster;
using TeltaTro.RasterEngine.OM;

namespace TeltaTro.RasterEngine.UI.ViewModels.CommonVM
{
    public class LocalOnlyInputSelector : NotifyPropertyBase
    {
        private LocalRasterContainer _localRasterContainer_2;
        ObservableCollection<RasterViewModel> _combinedRasterList_2;
        public ObservableCollection<RasterViewModel> CombinedRasterList_2
        {
            get
            {
                return _combinedRasterList_2;
            }
            set
            {
                _combinedRasterList_2 = value;
            }
        }
        /// <summary>
        /// -1 means nothing is selected; the SelectedRaster setter and the collection handler
        /// return to it when the selection is cleared.
        /// </summary>
        private int _selectedIndex = -1;
        private bool _isBrowseButtonVisible = true;

        /// <summary>
        /// Null when the parameterless constructor is used; IsValid then accepts any raster and
        /// BrowseFile offers all readable extensions.
        /// </summary>
        private InputSelectorConstraints _inputSelectorConstraints;

        /// <summary>
        /// Starts true; BrowseFile sets it false while it processes the dialog result and true
        /// again once projections are handled, so bindings can tell that a browse is in progress.
        /// </summary>
        private bool _fileBrowseCompleted = true;

        /// <summary>
        /// A new utility is built on every browse from the current event arguments.
        /// </summary>
        private FileSelectUtility _browseFileUtility;

        private InputFileBrowseEventArgs _fileBrowseEventArgs;

        /// <summary>
        /// Cached view model for the first path in SelectedRasters; the SelectedRaster getter
        /// builds it lazily while it is still null.
        /// </summary>
        private RasterViewModel _selectedRaster;

        /// <summary>
        /// When false, IsValid accepts every raster without looking at the constraints.
        /// </summary>
        private bool _isValidationRequired = true;

        /// <summary>
        /// Resource texts are read in Init; _defaultText holds the current caption, and the Caption
        /// setter replaces it.
        /// </summary>
        private string _labelselected = string.Empty;

        private string _defaultText = string.Empty;

        /// <summary>
        /// Paths of the chosen files; Init hooks its CollectionChanged, and the setter moves that
        /// hook to any collection assigned later.
        /// </summary>
        ObservableCollection<string> _selectedRasters = new ObservableCollection<string>();
        public LocalOnlyInputSelector()
        {
            Init();
            AllowMultiFileSelect = true;
        }

        /// <summary>
        /// A null argument becomes an empty InputSelectorConstraints, whose null arrays admit every
        /// field type and extension, while its false flags still hide the xml, mvr, mrrpnt and mrd
        /// suffixes in BrowseFile.
        /// </summary>
        public LocalOnlyInputSelector(InputSelectorConstraints inputcontraint = null)
        {
            _inputSelectorConstraints = inputcontraint ?? new InputSelectorConstraints();
            Init();
            AllowMultiFileSelect = true;
        }

        /// <summary>
        /// Narrows the raster's FieldList to fields whose FieldType appears in SupportedFieldTypes;
        /// for example, three fields of which one has a supported type leave a one-field list.
        /// Because rasterViewModel is the same reference as raster, the passed object is changed in
        /// place and also returned. If an exception occurs, the raster is returned in whatever
        /// state was reached.
        /// </summary>
        public RasterViewModel ValidFieldRaster(RasterViewModel raster, InputSelectorConstraints constraints)
        {
            RasterViewModel rasterViewModel = raster;
            try
            {

                if (constraints == null)
                {
                    return raster;
                }
                // Without supported types there is nothing to filter by, so the raster is returned
                // unchanged.
                if (constraints.SupportedFieldTypes == null || constraints.SupportedFieldTypes.Length == 0)
                {
                    return raster;
                }
                ObservableCollection<RasterFieldViewModel> fields = new ObservableCollection<RasterFieldViewModel>();

                foreach (var fi in raster.FieldList)
                {
                    if (constraints.SupportedFieldTypes.Any(x => x == fi.FieldType))
                    {
                        fields.Add(fi);
                    }
                }
                rasterViewModel.FieldList = fields;
            }
            catch (Exception)
            {

            }
            return rasterViewModel;
        }

        public LocalRasterContainer LocalRasterContainer_2
        {
            get { return _localRasterContainer_2; }
            set
            {
                _localRasterContainer_2 = value;
            }
        }

        protected virtual void LocalRasterList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// The event args must exist before DialogCaption is used, and the handler must be attached
        /// to the initial collection before anything is added to it.
        /// </summary>
        private void Init()
        {
            AttachNotifications();
            _fileBrowseEventArgs = new InputFileBrowseEventArgs();
            SelectedRasters.CollectionChanged += SelectedRasters_CollectionChanged;
            _defaultText = TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("MultiSelectCombo_SelectGrid");//"Select Grid";
            _labelselected = TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("Combine_SelectedLabel");//"Selected";
        }

        private void AttachNotifications()
        {
        }

        public RasterViewModel SelectedRaster
        {
            get
            {
                if (_selectedRaster == null && _selectedRasters.Any())
                {
                    _selectedRaster = new RasterViewModel(new Models.Raster.Raster(SelectedRasters[0], true));
                }
                return _selectedRaster;
            }
            // A non-null value is stored only when its IsValid is true; an invalid non-null value
            // is ignored, yet PropertyChanged is still raised. Null clears the raster and resets
            // SelectedIndex to -1.
            set
            {

                if (value != null && value.IsValid)
                {
                    _selectedRaster = value;
                }
                else if (value == null)
                {
                    _selectedRaster = null;
                    SelectedIndex = -1;
                }
                
                NotifyPropertyChanged("SelectedRaster");
            }
        }

        public int SelectedIndex
        {
            get
            {
                return _selectedIndex;
            }
            set
            {
                // Stores the index and raises a notification only when it changes.
                if (_selectedIndex != value)
                {
                    _selectedIndex = value;
                    NotifyPropertyChanged("SelectedIndex");
                }
            }
        }

        public InputSelectorConstraints InputConstraints
        {
            get
            {
                return _inputSelectorConstraints;
            }
            set
            {
                _inputSelectorConstraints = value;
            }
        }

        public string BrowseFileMessage { get; set; }

        /// <summary>
        /// Order of checks: with SupportedFieldTypes null or empty the raster starts as valid;
        /// otherwise it needs at least one field of a supported type. A restricted extension then
        /// rejects it, and a non-null but empty SupportedFieldTypes also rejects a TeltaTroNormal
        /// raster. An exception returns the value reached so far, which is false unless an earlier
        /// step set it.
        /// </summary>
        protected virtual bool IsValid(RasterViewModel raster)
        {
            if (!IsValidationRequired)
            {
                return true;
            }
            bool isValid = false;
            try
            {
                if (_inputSelectorConstraints == null)
                {
                    return true;
                }
                if (InputConstraints.SupportedFieldTypes == null || InputConstraints.SupportedFieldTypes.Length == 0)
                {
                    isValid = true;
                }
                else if (InputConstraints.SupportedFieldTypes != null && raster.FieldList.Any(fi => InputConstraints.SupportedFieldTypes.Any(x => x == fi.FieldType)))
                {
                    isValid = true;
                }
                // The leading dot of the extension is dropped and the rest is compared with each
                // enum name, ignoring case, so ".abc" matches a member named Abc.
                if (InputConstraints.RestrictedExts != null && InputConstraints.RestrictedExts.Any(item => item.ToString().Equals(raster.Extension.Substring(1), StringComparison.InvariantCultureIgnoreCase)))
                {
                    isValid = false;
                }
                if (InputConstraints.SupportedFieldTypes != null && InputConstraints.SupportedFieldTypes.Length == 0 && raster.RasterImageType == Models.RasterItemType.TeltaTroNormal)
                {
                    isValid = false;
                }
            }
            catch (Exception)
            {

            }
            return isValid;
        }


        private ICommand _fileBrowserCommand;

        public bool IsBrowseButtonVisible
        {
            get { return _isBrowseButtonVisible; }
            set
            {
                _isBrowseButtonVisible = value;
            }
        }

        /// <summary>
        /// Command implementation to open a raster or image file.
        /// </summary>
        public ICommand FileBrowserCommand
        {
            get
            {
                if (_fileBrowserCommand == null)
                {
                    // Created once on first read, so bindings keep the same command instance.
                    _fileBrowserCommand = new RelayCommand(param => BrowseFile(param));
                }
                return _fileBrowserCommand;
            }
        }

        /// <summary>
        /// Invoke browse dialog
        /// </summary>
        /// <param name="obj"></param>
        private void BrowseFile(object obj)
        {
            // Set when any browsed file fails IsValid; the exception for it is thrown only after
            // the valid files are stored and projections are handled.
            var hasInvalidFile = false;
            IList<RasterExtension> rasterExtensionList =  new RasterExtensionList();
            // With no field types, all readable extensions are used; otherwise only those matching
            // the field types. When RestrictedExts is set, the list is rebuilt from every
            // FileExtensions value not in it, replacing the field-type list.
            if (InputConstraints == null || InputConstraints.SupportedFieldTypes == null)
            {
                rasterExtensionList = RasterExtensionManager.GetReadExtensions();
            }

            if (InputConstraints != null && InputConstraints.SupportedFieldTypes != null)
            {
                rasterExtensionList = RasterExtensionManager.GetReadExtensions(InputConstraints.SupportedFieldTypes);
            }
            if (InputConstraints != null && InputConstraints.RestrictedExts != null)
            {
                rasterExtensionList = RasterExtensionManager.GetReadExtensions(Enum.GetValues(typeof(FileExtensions)).Cast<FileExtensions>()
                        .Where(v => !InputConstraints.RestrictedExts.Contains(v)).ToArray());
            }
            // Unless ShowXMLExtns is on, the MI_MVR and MI_MRRPNT drivers are dropped, and
            // ".xml;", ".mvr;" and ".mrrpnt;" are cut out of each remaining suffix string. The
            // casts require the list built above to be a List<RasterExtension> at run time.
            if (InputConstraints == null || !InputConstraints.ShowXMLExtns)
            {
                ((List<RasterExtension>)rasterExtensionList).RemoveAll(x => x.DriverId == "MI_MVR" || x.DriverId == "MI_MRRPNT");
                ((List<RasterExtension>)rasterExtensionList).ForEach(x =>
                {
                    if (x.Suffix.ToLower().Contains("xml"))
                    {
                        x.Suffix = x.Suffix.Replace(".xml;", "");
                    }
                    if (x.Suffix.ToLower().Contains("mvr"))
                    {
                        x.Suffix = x.Suffix.Replace(".mvr;", "");
                    }
                    if (x.Suffix.ToLower().Contains("mrrpnt"))
                    {
                        x.Suffix = x.Suffix.Replace(".mrrpnt;", "");
                    }
                });
            }
            // The same pruning for MRD: the MI_MRD driver is removed and ".mrd;" is cut from each
            // suffix unless ShowMRDExtns is on.
            if (InputConstraints == null || !InputConstraints.ShowMRDExtns)
            {
                ((List<RasterExtension>)rasterExtensionList).RemoveAll(x => x.DriverId == "MI_MRD");
                ((List<RasterExtension>)rasterExtensionList).ForEach(x =>
                {
                    if (x.Suffix.ToLower().Contains("mrd"))
                    {
                        x.Suffix = x.Suffix.Replace(".mrd;", "");
                    }
                });
            }
            // The cast to RasterExtensionList supplies the combined filter string for the dialog.
            _fileBrowseEventArgs.Filters = ((RasterExtensionList)rasterExtensionList).ExtensionFilter;
            _fileBrowseEventArgs.Multiselect = AllowMultiFileSelect;
            _browseFileUtility = new FileSelectUtility(_fileBrowseEventArgs);
            // After the utility's command runs, its FilesBrowsedList is read; a null or empty
            // result skips the processing below.
            _browseFileUtility.FileBrowserCommand.Execute(null);
            FileBrowseCompleted = false;
            // Collects valid TeltaTroNormal rasters that have no coordinate string, so one
            // projection prompt covers all of them.
            var requireProjectionSelction = new List<string>();

            if (_browseFileUtility.FilesBrowsedList != null && _browseFileUtility.FilesBrowsedList.Count > 0)
            {
                // Works on a copy, so SelectedRasters raises no per-file events; Except skips
                // paths already selected and also drops paths repeated in the browse result.
                var items = _selectedRasters.ToList();
                // Each newly browsed file is validated; the first valid one in an empty selection
                // becomes SelectedRaster.
                foreach (var file in _browseFileUtility.FilesBrowsedList.Except(items).ToList())
                {
                    var localRaster = new RasterViewModel(new TeltaTro.RasterEngine.UI.Models.Raster.Raster(file, true));
                    if (IsValid(localRaster))
                    {
                        if (string.IsNullOrEmpty(localRaster.RasterCoordinateString) && localRaster.RasterImageType == Models.RasterItemType.TeltaTroNormal)
                        {
                            requireProjectionSelction.Add(localRaster.FileName);
                        }
                        if (items.Count == 0)
                        {
                            SelectedRaster = localRaster;
                        }
                        items.Add(file);
                    }
                    else
                    {
                        hasInvalidFile = true;
                    }
                }
                // Assigning goes through the setter, which moves the CollectionChanged hook and
                // refreshes Caption. A new collection raises no Add events, so the handler's
                // SelectedRaster sync does not run for it.
                SelectedRasters = new ObservableCollection<string>(items.Distinct());
            }
            if (requireProjectionSelction.Count > 0)
            {
                // A single projection is asked for and applied to every collected file; an empty
                // answer skips TAB creation but is still stored in SelectCoordinateString.
                var coOrdinateString = MiMapBasicUtility.SelectProjectionInfo();
                SelectCoordinateString = coOrdinateString;
                if (!string.IsNullOrEmpty(coOrdinateString))
                {
                    requireProjectionSelction.ToList().ForEach(x =>
                    {
                        RasterDatasetFactory.CreateTABFile(x, coOrdinateString, true);
                    });

                }
            }
            FileBrowseCompleted = true;
            NotifyPropertyChanged("FileBrowseCompleted");
            if (hasInvalidFile)
            {
                // Thrown after the accepted files are already in the selection; BrowseFileMessage
                // replaces the default resource message when it is set.
                throw new Exception(string.IsNullOrEmpty(BrowseFileMessage) ? Strings.ResourceManager.GetString("ErrorMessage_Browse_InvalidFile") : BrowseFileMessage);
            }
        }

        public string SelectCoordinateString { get; set; }
        public bool AllowMultiFileSelect { get; set; }

        /// <summary>
        /// This indicates whether the browser dialog to select the raster data or image file is invoked.
        /// </summary>
        public bool FileBrowseCompleted
        {
            get
            {
                return _fileBrowseCompleted;
            }
            set
            {
                _fileBrowseCompleted = value;
                NotifyPropertyChanged("FileBrowseCompleted");
            }
        }

        /// <summary>
        /// Reads and writes the caption directly on the shared browse arguments, so a caption set
        /// before browsing is used by the next FileSelectUtility.
        /// </summary>
        public string DialogCaption
        {
            get
            {
                return _fileBrowseEventArgs.Caption;
            }
            set
            {
                _fileBrowseEventArgs.Caption = value;
            }
        }

        public bool IsValidationRequired
        {
            get
            {
                return _isValidationRequired;
            }
            set
            {
                _isValidationRequired = value;
            }
        }
        public ObservableCollection<string> SelectedRasters
        {
            get
            {
                return _selectedRasters;
            }
            set
            {
                // Removing the handler before adding it leaves exactly one subscription on the new
                // collection, even if it was already hooked; a null value throws here.
                if (_selectedRasters != value)
                {
                    _selectedRasters.CollectionChanged -= SelectedRasters_CollectionChanged;
                    value.CollectionChanged -= SelectedRasters_CollectionChanged;
                    value.CollectionChanged += SelectedRasters_CollectionChanged;
                }
                _selectedRasters = value;
                NotifyPropertyChanged("SelectedRasters");
                UpdateCaption();
                NotifyPropertyChanged("Caption");
            }
        }

        /// <summary>
        /// Keeps SelectedRaster on the first path: on Add and Remove, a new view model is built
        /// only when the current FileName differs from that path, so a matching one is reused. An
        /// empty collection or a Reset (such as Clear raises) sets SelectedRaster to null and
        /// SelectedIndex to -1; Replace and Move change nothing.
        /// </summary>
        private void SelectedRasters_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    {
                        var selectedRaster = SelectedRasters.FirstOrDefault();
                        if (!string.IsNullOrWhiteSpace(selectedRaster))
                        {
                            if (SelectedRaster?.FileName != selectedRaster)
                            {
                                SelectedRaster = new RasterViewModel(new TeltaTro.RasterEngine.UI.Models.Raster.Raster(SelectedRasters.First(), true));
                            }
                        }

                    }
                    UpdateCaption();
                    break;
                case NotifyCollectionChangedAction.Remove:
                    if (SelectedRasters.Count > 0)
                    {
                        var selectedRaster = SelectedRasters.FirstOrDefault();

                        if (!string.IsNullOrWhiteSpace(selectedRaster))
                        {
                            if (SelectedRaster?.FileName != selectedRaster)
                            {
                                SelectedRaster = new RasterViewModel(new TeltaTro.RasterEngine.UI.Models.Raster.Raster(SelectedRasters.First(), true));
                            }
                        }
                    }
                    if (SelectedRasters.Count == 0)
                    {
                        SelectedRaster = null;
                        SelectedIndex = -1;
                    }
                    UpdateCaption();
                    break;
                case NotifyCollectionChangedAction.Reset:
                    SelectedRaster = null;
                    SelectedIndex = -1;
                    break;
                case NotifyCollectionChangedAction.Replace:
                    break;
                case NotifyCollectionChangedAction.Move:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The count goes to Caption as text: for example, three paths give "3", which the Caption
        /// setter prefixes with the selected label, and an empty selection brings back the default
        /// prompt.
        /// </summary>
        private void UpdateCaption()
        {
            if (SelectedRasters != null && SelectedRasters.Any())
            {
                Caption = SelectedRasters.Count().ToString();
            }
            else
            {
                Caption = string.Empty;
            }
        }

        /// <summary>
        /// Read on demand; no change notification is raised for it.
        /// </summary>
        public int SelectedRasterCount
        {
            get
            {
                return SelectedRasters.Count;
            }
        }

        /// <summary>
        /// The getter returns the formatted text rather than the value last assigned: "3" is stored
        /// as the selected label, a space and "3", while a blank value restores the default
        /// resource text.
        /// </summary>
        public string Caption
        {
            get
            {
                return _defaultText;
            }
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    _defaultText = string.Format("{0} {1}", _labelselected, value);
                }
                else
                {
                    _defaultText = TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("MultiSelectCombo_SelectGrid");
                }
                NotifyPropertyChanged("Caption");
            }

        }

    }

}
