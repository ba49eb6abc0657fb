/*
 * Wraps a LocalOnlyInputSelector built from the given constraints and keeps BrowsedRaster in step
 * with the selector's SelectedRasters collection. The constructor hooks both the selector's
 * PropertyChanged and the collection's CollectionChanged. When the selector announces
 * SelectedRasters, the collection handler is hooked again so it follows the current collection.
 * Each collection change adds a valid raster to BrowsedRaster, removes one from it, or resets it,
 * then raises notifications. DeleteFileFromBatch removes a list of entries from the selector, and
 * Count reads the selector's count.
 */
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
using TeltaTro.RasterEngine.UI.Helpers;
using System;
using System.Collections.Generic;

using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using TeltaTro.RasterEngine.UI.Common.Commands;
using System.Collections;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.Preferences;
using System.Collections.Specialized;

namespace TeltaTro.RasterEngine.UI.ViewModels.Processing
{
    public class BatchInputSelectorVm : BaseVm
    {

        private CommonVM.LocalOnlyInputSelector _rasterInputSelector;
        private ICommand _DeleteFileFromBatch;
        private ObservableCollection<RasterViewModel> _browsedRaster;
        [Browsable(false)]
        public int Count
        {
            // Count has no backing field: it reads SelectedRasterCount, and the setter ignores its
            // value and only raises the notification so that bindings read the count again.
            get { return _rasterInputSelector.SelectedRasterCount; }
            set
            {

                NotifyPropertyChanged("Count");
               
            }
        }
        [LocalizedCategory("Category_Input")]
        [Browsable(true)]
        [LocalizedDescription("Common_InputFile_Description")]
        [LocalizedDisplayName("Common_InputFile")]
        public CommonVM.LocalOnlyInputSelector RasterInputSelector
        {
            get
            {
                return _rasterInputSelector;
            }
            set
            {
                _rasterInputSelector = value;
                NotifyPropertyChanged("RasterInputSelector");
            }
        }

        public BatchInputSelectorVm(InputSelectorConstraints inputConstraints)

        {
            _rasterInputSelector = new LocalOnlyInputSelector(inputConstraints);
            _rasterInputSelector.BrowseFileMessage = Strings.ErrorMessage_Browse_MultiInvalidOrUnsupportedFile;
            _rasterInputSelector.PropertyChanged += _rasterInputSelector_PropertyChanged;
            _rasterInputSelector.BrowseFileMessage = Strings.ErrorMessage_Browse_MultiInvalidOrUnsupportedFile;
            // Detaching before attaching leaves the handler attached to this collection once, even
            // when the same hook-up runs again from the PropertyChanged handler.
            _rasterInputSelector.SelectedRasters.CollectionChanged -= SelectedRasters_CollectionChanged;
            _rasterInputSelector.SelectedRasters.CollectionChanged += SelectedRasters_CollectionChanged;
        }

        private void _rasterInputSelector_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedRaster")
            {
                _rasterInputSelector.SelectedRasters.CollectionChanged -= SelectedRasters_CollectionChanged;
                _rasterInputSelector.SelectedRasters.CollectionChanged += SelectedRasters_CollectionChanged;
            }
            else if (e.PropertyName == "SelectedRasters")
            {
                // A newly assigned SelectedRasters collection starts with no subscription, so the
                // handler is attached to it here, and the preceding -= stops it being attached
                // twice.
                _rasterInputSelector.SelectedRasters.CollectionChanged -= SelectedRasters_CollectionChanged;
                _rasterInputSelector.SelectedRasters.CollectionChanged += SelectedRasters_CollectionChanged;
                NotifyPropertyChanged("LocalOnlyInputSelector.SelectedRasters");
            }

        }
        private void SelectedRasters_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Only the first entry of NewItems is mirrored. It is skipped unless the
                    // selector holds items and the entry is a RasterViewModel whose IsValid is
                    // true, because a null result never equals true.
                    RasterViewModel selectedBatchOutputToAdd = e.NewItems[0] as RasterViewModel;
                    if (_rasterInputSelector.SelectedRasters != null && _rasterInputSelector.SelectedRasters.Count > 0)
                    {
                        if (true == selectedBatchOutputToAdd?.IsValid)
                        {
                            BrowsedRaster.Add(selectedBatchOutputToAdd);
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    if (_browsedRaster != null && _browsedRaster.Count > 0)
                    {
                        if (true == (e.OldItems[0] as RasterViewModel)?.IsValid)
                        {
                            _browsedRaster.Remove(e.OldItems[0] as RasterViewModel);
                        }
                    }
                    break;
                // No items are copied here: with three rasters still selected, BrowsedRaster
                // becomes a new empty collection, and with none it becomes null. The field is set
                // directly, so only the notification below informs bindings.
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Reset:
                    {
                        if (_rasterInputSelector.SelectedRasters != null && _rasterInputSelector.SelectedRasters.Count > 0)
                        {
                            _browsedRaster = new ObservableCollection<RasterViewModel>();
                        }
                        else
                        {
                            _browsedRaster = null;
                        }
                        break;
                    }
            }
            // Raised after every action, including Move, which the switch leaves unhandled.
            NotifyPropertyChanged("BrowsedRaster");
            NotifyPropertyChanged("LocalOnlyInputSelector.SelectedRasters");
        }
        #region define commands
        [Browsable(false)]
        public ICommand DeleteFileFromBatch
        {
            get
            {
                // The command is created on first access and then reused for every later read.
                if (_DeleteFileFromBatch == null)
                {
                    _DeleteFileFromBatch = new RelayCommand(param =>
                    {
                        // Any parameter that is not an IList makes the command do nothing.
                        if (param is IList)
                        {

                            List<string> itemToBeDeleted = new List<string>();
                            // Each element is cast to string, and a non-string element throws
                            // InvalidCastException. Copying into a separate list first means no
                            // removal runs while param is still being enumerated.
                            foreach (string Item in param as IList)
                            {
                                itemToBeDeleted.Add(Item);
                            }   

                            itemToBeDeleted.ForEach(Item =>

                            {
                                this._rasterInputSelector.SelectedRasters.Remove(Item);
                            });
                           
                            // Removing entries changes SelectedRasterCount, so Count is announced
                            // again for bindings.
                            NotifyPropertyChanged(() => Count);
                        }

                    });
                }
                return _DeleteFileFromBatch;
            }
        }

        [Browsable(false)]
        public ObservableCollection<RasterViewModel> BrowsedRaster
        {
            get { return _browsedRaster; }
            set
            {
                _browsedRaster = value;
                NotifyPropertyChanged("BrowsedRaster");
            }
        }
        #endregion
    }
}
