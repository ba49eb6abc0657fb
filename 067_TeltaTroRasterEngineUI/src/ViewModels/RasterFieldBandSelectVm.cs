/*
 * Turns raster files chosen in a browse dialog into raster view models, and keeps a separate
 * selection made of cloned rasters, fields and bands. Data flows from BrowseFile into
 * InputRasterFiles. Its change handler builds a RasterViewModel per path, keeps only the supported
 * field types and adds the result to RasterList. Each add to RasterList rescans for bands that are
 * already selected and copies them into SelectedRasterList through AddSelectedRaster.
 * AddSelectedRaster and RemoveSelectedRaster change the selection at raster, field or band level,
 * raise CollectionChanged with one RasterFieldBandEventArgs describing that level, and then
 * recount through UpdateSelectedText, which refreshes DefaultText. Because selection entries are
 * clones, they are matched by FileName, FieldIndex and BandIndex rather than by reference.
 */
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Models.Raster;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using System.ComponentModel;
using TeltaTro.RasterEngine.UI.Resources;
using System.Collections.ObjectModel;
using System.IO;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class RasterFieldBandSelectVm : NotifyPropertyBase
    {
        /// <summary>
        /// This list is rebuilt on every add or remove call and carries the single args item that
        /// is handed out as the changed-items list.
        /// </summary>
        private IList<RasterFieldBandEventArgs> _rasterFieldBandEventArgList;
        private FileUIEventArgs _fileUiEventArgs;
        private RasterFileBrowseUtility _browseFileUtility;

        private ObservableCollection<string> _inputRasterFiles;
        private string _defaultText;
        private ObservableCollection<RasterViewModel> _rasterList;
        private ObservableCollection<RasterViewModel> _selectedRasterList;
        private bool _isPopupOpen;

        private RelayCommand _fileBrowserCommand;

        /// <summary>
        /// This is only a fallback; Init replaces it with the localized resource string.
        /// </summary>
        private string _labelselected = "Selected";


        private RasterViewModel _selectedRaster;
        private RasterFieldViewModel _selectedField;
        private RasterBandViewModel _selectedBand;

        public RasterFieldBandSelectVm()
        {
            Init();
        }

        /// <summary>
        /// This is a separate event from property-change notification. Add events carry the args
        /// list in NewItems, and Remove events carry it in OldItems.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        private void NotifyCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            CollectionChanged?.Invoke(this, e);
        }
        private bool _isMultiselect = true;
        /// <summary>
        /// This public list decides which fields survive loading and is also handed to the browse
        /// dialog.
        /// </summary>
        public List<RasterFieldType> SupportedFieldTypes = new List<RasterFieldType>() { RasterFieldType.Boolean, RasterFieldType.Continuous, RasterFieldType.ObjectIndices, RasterFieldType.Imagery};

        /// <summary>
        /// Creates fresh collections and event args, so a second call discards the current lists
        /// and the whole selection.
        /// </summary>
        public void Init()
        {
            _inputRasterFiles = new ObservableCollection<string>();
            _rasterList = new ObservableCollection<RasterViewModel>();
            _selectedRasterList = new ObservableCollection<RasterViewModel>();
            RasterList.CollectionChanged += RasterList_CollectionChanged;
            InputRasterFiles.CollectionChanged -= InputRasterFiles_CollectionChanged;
            InputRasterFiles.CollectionChanged += InputRasterFiles_CollectionChanged;
            _fileUiEventArgs = new FileUIEventArgs();
            _labelselected = Strings.ResourceManager.GetString("Combine_SelectedLabel");
        }

        /// <summary>
        /// On Add, the handler rescans every raster and pulls any already-selected bands into the
        /// selection. On Reset, it only recounts.
        /// </summary>
        public void RasterList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove && e.OldItems != null)
            {
                foreach (var raster in e.OldItems)
                {
                    var rasterVm = raster as RasterViewModel;
                    RasterList.Remove(rasterVm);
                }
            }
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                UpdateSelectedRasterList();
            }
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                UpdateSelectedText();
            }
        }

        public bool IsMultiSelect
        {
            get
            {
                return _isMultiselect;
            }
            set
            {
                _isMultiselect = value;
                NotifyPropertyChanged("IsMultiSelect");
            }
        }


        public ObservableCollection<RasterViewModel> RasterList
        {
            get { return _rasterList; }
            set { _rasterList = value; }
        }

        public ObservableCollection<RasterViewModel> SelectedRasterList
        {
            get { return _selectedRasterList; }
            set { _selectedRasterList = value; }
        }

        /// <summary>
        /// The getter shows the label followed by the count, such as "Selected 3", and falls back
        /// to "0" when the count is empty. The setter also notifies SelectedFileWithField so the
        /// shown name refreshes along with the count.
        /// </summary>
        public string DefaultText
        {
            get { return String.Format("{0} {1}", _labelselected, (string.IsNullOrEmpty(_defaultText) ? "0" : _defaultText)); }
            set
            {
                _defaultText = value;
                NotifyPropertyChanged("DefaultText");
                NotifyPropertyChanged(() => SelectedFileWithField);
            }
        }

        public string SelectedFileWithField
        {
            get
            {
                // A FieldIndex of -1 means no field has been chosen, and the result is then empty.
                if (SelectedRaster != null && SelectedRaster.FieldIndex != -1)
                {
                    var isValid = RasterFileDriverUtil.IsExtensionValid(Path.GetExtension(SelectedRaster.FileName));
                    var selectedText = string.Empty;

                    // Name priority is as follows: the alias of an open table whose image or table
                    // file name matches goes first. Next comes the bare file name for a recognized
                    // extension, and last comes DisplayName.
                    var testOne = MiUtility.Instance.TableList.FirstOrDefault(x => x.ImageFileName.Equals(SelectedRaster.FileName) || x.TableFileName.Equals(SelectedRaster.FileName));
                    if (testOne != null)
                        selectedText = testOne.TableAlias;
                    else
                    {
                        selectedText = isValid ?
                        Path.GetFileNameWithoutExtension(SelectedRaster.FileName) :
                        SelectedRaster.DisplayName;
                    }
                    // FieldIndex is used here as a position in FieldList. For example, field index
                    // 1 of "dem.tif" named Elevation gives "dem[Elevation]".
                    if (SelectedRaster.HasMultipleFields)
                    {
                        selectedText += "[" + SelectedRaster.FieldList[SelectedRaster.FieldIndex].FieldName + "]";
                    }
                    return selectedText;
                }
                return string.Empty;
            }
        }

        public bool IsPopupOpen
        {
            get { return _isPopupOpen; }
            set
            {
                _isPopupOpen = value;
                // Closing the popup triggers a recount, so the count reflects any edits made
                // inside it.
                if (!_isPopupOpen)
                {
                    UpdateSelectedText();
                }
                NotifyPropertyChanged("IsPopupOpen");
            }
        }

        /// <summary>
        /// For each field that has any selected band, this calls a field-level add with no band,
        /// which clones the whole field. Repeated scans do not duplicate entries, because
        /// AddSelectedRaster looks up existing raster and field entries first.
        /// </summary>
        private void UpdateSelectedRasterList()
        {
            foreach (var raster in RasterList)
            {
                foreach (var field in raster.FieldList)
                {
                    if (field.BandList.Any(x => x.IsSelected))
                    {
                        AddSelectedRaster(raster, field);
                    }
                }
            }
        }

        /// <summary>
        /// Behaviour depends on the arguments. With only a raster, it adds a clone holding the
        /// selected fields, if that raster is not already selected. With a field, it ensures the
        /// raster entry and a field clone exist. With a band, it also ensures a band clone exists
        /// and marks it selected. Each call raises exactly one Add event and then recounts.
        /// </summary>
        public void AddSelectedRaster(RasterViewModel raster, RasterFieldViewModel fieldVm = null, RasterBandViewModel bandVm = null)
        {
            _rasterFieldBandEventArgList = new List<RasterFieldBandEventArgs>();
            string actionlevel;
            var args = new RasterFieldBandEventArgs();
            var selectedraster = SelectedRasterList.FirstOrDefault(x => x.FileName == raster.FileName);
            // The method reuses the existing selection entry for this file name, and otherwise
            // clones the raster.
            var tempselectedraster = selectedraster ?? raster.CloneWithSelectedFields() as RasterViewModel;
            // A raster-level add happens only when the raster is not yet selected. Otherwise args
            // stays at its defaults (null ActionLevel, indices -1) and is still raised.
            if (selectedraster == null && fieldVm == null && tempselectedraster != null)
            {
                SelectedRasterList.Add(tempselectedraster);
                args.RasterFileName = tempselectedraster.FileName;
                actionlevel = "Raster";
                args = PopulateEventsArg(actionlevel, tempselectedraster.FileName);
            }

            if (tempselectedraster != null && fieldVm != null && bandVm == null)
            {
                actionlevel = "Field";
                var selectedfield = tempselectedraster.FieldList.FirstOrDefault(x => x.FieldIndex == fieldVm.FieldIndex);
                var tempselectedfield = selectedfield ?? fieldVm.Clone() as RasterFieldViewModel;
                // The field clone is added only when no field with the same FieldIndex is already
                // present.
                if (selectedfield == null)
                    tempselectedraster.FieldList.Add(tempselectedfield);

                if (selectedraster == null)
                {
                    SelectedRasterList.Add(tempselectedraster);
                }

                args = PopulateEventsArg(actionlevel, tempselectedraster.FileName, fieldVm.FieldIndex);
            }

            if (tempselectedraster != null && fieldVm != null && bandVm != null)
            {
                actionlevel = "Band";
                var selectedfield = tempselectedraster.FieldList.FirstOrDefault(x => x.FieldIndex == fieldVm.FieldIndex);
                var tempselectedfield = selectedfield ?? fieldVm.Clone() as RasterFieldViewModel;
                if (selectedfield == null)
                    tempselectedraster.FieldList.Add(tempselectedfield);

                if (tempselectedfield != null)
                {
                    var selectedband = tempselectedfield.BandList.FirstOrDefault(y => y.BandIndex == bandVm.BandIndex);

                    if (selectedband == null)
                    {
                        // New band clones are flagged IsSelected before they are stored.
                        var tempselectedband = bandVm.Clone() as RasterBandViewModel;
                        if (tempselectedband != null)
                        {
                            tempselectedband.IsSelected = true;
                            tempselectedfield.BandList.Add(tempselectedband);
                        }
                    }
                }
                if (selectedraster == null)
                {
                    SelectedRasterList.Add(tempselectedraster);
                }

                args = PopulateEventsArg(actionlevel, raster.FileName, fieldVm.FieldIndex, bandVm.BandIndex);
            }

            _rasterFieldBandEventArgList.Add(args);
            var eventArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, _rasterFieldBandEventArgList);
            NotifyCollectionChanged(eventArgs);
            UpdateSelectedText();
        }

        public void RemoveSelectedRaster(RasterViewModel raster, RasterFieldViewModel fieldVm = null, RasterBandViewModel bandVm = null)
        {
            _rasterFieldBandEventArgList = new List<RasterFieldBandEventArgs>();
            string actionlevel;
            var args = new RasterFieldBandEventArgs();
            var selectedraster = SelectedRasterList.FirstOrDefault(x => x.FileName == raster.FileName);

            // A raster-level removal drops the whole entry. A field-level removal keeps the raster
            // entry even when it has no fields left, and the recount at the end clears the list
            // once the total band count reaches zero.
            if (selectedraster != null && fieldVm == null)
            {
                var index = SelectedRasterList.IndexOf(selectedraster);
                if (index > -1)
                {
                    SelectedRasterList.RemoveAt(index);
                }
                actionlevel = "Raster";
                args.RasterFileName = selectedraster.FileName;
                args = PopulateEventsArg(actionlevel, selectedraster.FileName);
            }

            if (selectedraster != null && fieldVm != null && bandVm == null)
            {
                // The field is looked up by FieldIndex in the selected copy's own list, because
                // the selected copy holds clones.
                var selectedfield = selectedraster.FieldList.FirstOrDefault(x => x.FieldIndex == fieldVm.FieldIndex);
                if (selectedfield != null)
                {
                    var fieldindex = -1;
                    fieldindex = selectedraster.FieldList.IndexOf(selectedfield);
                    if (fieldindex > -1)
                    {
                        selectedraster.FieldList.RemoveAt(fieldindex);
                    }
                }
                actionlevel = "Field";
                args.RasterFileName = selectedraster.FileName;
                args.FieldIndex = fieldVm.FieldIndex;

                args = PopulateEventsArg(actionlevel, selectedraster.FileName, fieldVm.FieldIndex);
            }

            if (selectedraster != null && fieldVm != null && bandVm != null)
            {
                var selectedfield = selectedraster.FieldList.FirstOrDefault(x => x.FieldIndex == fieldVm.FieldIndex);
                if (selectedfield != null)
                {
                    var selectedband = selectedfield.BandList.FirstOrDefault(y => y.BandIndex == bandVm.BandIndex);
                    // At band level, this acts as a toggle: a band missing from the selected copy
                    // is added as a clone, and a band that is present is removed.
                    if (selectedband == null)
                    {
                        var tempselectedbnd = bandVm.Clone() as RasterBandViewModel;
                        selectedfield.BandList.Add(tempselectedbnd);
                    }
                    else
                    {
                        var bandindex = -1;
                        bandindex = selectedfield.BandList.IndexOf(selectedband);
                        if (bandindex > -1)
                        {
                            selectedfield.BandList.RemoveAt(bandindex);
                        }
                    }
                    actionlevel = "Band";
                    args = PopulateEventsArg(actionlevel, selectedraster.FileName, fieldVm.FieldIndex, bandVm.BandIndex);
                }
            }
            // When the raster was never selected, a default args item is still raised with a
            // Remove action.
            _rasterFieldBandEventArgList.Add(args);
            var eventArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, _rasterFieldBandEventArgList);
            NotifyCollectionChanged(eventArgs);
            UpdateSelectedText();
        }

        /// <summary>
        /// A value of -1 for fieldIndex or bandIndex marks that level as not applicable. For
        /// example, a raster-level event carries only the file name.
        /// </summary>
        private RasterFieldBandEventArgs PopulateEventsArg(string actionLevel, string rasterFileName, int fieldIndex = -1, int bandIndex = -1)
        {
            return new RasterFieldBandEventArgs { ActionLevel = actionLevel, RasterFileName = rasterFileName, FieldIndex = fieldIndex, BandIndex = bandIndex };
        }

        public ICommand FileBrowserCommand
        {
            get
            {
                if (_fileBrowserCommand == null)
                {
                    // The command is created once on first access and reused after that.
                    _fileBrowserCommand = new RelayCommand(param => BrowseFile(param));
                }
                return _fileBrowserCommand;
            }
        }
        private void BrowseFile(object param)
        {
            _fileUiEventArgs.SupportedRasterFieldTypes = SupportedFieldTypes;
            // Multiselect is always set to true here, independent of IsMultiSelect.
            _fileUiEventArgs.Multiselect = true;
            _browseFileUtility = new RasterFileBrowseUtility(_fileUiEventArgs);
            _browseFileUtility.FileBrowserCommand.Execute(null);
            if (_browseFileUtility.FilesBrowsedList != null)
            {
                // Paths already listed are skipped, so each path is added once. Each Add fires
                // InputRasterFiles_CollectionChanged separately.
                foreach (var vFile in _browseFileUtility.FilesBrowsedList.Where(item => !InputRasterFiles.Contains(item)))
                {
                    InputRasterFiles.Add(vFile);
                }
            }
        }

        public ObservableCollection<string> InputRasterFiles
        {
            get
            {
                return _inputRasterFiles;
            }
            set
            {
                _inputRasterFiles = value;
            }
        }
        private void InputRasterFiles_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems != null)
            {
                var rastersList = e.NewItems.Cast<object>()
                                        .Select(item => new Raster(item as string, true))
                                        .Select(raster => new RasterViewModel(raster));
                // ToArray fixes the view-model instances. Without it, the deferred Select would
                // build new Raster objects on every enumeration, and the loop and Last() would see
                // different instances.
                var rasterListOutput = rastersList.ToArray();

                foreach (var raster in rasterListOutput)
                {
                    // Rasters with no supported field are not added to the list. The others get
                    // their FieldList replaced by the filtered fields.
                    var rasterFieldList = raster.FieldList.Where(x => SupportedFieldTypes.Contains(x.FieldType));
                    if (rasterFieldList.Any())
                    {
                        raster.FieldList = new ObservableCollection<RasterFieldViewModel>(rasterFieldList);
                        _rasterList.Add(raster);
                    }
                }

                // Only the first load picks a SelectedRaster, and it takes the last raster created
                // by this batch.
                if (SelectedRaster == null)
                {
                    SelectedRaster = rasterListOutput.Last();
                }
            }
            if (e.Action == NotifyCollectionChangedAction.Remove && e.OldItems != null)
            {
                foreach (var item in e.OldItems)
                {

                    // Rasters are matched by file name. A selected raster is first deselected and
                    // removed from the selection, and only then removed from the list.
                    var removedRasterVm = _rasterList.FirstOrDefault(x => x.FileName == (string)item);
                    if (removedRasterVm != null)
                    {
                        if (removedRasterVm.IsSelected)
                        {
                            removedRasterVm.IsSelected = false;
                            RemoveSelectedRaster(removedRasterVm);
                            UpdateSelectedText();
                        }
                        _rasterList.Remove(removedRasterVm);
                    }
                }
            }
        }

        public void UpdateSelectedText()
        {
            // This counts the non-null bands across all selected entries. For example, two rasters
            // with bands 2 and 1 give 3, shown as "Selected 3".
            var sum = SelectedRasterList.Sum(raster => raster.FieldList.Sum(field => field.BandList.Count(band => band != null)));

            // A total of zero clears the list, which drops entries left with no fields or bands.
            if (sum == 0)
            {
                SelectedRasterList.Clear();
            }

            DefaultText = sum.ToString();
        }



        public RasterViewModel SelectedRaster
        {
            get
            {
                return _selectedRaster;
            }
            set
            {
                // Assigning the same value raises nothing. Only SelectedFileWithField is notified,
                // not SelectedRaster itself.
                if (!Equals(_selectedRaster, value))
                {
                    _selectedRaster = value;
                    NotifyPropertyChanged(() => SelectedFileWithField);
                }
            }
        }

        /// <summary>
        /// This is plain storage with no change notification; the same is true of SelectedBand.
        /// </summary>
        public RasterFieldViewModel SelectedField
        {
            get
            {
                return _selectedField;
            }
            set
            {
                _selectedField = value;
            }
        }

        public RasterBandViewModel SelectedBand
        {
            get
            {
                return _selectedBand;
            }
            set
            {
                _selectedBand = value;
            }
        }
    }

    /// <summary>
    /// Describes one selection change. ActionLevel is set by this class to "Raster", "Field" or
    /// "Band", and the indices default to -1 to mean "not applicable".
    /// </summary>
    public class RasterFieldBandEventArgs : EventArgs
    {
        public RasterFieldBandEventArgs()
        {
            FieldIndex = -1;
            BandIndex = -1;
        }

        public string ActionLevel { get; set; }
        public string RasterFileName { get; set; }
        public int FieldIndex { get; set; }
        public int BandIndex { get; set; }
    }
}
