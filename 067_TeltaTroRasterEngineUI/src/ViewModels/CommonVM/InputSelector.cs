using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Models.Extensions;
using TeltaTro.RasterEngine.UI.Models.Raster;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Input;

namespace TeltaTro.RasterEngine.UI.ViewModels.CommonVM
{
    public class InputSelector : NotifyPropertyBase
    {
        private LocalRasterContainer _localRasterContainer;
        private ObservableCollection<RasterViewModel> _combinedRasterList;
        private RasterViewModel _selectedRaster;
        private int _selectedIndex = -1;
        private InputSelectorConstraints _inputSelectorConstraints;
        private FileSelectUtility _browseFileUtility;
        private InputFileBrowseEventArgs _fileBrowseEventArgs;

        private Common.Commands.RelayCommand _fileBrowserCommand;
        private bool _isBrowseButtonVisible = true;
        private bool _fileBrowseCompleted = false;
        private bool _isValidationRequired = true;

        /// <summary>
        /// Constructor
        /// </summary>
        public InputSelector()
        {
            // The parameterless constructor leaves constraints null. IsValid then accepts every
            // raster, and ValidFieldRaster leaves the field lists alone.
            Init();
        }

        /// <summary>
        /// Constructor that takes an InputSelectorConstraints object
        /// </summary>
        /// <param name="inputcontraint">Represents the set of restrictions
        /// used while populating the raster list in the Download or BatchProcessing dialog</param>
        public InputSelector(InputSelectorConstraints inputcontraint = null)
        {
            // A missing constraint is replaced by a default object, so IsValid applies the default
            // settings rather than accepting everything.
            _inputSelectorConstraints = inputcontraint ?? new InputSelectorConstraints();
            Init();
        }
        /// <summary>
        /// Initializes the containers, attaches the collection notifications and loads the combined list.
        /// </summary>
        private void Init()
        {
            _localRasterContainer = new LocalRasterContainer();
            _combinedRasterList = new ObservableCollection<RasterViewModel>();
            // Handlers are attached before the list is filled. The combined list handler then
            // selects the first added raster when the active window matches none.
            AttachNotifications();
            InitCombinedList();
            _fileBrowseEventArgs = new InputFileBrowseEventArgs();
        }
        private void AttachNotifications()
        {
            // The static list holds this instance only through a weak reference, so it does not keep
            // it alive after the dialog closes; the handler detaches itself once the instance is gone.
            var weakSelf = new WeakReference<InputSelector>(this);
            NotifyCollectionChangedEventHandler globalHandler = null;
            globalHandler = (sender, e) =>
            {
                InputSelector self;
                if (weakSelf.TryGetTarget(out self))
                    self.GlobalRasterList_CollectionChanged(sender, e);
                else
                    GlobalRasterContainer.GlobalRasterList.CollectionChanged -= globalHandler;
            };
            GlobalRasterContainer.GlobalRasterList.CollectionChanged += globalHandler;
            _localRasterContainer.LocalRasterList.CollectionChanged += LocalRasterList_CollectionChanged;
            _combinedRasterList.CollectionChanged += CombinedRasterList_CollectionChanged;
        }

        /// <summary>
        /// Loads copies of the valid rasters of the global list into the combined list
        /// and selects the raster of the active window.
        /// </summary>
        private void InitCombinedList()
        {
            var newGloballist = GlobalRasterContainer.GlobalRasterList.Where((item) => IsValid(item));
            foreach (var item in newGloballist)
            {
                // Global entries are copied before filtering. ValidFieldRaster replaces FieldList
                // and sets AliasName, and the global objects must not change.
                var copiedItem = item.Copy();
                CombinedRasterList.Add(ValidFieldRaster(copiedItem, _inputSelectorConstraints));
            }

            //As the list is intialized, the Document name of the active window is used to set the selectedRaster and Index values
            MiWindow selectableWindow = OM.MiUtility.Instance.CurrentActiveWindow as MiWindow;
            if (selectableWindow != null)
            {
                // The active window's document name wins over the first-added default selection,
                // comparing names without case.
                RasterViewModel selectedRasterItem = CombinedRasterList.FirstOrDefault(v => v.FileName.Equals(selectableWindow.WindowDocumentName, StringComparison.InvariantCultureIgnoreCase));
                if (selectedRasterItem != null)
                {
                    SelectedRaster = selectedRasterItem;
                    SelectedIndex = CombinedRasterList.IndexOf(selectedRasterItem);
                }
            }
        }

        /// <summary>
        /// Considers the FieldList property of the Rasterviewmodel object set in the Constraints object 
        /// to be used for filtering the values.
        /// </summary>
        /// <param name="raster"></param>
        /// <param name="constraints"></param>
        /// <returns></returns>
        public RasterViewModel ValidFieldRaster(RasterViewModel raster, InputSelectorConstraints constraints)
        {
            RasterViewModel validRaster = raster;
            var openTable = OM.MiUtility.Instance.TableList.FirstOrDefault(x => x.ImageFileName == raster.FileName);
            if (openTable != null)
            {
                raster.AliasName = openTable.TableAlias;
            }
            try
            {
                if (constraints == null)
                    return raster;

                if (constraints.SupportedFieldTypes == null || constraints.SupportedFieldTypes.Length == 0)
                    return raster;
                //By default set the "FieldList" property riddled with all the RasterFieldViewModel
                ObservableCollection<RasterFieldViewModel> filteredFiedList = new ObservableCollection<RasterFieldViewModel>();
                // This keeps only fields whose type is in SupportedFieldTypes. For example,
                // supported types {A} and fields [A, B, A] leave [A, A].
                foreach (RasterFieldViewModel fi in raster.FieldList)
                {
                    //Filtering if the SupportedFieldTypes of the constraints typeis instance bit-values.
                    if (constraints.SupportedFieldTypes.Any(x => x == fi.FieldType))
                        filteredFiedList.Add(fi);
                }
                validRaster.FieldList = filteredFiedList;
            }
            catch (System.Exception)
            {
                
            }
            return validRaster;
        }
        /// <summary>
        /// CombinedRasterlist is cleared and refilled with the valid rasters of the global list
        /// followed by the valid rasters of the local list that are not yet in it.
        /// At the end of the Refresh method, the SelectecRaster and SelectedIndex are set from the active window.
        /// </summary>
        public void RefreshCombinedList()
        {
            CombinedRasterList.Clear();
            var newGloballist = GlobalRasterContainer.GlobalRasterList.Where((item) => IsValid(item));
            foreach (var item in newGloballist)
            {
                var copiedItem = item.Copy();
                CombinedRasterList.Add(ValidFieldRaster(copiedItem, _inputSelectorConstraints));
            }
            // Global entries are added first, so a file that is both global and local keeps its
            // global copy. Name matching ignores case.
            foreach (var item in LocalRasterContainer.LocalRasterList.Where((item) => IsValid(item)))
            {
                RasterViewModel validRaster = ValidFieldRaster(item, _inputSelectorConstraints);
                if (!CombinedRasterList.Any(v => v.FileName.Equals(validRaster.FileName, StringComparison.InvariantCultureIgnoreCase)))
                {
                    CombinedRasterList.Add(validRaster);
                }
            }
            //As the list is refreshed, the Document name of the active window is used to set the selectedRaster and Index values
            MiWindow selectableWindow = OM.MiUtility.Instance.CurrentActiveWindow as MiWindow;
            if (selectableWindow != null)
            {
                RasterViewModel selectedRasterItem = CombinedRasterList.FirstOrDefault(v => v.FileName.Equals(selectableWindow.WindowDocumentName, StringComparison.InvariantCultureIgnoreCase));
                if (selectedRasterItem != null)
                {
                    SelectedRaster = selectedRasterItem;
                    SelectedIndex = CombinedRasterList.IndexOf(selectedRasterItem);
                }
            }
        }

        public LocalRasterContainer LocalRasterContainer
        {
            get { return _localRasterContainer; }
            set { _localRasterContainer = value; }
        }

        public ObservableCollection<RasterViewModel> CombinedRasterList
        {
            get { return _combinedRasterList; }
            set { _combinedRasterList = value; }
        }

        /// <summary>
        /// CollectionChanged event handler for the CombinedList. 
        /// Selects the first added item when nothing is selected yet.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CombinedRasterList_CollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
        {
            // This fills the selection only when nothing is selected. It uses the first new item
            // and its starting index, so a batch add selects its first element.
            if (e.Action == NotifyCollectionChangedAction.Add && SelectedRaster == null)
            {
                SelectedRaster = (RasterViewModel)e.NewItems[0];
                SelectedIndex = e.NewStartingIndex;
            }
        }
        
        /// <summary>
        /// CollectionChanged event handler for the GlobalRasterList.
        /// When an item is added/Removed in the Global list, the CombinedRasterList and the vector subscribers
        /// are updated accordingly.
        /// On a collection reset, the combined list, the local list and the vector subscribers are cleared.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void GlobalRasterList_CollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                var validFiles = e.NewItems.Cast<Object>().Where((item) => IsValid((RasterViewModel)item));
                foreach (var item in validFiles)
                {
                    var copiedItem = ((RasterViewModel)item).Copy();
                    copiedItem = ValidFieldRaster(copiedItem, _inputSelectorConstraints);
                    if (!CombinedRasterList.Any(v => !string.IsNullOrEmpty(v.FileName) && v.FileName.Equals(copiedItem.FileName, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        CombinedRasterList.Add(copiedItem);
                    }
                    var table = MiUtility.Instance.TableList.FirstOrDefault(x => (x.ImageFileName == copiedItem.FileName || x.TableFileName == copiedItem.FileName));

                    if (table != null)
                    {
                        // First is safe here because the table alias is set on the entry already
                        // in the list. That entry may be an older copy that kept the add above
                        // from happening, not the new copy.
                        var rasterViewModel = CombinedRasterList.First(v => v.FileName.Equals(copiedItem.FileName, StringComparison.InvariantCultureIgnoreCase));
                        if (rasterViewModel != null)
                            rasterViewModel.AliasName = table.TableAlias;
                    }
                }
                // Vector entries go to the subscriber lists even when they failed IsValid. A
                // duplicate key/value pair of file name and display name is never added twice.
                foreach (var item in e.NewItems.Cast<Object>().Where((item => ((RasterViewModel)item).RasterImageType == RasterItemType.Vector)))
                {
                    foreach (IList lst in GlobalRasterContainer.VectorAsKeyValueSubsribers)
                    {
                        if (lst != null)
                        {
                            if (lst.IndexOf(new KeyValuePair<string, string>(((RasterViewModel)item).FileName, ((RasterViewModel)item).DisplayName)) < 0)
                            {
                                lst.Add(new KeyValuePair<string, string>(((RasterViewModel)item).FileName, ((RasterViewModel)item).DisplayName));
                            }
                        }
                    }
                }
            }
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                // Only the first removed item is handled, and matching is by file name
                // case-sensitively. This is unlike the case-insensitive checks used when adding.
                var item = CombinedRasterList.FirstOrDefault(v => v.FileName == ((RasterViewModel)e.OldItems[0]).FileName);
                if (item != null)
                {
                    CombinedRasterList.Remove(item);
                    // If the removed entry was the selected one, SelectedRaster is cleared first,
                    // so the fallback to the first entry also applies then.
                    if (SelectedRaster == item)
                        SelectedRaster = null;
                    if (CombinedRasterList.Count > 0 && SelectedRaster == null)
                        SelectedRaster = CombinedRasterList[0];
                }
                RasterViewModel oldRaster = (RasterViewModel)e.OldItems[0];

                if (oldRaster.RasterImageType == RasterItemType.Vector)
                {
                    foreach (IList lst in GlobalRasterContainer.VectorAsKeyValueSubsribers)
                    {
                        if (lst != null)
                        {
                            // Removal matches on both file name and display name. A vector whose
                            // display name changed after it was added stays in the subscriber
                            // lists.
                            lst.Remove(new KeyValuePair<string, string>(oldRaster.FileName, oldRaster.DisplayName));
                        }
                    }
                }
            }
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                try
                {
                    CombinedRasterList.Clear();
                    // A reset of the global list also empties the local list. The local handler
                    // ignores anything except Add, so this does not re-enter it.
                    _localRasterContainer.LocalRasterList.Clear();
                    foreach (IList lst in GlobalRasterContainer.VectorAsKeyValueSubsribers)
                    {
                        if (lst != null)
                        {
                            lst.Clear();
                        }
                    }
                    if (SelectedIndex != -1)
                    {
                        SelectedRaster = null;
                    }
                    if (CombinedRasterList.Count > 0)
                    {
                        CombinedRasterList.Clear();
                    }
                }
                catch (System.Exception)
                {

                }
                finally
                {
                    // The combined list is cleared again in finally, so it ends empty even if
                    // clearing a subscriber list throws.
                    CombinedRasterList.Clear();

                }
            }

        }
        protected virtual void LocalRasterList_CollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // Local items are added as they are, without copying. An entry from the local list
                // is the same object in both lists.
                var validFiles = e.NewItems.Cast<Object>().Where((item) => IsValid((RasterViewModel)item));
                foreach (var item in validFiles)
                {
                    var validRaster = ValidFieldRaster(item as RasterViewModel, _inputSelectorConstraints);

                    if (!CombinedRasterList.Any(v => v.FileName.Equals(validRaster.FileName, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        CombinedRasterList.Add(validRaster);
                        // Unlike a global add, a newly added local raster always becomes the
                        // selection. A local file whose name is already in the combined list is
                        // skipped and not selected.
                        SelectedRaster = validRaster;
                        SelectedIndex = CombinedRasterList.IndexOf(SelectedRaster);
                    }
                }
            }
        }

        /// <summary>
        /// This property holds the selected item from the Combinedlist.
        /// Only a valid item or null is taken over.
        /// </summary>
        public RasterViewModel SelectedRaster
        {
            get { return _selectedRaster; }
            set
            {
                if (value != null)
                {
                    // A non-null raster that is not valid is ignored and the old selection stays.
                    // The change notification is still raised.
                    if (value.IsValid)
                    {
                        _selectedRaster = value;
                        // The index is set after the field, because the SelectedIndex setter looks
                        // up _selectedRaster in the combined list.
                        SelectedIndex = CombinedRasterList.IndexOf(_selectedRaster);
                    }
                }
                else
                {
                    _selectedRaster = null;
                    SelectedIndex = -1;
                }


                NotifyPropertyChanged("SelectedRaster");
            }
        }

        /// <summary>
        /// Identical to other Selectedindex properties in the intances of
        /// ModelViewBase and its derivatives.
        /// Picks the value from the CombinedRasterList.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return _selectedIndex;

            }
            set
            {
                if (_selectedIndex != value)
                {
                    // The passed value is used only to detect a change. The stored index is always
                    // recomputed from SelectedRaster, so setting an index by itself cannot select
                    // a different raster. It also gives -1 when SelectedRaster is null or not in
                    // the list.
                    _selectedIndex = CombinedRasterList.IndexOf(SelectedRaster);
                    NotifyPropertyChanged("SelectedIndex");
                }
            }
        }
       
        /// <summary>
        /// Custom setter that makes use the existing Selected Index.
        /// </summary>
        /// <param name="selectedFile"></param>
        /// <param name="index"></param>
        public void SetCustomSelectedIndex(RasterViewModel selectedFile,int index = 0)
        {
            // This writes the field directly, with no change notification. The index parameter is
            // not used; the position always comes from the list.
            _selectedIndex = CombinedRasterList.IndexOf(selectedFile);
        }

        /// <summary>
        /// This property holds the instance of all the properties and filters 
        /// that has to be used for filtering the Rasterlist.
        /// </summary>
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

        /// <summary>
        /// Message shown when an invalid file is browsed.
        /// If not set, the default message is used.
        /// </summary>
        public string BrowseFileMessage { get; set; }
        /// <summary>
        /// Called when the CombinedList is refreshed from the CombinedList or
        /// when one of the entity is removed or added from either the GlobalList or the Local list.
        /// Determines if a particular raster is valid by consideing various factors.
        /// </summary>
        /// <param name="raster"></param>
        /// <returns></returns>
        protected virtual bool IsValid(RasterViewModel raster)
        {
            //Some objects of this class are created only to be set as single files from the DownloadDialog control,
            //during which this.IsValid() will not apply. This is indiacted by the read-write property IsValidatioRequired.
            if (!IsValidationRequired)
                return true;

            // This starts as false, so any exception caught below, such as a null Raster or
            // Extension, rejects the raster.
            bool isValid = false;
            try
            {

                if (_inputSelectorConstraints == null)
                    return true;
                if (_inputSelectorConstraints.SupportsOnlyRasterHandler)
                {
                    if (!raster.Raster.IsRasterHandlerUsed )
                        return false;
                }
                //If the SupportedFieldTypes property is null, all the raster objects are considered valid.
                if (InputConstraints.SupportedFieldTypes == null || InputConstraints.SupportedFieldTypes.Length == 0)
                {
                    isValid = true;
                }
                else if (InputConstraints.SupportedFieldTypes != null && raster.FieldList.Any(fi => InputConstraints.SupportedFieldTypes.Any(x => x == fi.FieldType)))
                {
                    isValid = true;
                }
                // The extension is compared without its first character, the dot. So ".tif" is
                // checked against "tif", ignoring case.
                if (InputConstraints.RestrictedExts != null && InputConstraints.RestrictedExts.Any(item => item.ToString().Equals(raster.Extension.Substring(1), StringComparison.InvariantCultureIgnoreCase)))
                {
                    isValid = false;
                }
                if (!InputConstraints.ShowXMLExtns && raster.DriverId == "MI_MVR")
                {
                    isValid = false;
                }
                if (!InputConstraints.ShowMRDExtns && raster.DriverId == "MI_MRD")
                {
                    isValid = false;
                }
                // An empty SupportedFieldTypes array accepts vectors but rejects every raster. A
                // null array accepts both.
                if (InputConstraints.SupportedFieldTypes != null && InputConstraints.SupportedFieldTypes.Length == 0 && raster.RasterImageType == RasterItemType.Raster)
                {
                    isValid = false;
                }
            }
            catch (Exception)
            {

            }
            return isValid;
        }
        //Property to check if the Browse button has to be visible.
        //Set in the xaml bound to the dialog control.
        public bool IsBrowseButtonVisible
        {
            get
            {
                return _isBrowseButtonVisible;
            }
            set
            {
                _isBrowseButtonVisible = value;
            }
        }

        /// <summary>
        /// This property is necesssary for the contro to handle the browse dailog.
        /// </summary>
        public ICommand FileBrowserCommand
        {
            get
            {
                if (_fileBrowserCommand == null)
                    _fileBrowserCommand = new Common.Commands.RelayCommand(param => BrowseFile(param));
                return _fileBrowserCommand;
            }
        }

        /// <summary>
        /// Implementation of the FileSelectUtility class to handle the rasters individually.
        /// </summary>
        /// <param name="param"></param>
        private void BrowseFile(Object param)
        {
            bool invalidFileBrowsed = false;
            var exts = new RasterExtensionList() as IList<RasterExtension>;

            if (InputConstraints == null || InputConstraints.SupportedFieldTypes == null)
                exts = RasterExtensionManager.GetReadExtensions();

            if (InputConstraints != null && InputConstraints.SupportedFieldTypes != null)
            {
                exts = RasterExtensionManager.GetReadExtensions(InputConstraints.SupportedFieldTypes);
            }
            if (InputConstraints != null && InputConstraints.RestrictedExts != null)
            {
                exts = RasterExtensionManager.GetReadExtensions(((FileExtensions[])Enum.GetValues(typeof(FileExtensions))).Cast<FileExtensions>().Where(v => !InputConstraints.RestrictedExts.Contains(v)).ToArray());
            }
            // GetReadExtensions is expected to return a List here. A result of another IList type
            // gives null and fails on RemoveAll.
            var extensionList = exts as List<RasterExtension>;
            //Removing the extensions that are not offered in the file browser.
            extensionList.RemoveAll(x => x.DriverId == "MI_MVR" || x.DriverId == "MI_MRRPNT");
            extensionList.ForEach(x =>
            {
                if (x.Suffix.ToLower().Contains("mrrpnt"))
                    x.Suffix = x.Suffix.Replace(".mrrpnt;", "");

            });
            if (InputConstraints != null && !InputConstraints.ShowXMLExtns)
            {
                extensionList.ForEach(x =>
                {
                    if (x.Suffix.ToLower().Contains("xml"))
                        x.Suffix = x.Suffix.Replace(".xml;", "");
                    if (x.Suffix.ToLower().Contains("mvr"))
                        x.Suffix = x.Suffix.Replace(".mvr;", "");
                });
            }
            if (InputConstraints != null && !InputConstraints.ShowMRDExtns)
            {
                extensionList.RemoveAll(x => x.DriverId == "MI_MRD");//For DEM
                extensionList.ForEach(x =>
                {
                    if (x.Suffix.ToLower().Contains("mrd"))
                        x.Suffix = x.Suffix.Replace(".mrd;", "");
                });
            }
            //Reconstructing the filter to be displayed in the file browser.
            _fileBrowseEventArgs.Filters = ((RasterExtensionList)exts).ExtensionFilter;
            _fileBrowseEventArgs.Multiselect = AllowMultiFileSelect;
            //Instantiating the util class
            _browseFileUtility = new FileSelectUtility(_fileBrowseEventArgs);
            _browseFileUtility.FileBrowserCommand.Execute(null);
            if (_browseFileUtility.FilesBrowsedList != null && _browseFileUtility.FilesBrowsedList.Count > 0)
            {
                // Up to 1500 browsed files, each one is built into a full view model, validated
                // and given a projection when it lacks one. Above 1500, every file becomes a light
                // entry holding only name, display name, alias and selection, and no validation is
                // done.
                bool isSingleselect = _browseFileUtility.FilesBrowsedList.Count <= 1500 ? true : false;
                string proj = null;
                foreach (var fName in _browseFileUtility.FilesBrowsedList)
                {
                    var raster = new Models.Raster.Raster(fName, true);
                    RasterViewModel rasterViewModel = new RasterViewModel(raster);
                    if (isSingleselect)
                    {
                        if (IsValid(rasterViewModel))
                        {
                            if (string.IsNullOrEmpty(rasterViewModel.RasterCoordinateString) && rasterViewModel.RasterImageType == RasterItemType.Raster)
                            {
                                // The projection is asked for once per browse and reused for every
                                // later raster without a coordinate system. This keeps the user
                                // from being prompted once per file. If the prompt returns an
                                // empty string, the next raster that lacks one prompts again.
                                if (string.IsNullOrEmpty(proj))
                                    proj = RasterEngine.OM.MiMapBasicUtility.SelectProjectionInfo();
                                // The TAB file is written before the raster is added to the local
                                // list. The coordinate string is then set on both the view model
                                // and its info, so the local list handler sees a raster that
                                // already has a projection.
                                TeltaTro.RasterEngine.IO.RasterDatasetFactory.CreateTABFile(rasterViewModel.FileName, proj, true);
                                rasterViewModel.RasterCoordinateString = proj;
                                rasterViewModel.RasterInfo.CoordSysString = proj;
                            }
                            LocalRasterContainer.LocalRasterList.Add(rasterViewModel);
                        }
                        else
                            invalidFileBrowsed = true;
                    }
                    else
                    {
                        rasterViewModel = new RasterViewModel();
                        rasterViewModel.FileName = raster.FileName;
                        rasterViewModel.DisplayName = raster.DisplayName;
                        rasterViewModel.IsSelected = true;
                        var table = MiUtility.Instance.TableList.FirstOrDefault(x => (x.ImageFileName == raster.FileName));
                        if (table != null)
                        {
                            rasterViewModel.AliasName = table.TableAlias;
                        }
                        LocalRasterContainer.LocalRasterList.Add(rasterViewModel);
                    }
                }

                NotifyPropertyChanged("FileBrowseCompleted");
            }
            // The exception is thrown only after the whole loop. Valid files browsed together with
            // an invalid one are therefore already in the local list when the message is raised.
            if (invalidFileBrowsed)
            {
                throw new System.Exception(string.IsNullOrEmpty(BrowseFileMessage) ? Resources.Strings.ResourceManager.GetString("ErrorMessage_Browse_InvalidFile") : BrowseFileMessage);
            }
        }

        /// <summary>
        /// Public getter-setter to be bound to the dialog control to decipher 
        /// if multiple files can be browsed and shown.
        /// </summary>
        public bool AllowMultiFileSelect { get; set; }

        /// <summary>
        /// In order to perform any action immediately after a file is browsed dialog is determines,
        /// FileBrowseCompleted  property is read-writable.
        /// </summary>
        public Boolean FileBrowseCompleted
        {
            get { return _fileBrowseCompleted; }
            set
            {
                _fileBrowseCompleted = value;
                NotifyPropertyChanged("FileBrowseCompleted");
            }
        }

        /// <summary>
        /// Also a read-writable property attached to the dialog control.
        /// </summary>
        public string DialogCaption {
            get {
                return _fileBrowseEventArgs.Caption;
            }
            set
            {
                _fileBrowseEventArgs.Caption = value;
            }
        }
        /// <summary>
        /// A read-writable property used for validating the rasters.
        /// Instances of this class and its derivaties with IsValidationrequired as true 
        /// will abide by the entire process when adding the raster items to the collection 
        /// getting loaded at the backend after the user initiates the browse dialog to load the rasters.
        /// </summary>
        public bool IsValidationRequired { get => _isValidationRequired; set => _isValidationRequired = value; }
    }

    /// <summary>
    /// To be used if input selector has to be filtered to process.
    /// Currently used in:
    /// Color Table manager dialog only as user is interested only in global rasters to further compute.
    /// </summary>
    public class GlobalOnlyInputSelector : InputSelector
    {
        public GlobalOnlyInputSelector(InputSelectorConstraints inputcontraint = null) : base(inputcontraint)
        { }

        //Lookks for raster having associated .ghx to perform the said activity.
        protected override bool IsValid(RasterViewModel raster)
        {
            if (raster.RasterImageType == RasterItemType.Raster)
            {
                string ghxFileName = string.Empty;
                // The file name match here is ordinal and case-sensitive. The combined list uses
                // case-insensitive names.
                var rasterItem = ViewModelBase.RasterItems.FirstOrDefault(x => x.RasterItemFullName.Equals(raster.FileName));
                if (rasterItem != null && rasterItem.RasterItemSupported)
                {
                    ghxFileName = rasterItem.GetGhxFilePath();
                    if (IsValidRasterHandlerGhx(ghxFileName))
                    {
                        return base.IsValid(raster);
                    }
                }
            }
            return false;
        }

        private bool IsValidRasterHandlerGhx(string ghxPath)
        {
            if (!string.IsNullOrWhiteSpace(ghxPath) && File.Exists(ghxPath))
            {
                // XDocument.Load throws on malformed or unreadable files. Such a file is treated
                // as having no raster handler.
                System.Xml.Linq.XDocument xdoc;
                try
                {
                    xdoc = System.Xml.Linq.XDocument.Load(ghxPath);
                }
                catch (Exception)
                {
                    return false;
                }
                if (xdoc.Root.Name.LocalName.Equals("ghx"))
                {
                    var rasterHandlerNode = xdoc.Descendants("RasterHandler").FirstOrDefault();
                    if (rasterHandlerNode != null)
                        return true;
                }
            }
            return false;
        }
    }
}
