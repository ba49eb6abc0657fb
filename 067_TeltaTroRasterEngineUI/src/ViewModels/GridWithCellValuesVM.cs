/*
 * Backs a multi-grid picker in which each grid lists its fields and their checkable bands.
 * GetSelectedGridsWithFieldBand builds a new copy of that tree that holds only checked bands. It
 * drops fields with no checked band and grids with no remaining field. IsMultiSelect starts true.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class GridWithCellValuesVM : NotifyPropertyBase
    {
        private ObservableCollection<CellValues> _gridWithCellValueInfoList;
        public ObservableCollection<CellValues> GridWithCellValueInfoList
        {
            get
            {
                return _gridWithCellValueInfoList;
            }

            set
            {
                _gridWithCellValueInfoList = value;
                NotifyPropertyChanged("GridWithCellValueInfoList");
            }
        }
        private bool _selectionCompleted = false;
        public bool IsPopupOpen
        {
            get
            {
                return _selectionCompleted;
            }

            set
            {
                _selectionCompleted = value;
                NotifyPropertyChanged("IsPopupOpen");
            }
        }

        public List<CellValues> GetSelectedGridsWithFieldBand()
        {
            List<CellValues> cellValuesList = new List<CellValues>();
            // Throws if GridWithCellValueInfoList, or any grid's FieldBandInfoList or BandInfos,
            // is null.
            foreach (CellValues item in GridWithCellValueInfoList)
            {
                CellValues selectedItem = new CellValues();
                selectedItem.GridFilePath = item.GridFilePath;
                selectedItem.FieldBandInfoList = new List<FieldBandInfo>();
                foreach (FieldBandInfo fieldBandItem in item.FieldBandInfoList)
                {
                    FieldBandInfo selectedFieldBandItem = new FieldBandInfo();
                    selectedFieldBandItem.FieldName = fieldBandItem.FieldName;
                    selectedFieldBandItem.FieldIndex = fieldBandItem.FieldIndex;
                    selectedFieldBandItem.BandInfos = new List<BandInfo>();

                    foreach (BandInfo band in fieldBandItem.BandInfos)
                    {
                        if (band.IsChecked)
                        {
                            // Each result band is a new BandInfo, so later checking in the UI does
                            // not affect the result. BandUnitType is used as a resource key and
                            // replaced by its localized string, which is null when the key is
                            // missing. BandValue, IsPrimary and IsChecked are not carried over.
                            BandInfo bandInfo = new BandInfo(band.BandName, Resources.Strings.ResourceManager.GetString(band.BandUnitType));
                            bandInfo.BandIndex = band.BandIndex;
                            selectedFieldBandItem.BandInfos.Add(bandInfo);
                        }
                    }

                    // Example: a grid whose field A has band 1 checked and band 2 unchecked, and
                    // whose field B has no checked band, comes back as one grid holding field A
                    // with only band 1.
                    if (selectedFieldBandItem.BandInfos.Count > 0)
                    {
                        selectedItem.FieldBandInfoList.Add(selectedFieldBandItem);
                    }
                }

                // A grid is returned only if at least one of its fields kept a checked band.
                if (selectedItem.FieldBandInfoList.Count > 0)
                {
                    cellValuesList.Add(selectedItem);
                }
            }
            return cellValuesList;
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
        private bool _isMultiselect = true;
    }
}
