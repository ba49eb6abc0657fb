/*
 * Keeps a list of file groups for multi-file gridding and the vector tables open in the mapper
 * that users can pick from. Adding a group gives it the open vector files that no group holds yet.
 * Table add and remove events from MiUtility, or direct edits of the mapper list, refresh the
 * choices in every empty group. Done and Cancel only set UpdateModel and raise notifications. A
 * caller reads UpdateModel, then takes the files through GetAllInputFiles or copies the whole
 * state with CloneMultiFileGriddingInputVm.
 */
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels.Gridding;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace TeltaTro.RasterEngine.UI.ViewModels.Gridding
{
    /// <summary>
    /// Files are held per group, and each group has its own property view model. Count, HasGroup
    /// and SelectedGroup are worked out from _fileGroups on each read.
    /// </summary>
    public class MultiFileGriddingInputVm : BaseVm
    {
        private ObservableCollection<string> _openedFilesInMapper;
        /// <summary>
        /// Loaded on first read from GetVectorFiles. Because it is assigned through the setter, the
        /// change handler is always attached to the current collection.
        /// </summary>
        [Browsable(false)]
        public ObservableCollection<string> OpenedFilesInMapper
        {
            get
            {
                if (_openedFilesInMapper == null)
                {
                    OpenedFilesInMapper = GetVectorFiles();
                }
                return _openedFilesInMapper;
            }
            set
            {
                // Detaching from the old collection stops a replaced list from still refreshing
                // the groups.
                if (_openedFilesInMapper != null)
                {
                    _openedFilesInMapper.CollectionChanged -= _openedFilesInMapper_CollectionChanged;
                }
                _openedFilesInMapper = value;
                _openedFilesInMapper.CollectionChanged += _openedFilesInMapper_CollectionChanged;
            }
        }

        /// <summary>
        /// Gives each group that has no files yet a fresh set of choices: every mapper file that no
        /// group holds.
        /// </summary>
        void _openedFilesInMapper_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The query is lazy and runs again inside each AddValues call. For example, with
            // mapper files a, b, c, one group holding b and one empty group, the empty group's
            // choices become a and c.
            var files = _openedFilesInMapper.Where(v => !FileGroups.Any(x => x.FilesInGroup.Any(y => y.FilePath == v))).Select(v => v);

            // A group whose FilesInGroup is null is skipped, because null compared with 0 is
            // false.
            foreach (var fileGroup in FileGroups.Where(x => x.FilesInGroup?.Count == 0))
            {
                fileGroup.OpenedVectorFiles.RemoveAll();
                fileGroup.OpenedVectorFiles.AddValues(files);
            }

        }

        private ICommand _removeGroupCommand;
        public ICommand RemoveGroupCommand
        {
            get
            {
                // A parameter that is not a group still raises Count and refreshes each group, but
                // removes nothing.
                return _removeGroupCommand ?? (_removeGroupCommand = new RelayCommand(param =>
                {
                    if (param is MultiFileInputGroup)
                        RemoveGroup(param as MultiFileInputGroup);
                    NotifyPropertyChanged(() => Count);
                    foreach (var group in FileGroups)
                    {
                        group.NotifyPropertyChanged(string.Empty);
                    }
                }));
            }
        }

        /// <summary>
        /// Removing a group not in the list changes nothing, but every group still raises
        /// GroupCount.
        /// </summary>
        public void RemoveGroup(MultiFileInputGroup group)
        {
            if (_fileGroups.Contains(group))
            {
                // The removed first group is kept in _grp, so Done can check its coordinate system
                // against the parent's vector projection.
                if (_fileGroups.FirstOrDefault() == group)
                    _grp = group;

                _fileGroups.Remove(group);
                NotifyPropertyChanged(() => Count);
            }
            foreach (var item in FileGroups)
            {
                item.NotifyPropertyChanged("GroupCount");
            }
        }

        private static readonly MultiFileInputGroup tempGroup = new MultiFileInputGroup(null);
        /// <summary>
        /// Passes through a shared placeholder group with no parent, so SelectedGroup changes twice
        /// and bindings refresh even when newGroup is the current selection.
        /// </summary>
        public void ResetSelectedGroup(MultiFileInputGroup newGroup)
        {
            SelectedGroup = tempGroup;
            SelectedGroup = newGroup;
        }

        /// <summary>
        /// Set only by RemoveGroup and cleared by Cancel or by a matching Done.
        /// </summary>
        private MultiFileInputGroup _grp;
        private MultiFileInputGroup _selectedGroup;
        public MultiFileInputGroup SelectedGroup
        {
            get
            {
                // When nothing is selected, the first group is chosen on read; with no groups the
                // result stays null.
                if (_selectedGroup == null && FileGroups != null && _fileGroups.Any())
                {
                    _selectedGroup = _fileGroups.FirstOrDefault();
                }
                return _selectedGroup;
            }
            set
            {
                _selectedGroup = value;
                NotifyPropertyChanged("SelectedGroup");
                NotifyPropertyChanged(() => HasGroup);
                NotifyPropertyChanged(() => _selectedGroup.GroupProperty);
            }
        }

        public IView MultiFileGriddingInputView { get; set; }

        /// <summary>
        /// True while at least one group exists, whatever the groups hold.
        /// </summary>
        public bool HasGroup
        {
            get
            {
                return _fileGroups != null && _fileGroups.Any();
            }
        }

        private ICommand _addNewGroupCommand;
        public ICommand AddNewGroupCommand
        {
            get
            {
                // Can run only while every group has at least one file, so no second empty group
                // can be added. With no groups it is enabled.
                return _addNewGroupCommand ?? (_addNewGroupCommand = new RelayCommand(param =>
                {
                    AddNewGroup(this);
                    NotifyPropertyChanged(() => Count);
                }, param => FileGroups.Any(x => x.FilesInGroup.Count() == 0) == false));
            }
        }

        /// <summary>
        /// Returns a new collection, so filtering never changes the mapper list itself.
        /// </summary>
        public ObservableCollection<string> GetFilteredVectorFiles()
        {
            ObservableCollection<string> currentMapperFiles;
            if (OpenedFilesInMapper != null)
            {
                currentMapperFiles = OpenedFilesInMapper;
            }
            else
            {
                currentMapperFiles = GetVectorFiles();
            }
            currentMapperFiles =
                new ObservableCollection<string>(currentMapperFiles.Where(
                    v => !FileGroups.Any(x => x.FilesInGroup.Any(y => y.FilePath == v))));


            return currentMapperFiles;
        }


       /// <summary>
       /// Lists file names of open tables that are both vector and mappable. The selection table is
       /// added only if it is non-empty and not already listed.
       /// </summary>
       public static ObservableCollection<string> GetVectorFiles()
        {
            var openedFilesInMapper = new ObservableCollection<string>(MiUtility.Instance.TableList.
                Where(v => v.IsVectorTable && v.IsMappable).Select((x => x.TableFileName)));
            var selectionTableInfo = GridCreationViewModel.GetSelectionInfo();
            if (!string.IsNullOrEmpty(selectionTableInfo) && !openedFilesInMapper.Contains(selectionTableInfo))
            {
                openedFilesInMapper.Add(selectionTableInfo);
            }
            return openedFilesInMapper;
        }
        /// <summary>
        /// The new group's selector starts with the files not yet held by any group. If _fileGroups
        /// is null the group is built but not added.
        /// </summary>
        private void AddNewGroup(MultiFileGriddingInputVm parent)
        {
            MultiFileInputGroup fileGroup = new MultiFileInputGroup(parent);
            fileGroup.OpenedVectorFiles = new SelectorVM<string>(GetFilteredVectorFiles())
            {
                Caption = Strings.Gridding_FilesForCreateRaster
            };
            parent._fileGroups?.Add(fileGroup);
        }

        /// <summary>
        /// Clearing raises a Reset change on the collection, which in turn raises HasGroup and
        /// SelectedGroup.
        /// </summary>
        public void ResetData()
        {
            FileGroups.Clear();
            NotifyPropertyChanged("Count");
        }

        /// <summary>
        /// Set true by Done and false by Cancel. Callers use it to tell whether the dialog's groups
        /// should be applied.
        /// </summary>
        public bool UpdateModel = false;
        private bool _includeAsciiFiles;
        public IGriddingViewModel _parentVm;
        public bool IncludeASCIIFiles
        {
            get { return _includeAsciiFiles; }
            set { _includeAsciiFiles = value; }
        }

        private bool _isColumnMandatory;
        public bool IsColumnMandatory
        {
            get { return _isColumnMandatory; }
            set { _isColumnMandatory = value; }
        }

        private ICommand _doneCommand;
        public ICommand DoneCommand
        {
            get
            {
                return _doneCommand ?? (_doneCommand = new RelayCommand(param => On_OK_Clicked(),
                  param => CanApply()));
            }
        }

        /// <summary>
        /// Blocks Done while any group's property view model reports errors. Groups with no
        /// GroupProperty never block it.
        /// </summary>
        protected override bool CanApply()
        {
            return !FileGroups.Any(x => x.GroupProperty != null && x.GroupProperty.Errors.Any());
        }

        private ICommand _cancelCommand;
        public ICommand CancelCommand
        {
            get
            {
                return _cancelCommand ?? (_cancelCommand = new RelayCommand(param => On_Cancel_Clicked()));
            }
        }

        /// <summary>
        /// Clears the remembered first group, so a cancelled removal never resets the parent
        /// projection.
        /// </summary>
        private void On_Cancel_Clicked()
        {
            _grp = null;
            UpdateModel = false;
            NotifyPropertyChanged("FileGroups");
            NotifyPropertyChanged(() => Count);
        }

        /// <summary>
        /// Runs when the user confirms the dialog.
        /// </summary>
        private void On_OK_Clicked()
        {
            if (_grp != null)
            {
                // Example: the first group, using projection P, was removed, and the parent's
                // vector projection string is also P. The parent setting is then reset and _grp
                // cleared. If the strings differ, _grp stays set.
                if (_parentVm.ProjectionSettings.VectorProjectionSetting.CoOrdinateSystemString.Equals(_grp.GroupProperty?.ProjectionSetting.CoOrdinateSystemString))
                {
                    _parentVm.ProjectionSettings.VectorProjectionSetting.Reset();
                    _grp = null;
                }
            }
            UpdateModel = true;
            NotifyPropertyChanged("FileGroups");
            NotifyPropertyChanged(() => Count);
        }


        /// ctor
        public MultiFileGriddingInputVm(List<FileTypeToExtensionEnum> supportedExtn = null, bool includeASCII = true, bool isColumnMandatory= true)
        {
            // Builds a view model with no parent, no starting group and no table event
            // subscription; CloneMultiFileGriddingInputVm relies on this.
            SupportedExtn = supportedExtn;
            IncludeASCIIFiles = includeASCII;
            // Always true here, because constructors start with null fields.
            if (_fileGroups == null)
            {
                FileGroups = new ObservableCollection<MultiFileInputGroup>();
            }
            IsColumnMandatory = isColumnMandatory;
        }

        /// <summary>
        /// Builds a view model tied to a gridding parent, starting with one group, and follows
        /// tables being opened or closed in the mapper.
        /// </summary>
        public MultiFileGriddingInputVm(IGriddingViewModel parent, List<FileTypeToExtensionEnum> supportedExtn = null, bool includeASCII = true, bool isColumnMandatory = false)
        {
            _parentVm = parent;
            SupportedExtn = supportedExtn;
            FileGroups = new ObservableCollection<MultiFileInputGroup>();
            IncludeASCIIFiles = includeASCII;
            AddNewGroup(this);
            IsColumnMandatory = isColumnMandatory;
            // The subscription is made only here, so clones built with the other constructor don't
            // follow table changes.
            MiUtility.Instance.TableAddRemoveEvent += Miutility_Instance_TableAddRemoveEvent;
        }

        /// <summary>
        /// Both cases edit OpenedFilesInMapper, whose change handler then refreshes the choices in
        /// empty groups.
        /// </summary>
        void Miutility_Instance_TableAddRemoveEvent(object sender, TableActionEventAgrs e)
        {
            switch (e.ActionType)
            {
                case TableActionType.Added:
                    // Only mappable vector tables are added, the same filter GetVectorFiles uses.
                    if (e.Table.IsVectorTable && e.Table.IsMappable)
                    {
                        OpenedFilesInMapper.Add(e.Table.TableFileName);
                    }
                    break;
                case TableActionType.Removed:
                    if (OpenedFilesInMapper.Contains(e.Table.TableFileName))
                    {
                        OpenedFilesInMapper.Remove(e.Table.TableFileName);
                    }
                    break;
            }
        }
        public List<FileTypeToExtensionEnum> SupportedExtn { get; set; }

        public bool AllowDataConditioning
        {
            get
            {
                // Without a parent, data conditioning is allowed.
                return _parentVm == null || _parentVm.AllowDataConditioning;
            }
        }

        /// <summary>
        /// Builds a new view model with copies of each group, for editing apart from this one; both
        /// share the same parent.
        /// </summary>
        public MultiFileGriddingInputVm CloneMultiFileGriddingInputVm()
        {
            // The column-mandatory flag comes from the parent, and is false when there is no
            // parent.
            var ret = new MultiFileGriddingInputVm(SupportedExtn, IncludeASCIIFiles, _parentVm?.IsColumnsMandatory ?? false);
            ret._parentVm = this._parentVm;
            ret.FileGroups?.Clear();

            foreach (var item in this.FileGroups)
            {
                // When a group has no SelectedRaster, m stays a default details object and only
                // seeds the property view model.
                TeltaTro.RasterEngine.Common.RasterInterpolationInputFileDetails m = new TeltaTro.RasterEngine.Common.RasterInterpolationInputFileDetails();

                if (item != null && item.SelectedRaster != null)
                {
                    m.FileType = item.SelectedRaster.FileType;
                    m.FilePath = item.SelectedRaster.FilePath;
                    m.HeaderRows = item.SelectedRaster.HeaderRows;
                    m.SubFileName = item.SelectedRaster.SubFileName;
                    m.XFieldIndex = item.SelectedRaster.XFieldIndex;
                    m.YFieldIndex = item.SelectedRaster.YFieldIndex;
                    m.CoordSysString = item.GroupProperty.ProjectionSetting.CoOrdinateSystemString;
                    m.DataFieldIndexes = item.SelectedRaster.DataFieldIndexes;
                }
                var clonedFileGroup = new MultiFileInputGroup(ret);
                // The selector object is assigned as is, not rebuilt.
                clonedFileGroup.OpenedVectorFiles = item.OpenedVectorFiles;
                clonedFileGroup.IsGroupCreatedFromFolder = item.IsGroupCreatedFromFolder;
                clonedFileGroup.FileType = item.FileType;
                clonedFileGroup.FilesInGroup = new ObservableCollection<TeltaTro.RasterEngine.Common.RasterInterpolationInputFileDetails>();
                // A fresh property view model is made from m. SetStateValue below then copies the
                // source group's state into it.
                clonedFileGroup.GroupProperty = item?.GroupProperty != null ? BaseGroupProperty.CreatePropertyViewModel(m, false, true) : null;

                var prop = clonedFileGroup.GroupProperty;
                if (clonedFileGroup.GroupProperty != null)
                {
                    prop.IsColumnMandatory = _parentVm?.IsColumnsMandatory ?? false;
                    prop.SetStateValue(item.GroupProperty);
                    // Each handler below works out HasProjectionError again whenever output
                    // fields, ASCII X/Y columns or projection modes change in the clone.
                    prop.GriddingOutputFieldsSelectorVm.PropertyChanged += (o, e) =>
                    {
                        clonedFileGroup.HasProjectionError = prop.GetValidationError();
                    };
                    if (prop is AsciiGroupProperties)
                    {
                        (prop as AsciiGroupProperties).XFieldIndex.PropertyChanged += (o, e) =>
                        {
                            clonedFileGroup.HasProjectionError = prop.GetValidationError();
                        };
                        (prop as AsciiGroupProperties).YFieldIndex.PropertyChanged += (o, e) =>
                        {
                            clonedFileGroup.HasProjectionError = prop.GetValidationError();
                        };
                    }

                    prop.ProjectionSetting.ProjectionModes.PropertyChanged += (o, e) =>
                    {
                        clonedFileGroup.HasProjectionError = prop.GetValidationError();
                    };
                    prop.ProjectionSetting.SubProjectionModes.PropertyChanged += (o, e) =>
                    {
                        clonedFileGroup.HasProjectionError = prop.GetValidationError();
                    };

                    // Done after setup, so building the clone does not count as a user edit.
                    clonedFileGroup.GroupProperty.ProjectionSetting.IsEdited = false;
                }

                // With no GroupProperty the null-conditional result is not true, so no error is
                // flagged.
                clonedFileGroup.HasProjectionError = clonedFileGroup?.GroupProperty?.GetValidationError() == true;
                foreach (var fil in item.FilesInGroup)
                {
                    // Files are deep-cloned, so edits to the clone's files do not touch the source
                    // groups.
                    clonedFileGroup.FilesInGroup.Add(fil.DeepClone());
                }
                ret.FileGroups.Add(clonedFileGroup);

            }
            return ret;
        }

        /// <summary>
        /// A group added, removed or cleared changes which group is the default selection, so both
        /// properties are raised again.
        /// </summary>
        private void _fileGroups_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            NotifyPropertyChanged(() => HasGroup);
            NotifyPropertyChanged(() => SelectedGroup);
        }

        /// <summary>
        /// Counts the files in all groups. For example, groups holding 2, 0 and 3 files give 5.
        /// Null file lists add nothing.
        /// </summary>
        public int Count
        {
            get
            {
                int cnt = 0;
                if (_fileGroups != null)
                {
                    foreach (var items in _fileGroups)
                    {
                        if (items.FilesInGroup != null)
                        {
                            cnt += items.FilesInGroup.Count;
                        }
                    }
                }
                return cnt;
            }
        }

        /// <summary>
        /// The handler is detached before it is attached, so setting the same collection twice does
        /// not subscribe it twice.
        /// </summary>
        public ObservableCollection<MultiFileInputGroup> FileGroups
        {
            get
            {
                return _fileGroups;
            }
            set
            {
                _fileGroups = value;
                _fileGroups.CollectionChanged -= _fileGroups_CollectionChanged;
                _fileGroups.CollectionChanged += _fileGroups_CollectionChanged;
                NotifyPropertyChanged("FileGroups");
            }
        }

        private ObservableCollection<MultiFileInputGroup> _fileGroups;

        /// <summary>
        /// Joins the files of all non-empty groups into one list. It is empty when there are no
        /// groups.
        /// </summary>
        public List<RasterInterpolationInputFileDetails> GetAllInputFiles()
        {
            List<RasterInterpolationInputFileDetails> retList = new List<RasterInterpolationInputFileDetails>();
            if (this.FileGroups != null && this.FileGroups.Any())
            {
                foreach (var item in this.FileGroups)
                {
                    if (item.FilesInGroup?.Count > 0)
                    {
                        // Each group's properties are written into its own file entries first, so
                        // the list holds those same objects after the update.
                        item.GroupProperty.FillFileProperties(item.FilesInGroup);
                        retList.AddRange(item.FilesInGroup);
                    }
                }
            }
            return retList;
        }
    }
}
