/*
 * Extends InputSelector with a multi-selection of raster view models in SelectedRasters, kept in
 * step with the inherited combined list and with changes to the local and global raster lists.
 * When validation is required, each local addition that passes IsValid is marked selected and
 * passed through ValidFieldRaster. It is then added to CombinedRasterList if no entry has the same
 * file name, and added to the selection. Global removals take the raster out of the selection and
 * recompute the dummy entry's IsSelected from the other entries. Each selection change updates
 * SelectedRaster and the count shown in Caption.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using TeltaTro.RasterEngine.UI.Models.Extensions;

namespace TeltaTro.RasterEngine.UI.ViewModels.CommonVM
{
    public class MultiInputSelector : InputSelector
    {
        private string _labelselected = string.Empty;
        private string _defaultText = string.Empty;
        /// <summary>
        /// Init hooks this initial collection; the setter moves the hook to any collection assigned
        /// later.
        /// </summary>
        ObservableCollection<RasterViewModel> _selectedRasters = new ObservableCollection<RasterViewModel>();
        public MultiInputSelector()
        {
            Init();
            AllowMultiFileSelect = true;
        }

        /// <summary>
        /// Passes the constraints to the base class; Init runs after the base constructor.
        /// </summary>
        public MultiInputSelector(InputSelectorConstraints inputcontraint = null) : base(inputcontraint)
        {
            Init();
            AllowMultiFileSelect = true;
        }

        private void Init()
        {
            SelectedRasters.CollectionChanged += SelectedRasters_CollectionChanged;
            _defaultText = TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("MultiSelectCombo_SelectGrid");//"Select Grid";
            _labelselected = TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("Combine_SelectedLabel");//"Selected";
        }

        /// <summary>
        /// On Add, SelectedRaster becomes the first entry that is both valid and selected, or stays
        /// as it is when there is none. On Remove, the first remaining entry is taken if it is
        /// valid, and an empty collection clears SelectedRaster and sets SelectedIndex to -1. Other
        /// actions, Reset included, change nothing here.
        /// </summary>
        private void SelectedRasters_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    SelectedRaster =  SelectedRasters.Any(x=> x.IsValid && x.IsSelected)? SelectedRasters.First(x => x.IsValid && x.IsSelected): SelectedRaster;
                    UpdateCaption();
                    break;
                case NotifyCollectionChangedAction.Remove:
                    if (SelectedRasters.Count > 0)
                    {
                        SelectedRaster = SelectedRasters[0].IsValid ? SelectedRasters[0] : SelectedRaster;
                    }
                    if (SelectedRasters.Count == 0)
                    {
                        SelectedRaster = null;
                        SelectedIndex = -1;
                    }
                    UpdateCaption();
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
        /// Counts the selected entries that are not dummies, but only when at least one selected
        /// entry is also valid; otherwise the default prompt returns. For example, a selected dummy
        /// plus two selected, valid rasters give "2".
        /// </summary>
        private void UpdateCaption()
        {
            if (SelectedRasters != null)
            {
                if (SelectedRasters.Any(x => x.IsSelected && x.IsValid))
                {
                    Caption = SelectedRasters.Count(x => !x.IsDummy&& x.IsSelected).ToString();
                }
                else
                {
                    Caption = string.Empty;
                }

            }
        }

        public ObservableCollection<RasterViewModel> SelectedRasters
        {
            get
            {
                return _selectedRasters;
            }
            set
            {
                // Removing the handler before adding it keeps exactly one subscription on the new
                // collection; a null value throws. Assigning raises no CollectionChanged, so the
                // handler does not recompute SelectedRaster.
                if (_selectedRasters != value)
                {
                    _selectedRasters.CollectionChanged -= SelectedRasters_CollectionChanged;
                    value.CollectionChanged -= SelectedRasters_CollectionChanged;
                    value.CollectionChanged += SelectedRasters_CollectionChanged;
                }
                _selectedRasters = value;
                NotifyPropertyChanged("SelectedRasters");
                NotifyPropertyChanged("Caption");
            }
        }

        /// <summary>
        /// Takes a snapshot of the selection before the combined list is rebuilt, then keeps only
        /// entries that CombinedRasterList still contains, so rasters that dropped out are
        /// deselected.
        /// </summary>
        public void RefreshSelectedRasterList()
        {
            var rasters = SelectedRasters.ToList();
            RefreshCombinedList();
            SelectedRasters = new ObservableCollection<RasterViewModel>(rasters.Where(x => CombinedRasterList.Contains(x)));

        }

        protected override void LocalRasterList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (var item in e.NewItems.Cast<object>().Where(item => IsValid((RasterViewModel)item)))
                    {
                        if (IsValidationRequired)
                        {
                            ((RasterViewModel)item).IsSelected = true;
                            var localRaster = ValidFieldRaster(item as RasterViewModel, InputConstraints);
                            // Duplicates are found by file name, ignoring case and skipping
                            // entries without a file name; a raster already listed is neither
                            // added again nor put into the selection.
                            if (localRaster != null && !CombinedRasterList.Any(v => !string.IsNullOrEmpty(v.FileName) && v.FileName.Equals(localRaster.FileName, StringComparison.InvariantCultureIgnoreCase)))
                            {
                                CombinedRasterList.Add(localRaster);
                                if (!SelectedRasters.Contains(item))
                                {
                                    SelectedRasters.Add((RasterViewModel)item);
                                }
                            }
                        }
                        else
                        {
                            // Without validation, the raster goes only into the selection, not
                            // into CombinedRasterList.
                            SelectedRasters.Add((RasterViewModel)item);
                        }
                    }

                    break;
                case NotifyCollectionChangedAction.Remove:
                    break;
                case NotifyCollectionChangedAction.Replace:
                    break;
                case NotifyCollectionChangedAction.Move:
                    break;
                default:
                    break;
            }

        }




        //Overridden methods
        protected override void GlobalRasterList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The base handler runs first, so the steps below follow whatever it does with the
            // same event.
            base.GlobalRasterList_CollectionChanged(sender, e);
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Only the first new item is examined, even when several arrive at once. If
                    // the combined list already holds its file name, the dummy entry stays
                    // selected only when both it and the new item are selected.
                    var item = e.NewItems[0] as RasterViewModel;
                    if (item != null && CombinedRasterList.Any(x => item.FileName.Equals(x.FileName, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        var dummyItem = CombinedRasterList.FirstOrDefault(y => y.IsDummy);
                        if (dummyItem != null)
                        {
                            dummyItem.IsSelected =  dummyItem.IsSelected && item.IsSelected;
                        }
                    }
                    UpdateCaption();
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // As with Add, only the first removed item is handled.
                    var removeItem = e.OldItems[0] as RasterViewModel;
                    if (removeItem != null)
                    {
                        if (SelectedRasters.Any(x => removeItem.FileName.Equals(x.FileName, StringComparison.InvariantCultureIgnoreCase)))
                        {
                            SelectedRasters.Remove(removeItem);
                        }

                        if (CombinedRasterList.Any(x => !x.IsDummy))
                        {
                            // The dummy entry ends up selected exactly when every non-dummy entry
                            // is selected; First throws if no dummy entry exists at this point.
                            // When no non-dummy entries are left, the combined list is emptied.
                            CombinedRasterList.First(x => x.IsDummy).IsSelected = !CombinedRasterList.Any(x => !x.IsDummy && !x.IsSelected); ;
                        }
                        else
                        {
                            CombinedRasterList.Clear();
                        }
                    }
                    UpdateCaption();
                    break;
                case NotifyCollectionChangedAction.Reset:
                    // Clear raises Reset on the selection, which the selection handler does not
                    // act on.
                    if (SelectedRasters != null && SelectedRasters.Count > 0)
                    {
                        SelectedRasters.Clear();
                    }
                    UpdateCaption();
                    break;
                case NotifyCollectionChangedAction.Replace:
                    break;
                case NotifyCollectionChangedAction.Move:
                    break;
                default:
                    break;
            }
        }

        public int SelectedRasterCount
        {
            get
            {
                return SelectedRasters.Count;
            }
        }

        /// <summary>
        /// A non-blank value becomes the selected label, a space and the value; a blank value
        /// restores the default resource text.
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
