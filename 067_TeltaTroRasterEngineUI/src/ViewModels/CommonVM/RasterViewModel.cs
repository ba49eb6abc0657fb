using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Models.Raster;

namespace TeltaTro.RasterEngine.UI.ViewModels.CommonVM
{
    /// <summary>
    /// A raster as the input selectors list it: the <see cref="Models.Raster.Raster"/> it shows, its
    /// fields as <see cref="RasterFieldViewModel"/>s with their bands, and its selection state.
    /// A raster made without a file (a "dummy") stands for "all rasters" in multi-select lists.
    /// </summary>
    public class RasterViewModel : NotifyPropertyBase
    {
        private readonly Raster _raster;
        private ObservableCollection<RasterFieldViewModel> _fieldList;
        private bool _isSelected;
        private string _displayName;
        private string _aliasName;
        private string _fileName;
        private string _rasterCoordinateString;

        public RasterViewModel(Raster raster = null)
        {
            _raster = raster ?? new Raster();
            _fileName = _raster.FileName;
            _displayName = _raster.DisplayName;
            _aliasName = _raster.AliasName;
            IsValid = !IsDummy && _raster.RasterItemSupported;
            FieldIndex = -1;
        }

        public Raster Raster
        {
            get { return _raster; }
        }

        /// <summary>True for the "all rasters" entry, which has no file.</summary>
        public bool IsDummy
        {
            get { return string.IsNullOrEmpty(_raster.FileName); }
        }

        public bool IsValid { get; set; }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                NotifyPropertyChanged("IsSelected");
            }
        }

        public string FileName
        {
            get { return _fileName; }
            set
            {
                _fileName = value;
                NotifyPropertyChanged("FileName");
            }
        }

        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                _displayName = value;
                NotifyPropertyChanged("DisplayName");
            }
        }

        public string AliasName
        {
            get { return _aliasName; }
            set
            {
                _aliasName = value;
                NotifyPropertyChanged("AliasName");
            }
        }

        public string Name => _raster.Name;

        public string Extension => _raster.Extension;

        public string DriverId => RasterInfo != null ? _raster.DriverId : null;

        public RasterItemType RasterImageType => _raster.RasterImageType;

        public RasterInfo RasterInfo => _raster.RasterDetail;

        /// <summary>The coordinate system of the raster; empty when it has none.</summary>
        public string RasterCoordinateString
        {
            get { return _rasterCoordinateString ?? RasterInfo?.CoordSysString; }
            set
            {
                _rasterCoordinateString = value;
                NotifyPropertyChanged("RasterCoordinateString");
            }
        }

        /// <summary>Index of the field shown for this raster, or -1 for none.</summary>
        public int FieldIndex { get; set; }

        /// <summary>The band types the lists of this raster keep; null keeps all.</summary>
        public List<RasterBandType> SupportedBandTypes { get; set; }

        public bool HasMultipleFields => FieldList.Count > 1;

        public RasterTypeByFieldBand RasterTypeByFieldBandCount
        {
            get
            {
                if (FieldList.Count == 1)
                {
                    return FieldList[0].BandList.Count > 1 ? RasterTypeByFieldBand.SingleFieldMultipleBand : RasterTypeByFieldBand.SingleFieldSingleBand;
                }

                return FieldList.Count > 1 ? RasterTypeByFieldBand.MultipleFieldMultipleBand : RasterTypeByFieldBand.Unknown;
            }
        }

        public ObservableCollection<RasterFieldViewModel> FieldList
        {
            get
            {
                if (_fieldList == null)
                {
                    _fieldList = new ObservableCollection<RasterFieldViewModel>(
                        _raster.FieldList.Select(rasterField => new RasterFieldViewModel(rasterField, this)));
                }

                return _fieldList;
            }
            set
            {
                _fieldList = value;
                NotifyPropertyChanged("FieldList");
            }
        }

        /// <summary>
        /// Every band of the field, whatever its type (the field list keeps only real bands).
        /// </summary>
        public IEnumerable<RasterBand> GetAllBands(int fieldIndex)
        {
            RasterInfo info = RasterInfo;
            if (info == null || fieldIndex < 0 || fieldIndex >= info.FieldInfo.Count)
            {
                return Enumerable.Empty<RasterBand>();
            }

            RasterField parent = _raster.FieldList.FirstOrDefault(f => f.FieldIndex == fieldIndex);
            return info.FieldInfo[fieldIndex].BandInfo.Select((band, index) => new RasterBand(band, parent)
            {
                BandIndex = index,
                BandName = string.IsNullOrEmpty(band.Name) ? "Band_" + index : band.Name
            }).ToList();
        }

        /// <summary>A copy over the same raster with its own field list, display names and selection.</summary>
        public RasterViewModel Copy()
        {
            var copy = new RasterViewModel(_raster)
            {
                FileName = FileName,
                DisplayName = DisplayName,
                AliasName = AliasName,
                IsValid = IsValid,
                IsSelected = IsSelected,
                FieldIndex = FieldIndex,
                SupportedBandTypes = SupportedBandTypes
            };
            copy._rasterCoordinateString = _rasterCoordinateString;
            return copy;
        }

        /// <summary>A copy holding clones of the selected fields with their selected bands.</summary>
        public object CloneWithSelectedFields()
        {
            RasterViewModel copy = Copy();
            copy.FieldList = new ObservableCollection<RasterFieldViewModel>(
                FieldList.Where(f => f.IsSelected || f.BandList.Any(b => b.IsSelected))
                    .Select(f => f.CloneFor(copy, true)));
            return copy;
        }

        /// <summary>A copy holding clones of all fields with all their bands.</summary>
        public object CloneWithAllFields()
        {
            RasterViewModel copy = Copy();
            copy.FieldList = new ObservableCollection<RasterFieldViewModel>(FieldList.Select(f => f.CloneFor(copy, false)));
            return copy;
        }
    }
}
