using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.Models.Raster;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// A field of a <see cref="RasterViewModel"/> with its bands. Selecting or clearing the field
    /// selects or clears all its bands.
    /// </summary>
    public class RasterFieldViewModel : NotifyPropertyBase, ICloneable
    {
        private readonly RasterField _rasterField;
        private ObservableCollection<RasterBandViewModel> _bandList;
        private bool _isSelected;
        private RasterViewModel _parent;

        public RasterFieldViewModel(RasterField field = null, RasterViewModel parentVm = null)
        {
            _rasterField = field ?? new RasterField();
            _parent = parentVm;
        }

        public int FieldIndex
        {
            get { return _rasterField.FieldIndex; }
            set
            {
                _rasterField.FieldIndex = value;
                NotifyPropertyChanged("FieldIndex");
            }
        }

        public string FieldName
        {
            get { return _rasterField.FieldName; }
            set
            {
                _rasterField.FieldName = value;
                NotifyPropertyChanged("FieldName");
            }
        }

        public RasterFieldType FieldType
        {
            get { return _rasterField.FieldType; }
            set
            {
                _rasterField.FieldType = value;
                NotifyPropertyChanged("FieldType");
            }
        }

        /// <summary>The band types this field's list keeps; null keeps all.</summary>
        public List<RasterBandType> SupportedBandTypes { get; set; }

        public RasterViewModel Parent
        {
            get { return _parent; }
            set
            {
                _parent = value;
                NotifyPropertyChanged("Parent");
            }
        }

        public ObservableCollection<RasterBandViewModel> BandList
        {
            get
            {
                if (_bandList == null)
                {
                    _bandList = new ObservableCollection<RasterBandViewModel>(
                        _rasterField.Bandlist.Select(band => new RasterBandViewModel(band, this)));
                }

                return _bandList;
            }
            set
            {
                _bandList = value;
                NotifyPropertyChanged("BandList");
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected == value)
                {
                    return;
                }

                _isSelected = value;
                foreach (RasterBandViewModel band in BandList)
                {
                    band.IsSelected = value;
                }

                NotifyPropertyChanged("IsSelected");
            }
        }

        /// <summary>A copy of the field holding its selected bands.</summary>
        public object Clone()
        {
            return CloneFor(_parent, true);
        }

        internal RasterFieldViewModel CloneFor(RasterViewModel parent, bool selectedBandsOnly)
        {
            var copy = new RasterFieldViewModel(_rasterField, parent)
            {
                SupportedBandTypes = SupportedBandTypes
            };
            copy._isSelected = _isSelected;
            var selected = new HashSet<int>(BandList.Where(b => b.IsSelected).Select(b => b.BandIndex));
            copy._bandList = new ObservableCollection<RasterBandViewModel>(
                _rasterField.Bandlist.Where(b => !selectedBandsOnly || selected.Contains(b.BandIndex))
                    .Select(b => new RasterBandViewModel(b, copy)));
            foreach (RasterBandViewModel band in copy._bandList.Where(b => selected.Contains(b.BandIndex)))
            {
                band.IsSelected = true;
            }

            return copy;
        }
    }
}
