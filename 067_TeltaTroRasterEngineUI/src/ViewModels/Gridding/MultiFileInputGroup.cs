/*
 * Models one group of input files for multi-file gridding, owned by a parent
 * MultiFileGriddingInputVm. Files come in three ways: a file dialog (AddFilesCommand), a folder
 * search (AddFolderCommand), or the selection in OpenedVectorFiles. Each way ends in
 * UpdateGroupWithInputFiles, which builds the group property view model from the first file, hooks
 * validation so HasProjectionError stays current, and then tells the parent to reset its selected
 * group. The constructor narrows the offered file types to the parent's SupportedExtn. The group
 * reads settings from the parent and calls back into it to remove itself.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.DirectoryBrowsingUtility;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Resources;
using BrowseForFolder = TeltaTro.RasterEngine.UI.DirectoryBrowsingUtility.DirectoryBrowsingDialog;
using MessageBox = System.Windows.MessageBox;
using MiApplication = TeltaTro.RasterEngine.OM.MiApplication;

namespace TeltaTro.RasterEngine.UI.ViewModels.Gridding
{
    public class MultiFileInputGroup : BaseVm
    {
        /// <summary>
        /// One-based position of this group in the parent's FileGroups, so the third group reports
        /// 3. It is -1 when there is no parent or no list, and 0 when the group is not in the list,
        /// because IndexOf then returns -1.
        /// </summary>
        public int GroupCount
        {
            get
            {
                int? groupIndex = _parent?.FileGroups?.IndexOf(this);
                return groupIndex == null ? -1 : 1 + groupIndex.GetValueOrDefault();
            }
        }

        private BaseGroupProperty _groupProp;
        public BaseGroupProperty GroupProperty
        {
            get
            {
                return _groupProp;
            }
            set
            {
                _groupProp = value;
                NotifyPropertyChanged(nameof(GroupProperty));
            }
        }

        /// <summary>
        /// Starts true and is cleared by the constructor when LAS is the only offered type; the
        /// field value is passed to CreatePropertyViewModel each time the group is rebuilt.
        /// </summary>
        private bool showGroupProperties = true;
        public bool ShowGroupProperties
        {
            get
            {
                return showGroupProperties;
            }
            set
            {
                showGroupProperties = value;
                NotifyPropertyChanged(nameof(ShowGroupProperties));
            }
        }

        /// <summary>
        /// The constructor and GroupCount allow null here, but AddGroupFromFiles,
        /// UpdateGroupWithInputFiles and RemoveGroupCommand read it directly and so need it set.
        /// </summary>
        public MultiFileGriddingInputVm _parent;

        public MultiFileInputGroup(MultiFileGriddingInputVm parent)
        {
            _parent = parent;
            // The full list must be built first, because the next step filters that list and
            // replaces it with the result.
            FillFileTypeToExtensionDictionary();
            if (_parent?.SupportedExtn?.Count > 0)
            {
                // Keeps only the entries whose ExtnType is in SupportedExtn; for example, {TAB,
                // LAS} leaves two entries. LAZ has no entry in the built list, so a SupportedExtn
                // of only LAZ leaves the collection empty.
                _fileTypeToExtensionCollection = new ObservableCollection<FileTypeToExtension>(_fileTypeToExtensionCollection.Where(x => _parent.SupportedExtn.Contains(x.ExtnType)));
                // A LAS-only group hides its group properties.
                if (_fileTypeToExtensionCollection.Count == 1 && FileTypeToExtensionCollection.First().ExtnType == FileTypeToExtensionEnum.LAS)
                {
                    ShowGroupProperties = false;
                }
            }
        }

        /// <summary>
        /// Rebuilds the collection with one entry per file type, in insertion order. FileExtension
        /// holds semicolon-separated patterns such as "*.las;*.laz". AddGroupFromFiles matches
        /// extensions against this text by substring, and AddGroupFromFolder splits it on ';' to
        /// get search patterns.
        /// </summary>
        private void FillFileTypeToExtensionDictionary()
        {
            _fileTypeToExtensionCollection.Clear();
            Dictionary<FileTypeToExtensionEnum, string> fileTypeToExtension = new Dictionary<FileTypeToExtensionEnum, string>();
            fileTypeToExtension.Add(FileTypeToExtensionEnum.TAB, "*.tab");
            fileTypeToExtension.Add(FileTypeToExtensionEnum.LAS, "*.las;*.laz");
            fileTypeToExtension.Add(FileTypeToExtensionEnum.CSV, "*.csv");
            fileTypeToExtension.Add(FileTypeToExtensionEnum.ASCII, "*.asc");
            fileTypeToExtension.Add(FileTypeToExtensionEnum.ASCII_XYZ, "*.xyz");
            fileTypeToExtension.Add(FileTypeToExtensionEnum.ASCII_GND, "*.gnd");
            fileTypeToExtension.Add(FileTypeToExtensionEnum.ZIP, "*.zip;*.7z");
            fileTypeToExtension.Add(FileTypeToExtensionEnum.ASCII_Generic, "*.user_input");
            foreach (KeyValuePair<FileTypeToExtensionEnum, string> item in fileTypeToExtension)
            {
                _fileTypeToExtensionCollection.Add(new FileTypeToExtension()
                {
                    ExtnType = item.Key,
                    FileType = EnumHelper.LocalizedEnumValue(item.Key),
                    FileExtension = item.Value
                });
            }
        }

        private bool _hasProjectionError;
        public bool HasProjectionError
        {
            get
            {
                return _hasProjectionError;
            }
            set
            {
                _hasProjectionError = value;
                NotifyPropertyChanged("HasProjectionError");
            }
        }

        private SelectorVM<string> _openedVectorFiles;

        public SelectorVM<string> OpenedVectorFiles
        {
            get
            {
                return _openedVectorFiles;
            }
            set
            {
                // Detaching from the old selector stops its selection from driving this group
                // after the selector is replaced.
                if (_openedVectorFiles != null)
                {
                    _openedVectorFiles.PropertyChanged -= _openedVectorFiles_PropertyChanged;
                }
                _openedVectorFiles = value;
                // Removing before adding keeps exactly one subscription even when the same
                // instance is assigned again; value must be non-null here.
                _openedVectorFiles.PropertyChanged -= _openedVectorFiles_PropertyChanged;
                _openedVectorFiles.PropertyChanged += _openedVectorFiles_PropertyChanged;
                NotifyPropertyChanged(nameof(OpenedVectorFiles));
            }
        }

        /// <summary>
        /// Reacts only to SelectedItems changes and turns each selected name into a TELTATRO_TAB
        /// file entry.
        /// </summary>
        public void _openedVectorFiles_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "SelectedItems":
                    ObservableCollection<RasterInterpolationInputFileDetails> files = new ObservableCollection<RasterInterpolationInputFileDetails>();
                    foreach (string name in _openedVectorFiles.SelectedItems)
                    {
                        RasterInterpolationInputFileDetails temp = new RasterInterpolationInputFileDetails();
                        temp.FilePath = name;
                        temp.FileType = RasterInterpolationInputFileType.TELTATRO_TAB;
                        files.Add(temp);
                    }
                    // UpdateGroupWithInputFiles reads the first file, so it is called only with a
                    // non-empty list. An empty selection just clears FilesInGroup and leaves
                    // GroupProperty as it was.
                    if (files.Count > 0)
                    {
                        UpdateGroupWithInputFiles(files, true);
                    }
                    else
                    {
                        FilesInGroup = files;
                    }
                    // Needed because the FilesInGroup setter raises no notice of its own.
                    NotifyPropertyChanged(() => FilesInGroup);
                    break;
            }
            
        }

        private ObservableCollection<RasterInterpolationInputFileDetails> _filesInGroup = new ObservableCollection<RasterInterpolationInputFileDetails>();
        /// <summary>
        /// The setter raises no change notice; callers raise it themselves after assigning.
        /// </summary>
        public ObservableCollection<RasterInterpolationInputFileDetails> FilesInGroup
        {
            get
            {
                return _filesInGroup;
            }
            set
            {
                _filesInGroup = value;
            }
        }

        /// <summary>
        /// Marked readonly, but the constructor replaces it with the filtered collection, so the
        /// property returns that filtered list.
        /// </summary>
        private readonly ObservableCollection<FileTypeToExtension> _fileTypeToExtensionCollection = new ObservableCollection<FileTypeToExtension>();
        public ObservableCollection<FileTypeToExtension> FileTypeToExtensionCollection
        {
            get
            {
                return _fileTypeToExtensionCollection;
            }
        }

        private ICommand _addFilesCommand;
        public ICommand AddFilesCommand
        {
            get
            {
                // Created on first access and cached, so every read returns the same command.
                return _addFilesCommand ?? (_addFilesCommand = new RelayCommand(param =>
                {
                    AddGroupFromFiles();
                    NotifyPropertyChanged(() => FilesInGroup);
                    NotifyPropertyChanged(() => IsGroupCreatedFromFolder);
                }
                    ));
            }
        }
        /// <summary>
        /// Plain auto-property with no notice; the add commands raise its notice after they run.
        /// </summary>
        public bool IsGroupCreatedFromFolder { get; set; } = false;
        /// <summary>
        /// Builds the dialog filter list from SupportedExtn and adds each filter at most once. TAB
        /// maps to TAB, and LAS or LAZ maps to LAS. Other types add ASC only when IncludeASCIIFiles
        /// is set; for example, {TAB, CSV} with ASCII files included gives [TAB, ASC], and without
        /// them gives [TAB]. With no SupportedExtn the dialog offers TAB, LAS and CSV.
        /// </summary>
        private void AddGroupFromFiles()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            List<FileSystemUtils.FileTypeFilters> filter = new List<FileSystemUtils.FileTypeFilters>();
            if (_parent.SupportedExtn?.Count > 0)
            {
                foreach (FileTypeToExtensionEnum e in _parent.SupportedExtn)
                {
                    if (e == FileTypeToExtensionEnum.TAB && !filter.Any(x => x == FileSystemUtils.FileTypeFilters.TAB))
                    {
                        filter.Add(FileSystemUtils.FileTypeFilters.TAB);
                        continue;
                    }
                    if ((e == FileTypeToExtensionEnum.LAS || e == FileTypeToExtensionEnum.LAZ) && 
                        !filter.Any(x => x == FileSystemUtils.FileTypeFilters.LAS))
                    {
                        filter.Add(FileSystemUtils.FileTypeFilters.LAS);
                        continue;
                    }
                    if (_parent.IncludeASCIIFiles)
                    {
                        if (!filter.Any(x => x == FileSystemUtils.FileTypeFilters.ASC))
                        {
                            filter.Add(FileSystemUtils.FileTypeFilters.ASC);
                            continue;
                        }
                    }
                }
            }
            else
            {
                filter.AddRange(new FileSystemUtils.FileTypeFilters[] {
                FileSystemUtils.FileTypeFilters.TAB,
                FileSystemUtils.FileTypeFilters.LAS,
                FileSystemUtils.FileTypeFilters.CSV});
            }

            ofd.Filter = GetFiletypeFilters(false, filter.ToArray(), _parent.IncludeASCIIFiles);
            ofd.Title = Strings.ResourceManager.GetString("Browse_Vector_File");
            ofd.Multiselect = true;
            DialogResult ofdresult = ofd.ShowDialog(new WindowWrapper(MiApplication.MiApp.MainHwnd));
            ObservableCollection<RasterInterpolationInputFileDetails> files = new ObservableCollection<RasterInterpolationInputFileDetails>();
            // This initial value matters only until the dialog returns OK; on cancel the method
            // returns before using it.
            string selectedExtn = "*.tab";
            if (ofdresult == DialogResult.OK)
            {
                IsGroupCreatedFromFolder = false;
                RasterInterpolationInputFileType fileType = default(RasterInterpolationInputFileType);
                // The first picked file's extension decides the type for every picked file. For
                // example, "a.TXT" gives "*.TXT", lowercased to "*.txt", then looked up as
                // "*.asc", which finds the ASCII entry and yields ASCII. Because the match is a
                // substring test, "*.laz" finds the "*.las;*.laz" entry. If no entry matches, for
                // instance because the constructor filtered that type out, fileType stays at
                // default(RasterInterpolationInputFileType).
                selectedExtn = "*" + Path.GetExtension(ofd.FileNames[0]);
                string lookupExtn = selectedExtn.ToLower() == "*.txt" ? "*.asc" : selectedExtn.ToLower();
                FileTypeToExtension extensions = FileTypeToExtensionCollection.FirstOrDefault(x => x.FileExtension.Contains(lookupExtn));
                if (extensions != null)
                {
                    fileType = FileExtensionToInterpolationType(extensions.ExtnType);
                }
                foreach (string name in ofd.FileNames)
                {
                    RasterInterpolationInputFileDetails temp = new RasterInterpolationInputFileDetails();
                    temp.FilePath = name;
                    temp.FileType = fileType;
                    files.Add(temp);
                }
            }
            else
            {
                return;
            }
            UpdateGroupWithInputFiles(files);
        }

        /// <summary>
        /// Requires a non-empty list, because file1.FileType is read unguarded. It replaces
        /// GroupProperty with a new view model built from the first file, copies the parent's
        /// IsColumnMandatory, and sets FilesInGroup, SelectedRaster and FileType from the list.
        /// </summary>
        public void UpdateGroupWithInputFiles(ObservableCollection<RasterInterpolationInputFileDetails> files, bool createPreviewRequired = true)
        {
            RasterInterpolationInputFileDetails file1 = files.FirstOrDefault();
            GroupProperty = BaseGroupProperty.CreatePropertyViewModel(file1, createPreviewRequired, showGroupProperties);
            GroupProperty.IsColumnMandatory = _parent.IsColumnMandatory;
            FilesInGroup = files;
            SelectedRaster = files.FirstOrDefault();
            FileType = file1.FileType;

            // Handlers capture this local rather than reading GroupProperty, so each one validates
            // the property object it was attached to, even after a later rebuild replaces
            // GroupProperty.
            BaseGroupProperty tempProperty = GroupProperty;
            tempProperty.GriddingOutputFieldsSelectorVm.PropertyChanged += (o, e) =>
            {
                HasProjectionError = tempProperty.GetValidationError();
            };
            // X and Y field index selectors exist only on AsciiGroupProperties, so only that type
            // gets these extra validation hooks.
            if (tempProperty is AsciiGroupProperties)
            {
                (tempProperty as AsciiGroupProperties).XFieldIndex.PropertyChanged += (o, e) =>
                {
                    HasProjectionError = tempProperty.GetValidationError();
                };
            }
            if (tempProperty is AsciiGroupProperties)
            {
                (tempProperty as AsciiGroupProperties).YFieldIndex.PropertyChanged += (o, e) =>
                {
                     HasProjectionError = tempProperty.GetValidationError();
                };
            }
            tempProperty.ProjectionSetting.ProjectionModes.PropertyChanged += (o, e) =>
            {
                HasProjectionError = tempProperty.GetValidationError();
            };
            tempProperty.ProjectionSetting.SubProjectionModes.PropertyChanged += (o, e) =>
            {
                HasProjectionError = tempProperty.GetValidationError();
            };
            // Validates once right away, so HasProjectionError matches the new property before any
            // change event fires.
            HasProjectionError = tempProperty.GetValidationError();
            NotifyPropertyChanged(()=> GroupProperty);
            // The parent is told last, after the group is fully populated.
            _parent.ResetSelectedGroup(this);
        }

        private RasterInterpolationInputFileType _selectedFileType = RasterInterpolationInputFileType.TELTATRO_TAB;
        public RasterInterpolationInputFileType SelectedFileType
        {
            get
            {
                return _selectedFileType;
            }
            set
            {
                _selectedFileType = value;
                NotifyPropertyChanged("SelectedFileType");
            }
        }
        /// <summary>
        /// Supplies the search pattern for the ASCII_Generic type in AddFolderCommand;
        /// AddGroupFromFolder adds a "*." prefix when it is missing.
        /// </summary>
        private string _selectedFileExtension;
        public string SelectedFileExtension
        {
            get
            {
                return _selectedFileExtension;
            }
            set
            {
                _selectedFileExtension = value;
                NotifyPropertyChanged("SelectedFileExtension");
            }
        }
        private ICommand _addFolderCommand;
        public ICommand AddFolderCommand
        {
            get
            {
                // Acts only when some entry has IsSelected set, and uses the first such entry. The
                // generic type is recognised by comparing localized display names. Both notices
                // are raised even when nothing is selected or the dialog is cancelled.
                return _addFolderCommand ?? (_addFolderCommand = new RelayCommand(param =>
                {
                    if (FileTypeToExtensionCollection.Any(x => x.IsSelected == true))
                    {
                        string selectedExtn = "*.tab";
                        FileTypeToExtension selectedFile = FileTypeToExtensionCollection.First(x => x.IsSelected == true);
                        if (selectedFile.FileType == EnumHelper.LocalizedEnumValue(FileTypeToExtensionEnum.ASCII_Generic))
                        {
                            selectedExtn = SelectedFileExtension;
                        }
                        else
                        {
                            selectedExtn = selectedFile.FileExtension;
                        }
                        AddGroupFromFolder(selectedFile.ExtnType, selectedExtn);
                    }
                    NotifyPropertyChanged(() => FilesInGroup);
                    NotifyPropertyChanged(() => IsGroupCreatedFromFolder);
                }));
            }
        }

        /// <summary>
        /// The setter raises no change notice.
        /// </summary>
        private bool _includeSubFolderInSearch = false;
        public bool IncludeSubFolderInSearch
        {
            get
            {
                return _includeSubFolderInSearch;
            }
            set
            {
                _includeSubFolderInSearch = value;
            }
        }

        /// <summary>
        /// Asks for a folder, with the pattern shown in brackets in the title. Cancelling returns
        /// early and leaves IsGroupCreatedFromFolder unchanged. Each file found gets the type
        /// mapped from extnType.
        /// </summary>
        private void AddGroupFromFolder(FileTypeToExtensionEnum extnType, string fileExtension = null)
        {
            BrowseForFolder browserDialog = new BrowseForFolder();
            browserDialog.Title = Strings.ResourceManager.GetString("Gridding_Select_Folder");
            browserDialog.Title += " " + Strings.ResourceManager.GetString("Gridding_MultiFileInput_BracketStart") + fileExtension + Strings.ResourceManager.GetString("Gridding_MultiFileInput_BracketEnd");
            browserDialog.ShowPlacesList = true;
            browserDialog.DereferenceLinks = true;
            browserDialog.Init(new String[0], string.Empty);
            bool? result = browserDialog.ShowDialog();
            if (result != true)
            {
                return;
            }
            IsGroupCreatedFromFolder = true;
            ObservableCollection<RasterInterpolationInputFileDetails> files = new ObservableCollection<RasterInterpolationInputFileDetails>();
            SearchOption searchTimeout = IncludeSubFolderInSearch ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            // A null pattern finds no files. This can happen when the generic type is picked with no
            // SelectedFileExtension.
            foreach (string token in (fileExtension ?? string.Empty).Split(';'))
            {
                string ff = token;
                // Bare extensions get a "*." prefix, so "xyz" is searched as "*.xyz";
                // "*.las;*.laz" runs two searches, and blank tokens run none.
                if (!string.IsNullOrWhiteSpace(ff) && !ff.StartsWith("*."))
                {
                    ff = $"*.{ff}";
                }
                if (!string.IsNullOrWhiteSpace(token))
                {
                    foreach (string file in Directory.EnumerateFiles(browserDialog.FileName, ff, searchTimeout))
                    {
                        RasterInterpolationInputFileDetails t = new RasterInterpolationInputFileDetails();
                        t.FilePath = file;
                        t.FileType = FileExtensionToInterpolationType(extnType);
                        files.Add(t);
                    }
                }
            }
            // When the search finds nothing, the user sees a message naming the pattern, and the
            // group keeps its previous files and properties.
            if (!files.Any())
            {
                MessageBox.Show(string.Format(Strings.ResourceManager.GetString("MultiFileGridding_NoFilesOfType"), fileExtension), Strings.ResourceManager.GetString("TeltaTro_Raster_Title"), MessageBoxButton.OK);
                return;
            }
            UpdateGroupWithInputFiles(files);
        }
        /// <summary>
        /// Returns OpenFileDialog filter text made of "description|pattern" pairs. The base filters
        /// come from FileSystemUtils when any are given, and the four ASCII and ZIP pairs are
        /// appended when requested.
        /// </summary>
        private string GetFiletypeFilters(bool getAll = true, FileSystemUtils.FileTypeFilters[] filter = null, bool GetAsciiFilters = false)
        {
            var filterString = "";
            if (filter != null && filter.Length > 0)
            {
                filterString = FileSystemUtils.ConstructFileTypeFilter(filter, getAll);
            }
            if (GetAsciiFilters)
            {
                filterString += "|ASCII Files (*.asc;*.txt)|*.asc;*.txt";
                filterString += "|ASCII Files (*.xyz)|*.xyz";
                filterString += "|ASCII Files (*.gnd)|*.gnd";
                filterString += "|ZIP Files (*.zip;*.7z)|*.zip;*.7z";
            }
            return filterString;
        }

        /// <summary>
        /// All ASCII variants and ZIP map to ASCII. Any type not listed, such as LAZ, falls back to
        /// TELTATRO_TAB.
        /// </summary>
        private RasterInterpolationInputFileType FileExtensionToInterpolationType(FileTypeToExtensionEnum ftype)
        {
            switch (ftype)
            {
                case FileTypeToExtensionEnum.TAB:
                    return RasterInterpolationInputFileType.TELTATRO_TAB;
                case FileTypeToExtensionEnum.LAS:
                    return RasterInterpolationInputFileType.LAS;
                case FileTypeToExtensionEnum.CSV:
                    return RasterInterpolationInputFileType.ASCII_CSV;
                case FileTypeToExtensionEnum.ASCII:
                    return RasterInterpolationInputFileType.ASCII;
                case FileTypeToExtensionEnum.ASCII_GND:
                    return RasterInterpolationInputFileType.ASCII;
                case FileTypeToExtensionEnum.ASCII_XYZ:
                    return RasterInterpolationInputFileType.ASCII;
                case FileTypeToExtensionEnum.ASCII_Generic:
                    return RasterInterpolationInputFileType.ASCII;
                case FileTypeToExtensionEnum.ZIP:
                    return RasterInterpolationInputFileType.ASCII;
            }
            return RasterInterpolationInputFileType.TELTATRO_TAB;
        }
        private ICommand _removeGroupCommand;
        public ICommand RemoveGroupCommand
        {
            get
            {
                // The parent removes this group, and then the parent's Count notice is raised so
                // views update the group count.
                return _removeGroupCommand ?? (_removeGroupCommand = new RelayCommand(param =>
                {
                    _parent.RemoveGroup(this);
                    _parent.NotifyPropertyChanged(() => _parent.Count);
                }
                        ));
            }
        }
        /// <summary>
        /// Maps a dotted extension, case-insensitively, to a single filter pair; for example ".LAZ"
        /// gives the LAS pair, and any unknown extension gives an empty string.
        /// </summary>
        private string GetFileFilter(string selectedExtn)
        {
            switch (selectedExtn.ToLower())
            {
                case ".zip":
                case ".7z":
                    return "ZIP Files (*.zip;*.7z)|*.zip;*.7z";
                case ".txt":
                case ".asc":
                    return "ASCII Files (*.asc;*.txt)| *.asc;*.txt";
                case ".xyz":
                    return "ASCII Files (*.xyz)| *.xyz";
                case ".gnd":
                    return "ASCII Files (*.gnd)| *.gnd";
                case ".csv":
                    return "CSV Files(*.csv)|*.csv";
                case ".tab":
                    return "TeltaTro Table(*.tab)|*.tab";
                case ".las":
                case ".laz":
                    return "LASer File Format(*.las;*.laz)|*.las;*.laz";
            }
            return string.Empty;
        }

        private RasterInterpolationInputFileDetails _selectedRaster;
        public RasterInterpolationInputFileDetails SelectedRaster
        {
            get
            {
                // When no raster is selected, the getter falls back to the first file; setting
                // null and reading again therefore returns the first file, with no notice raised.
                if (_selectedRaster == null)
                {
                    _selectedRaster = FilesInGroup?.FirstOrDefault();
                }
                return _selectedRaster;
            }
            set
            {
                _selectedRaster = value;
                NotifyPropertyChanged("SelectedRaster");
            }
        }

        private RasterInterpolationInputFileType fileType;
        /// <summary>
        /// Set from the first file's type each time UpdateGroupWithInputFiles rebuilds the group.
        /// </summary>
        public RasterInterpolationInputFileType FileType
        {
            get
            {
                return fileType;
            }
            set
            {
                fileType = value;
                NotifyPropertyChanged("FileType");
            }
        }
    }
}
