/*
 * Represents one raster field and its bands for selection lists. Selecting the field raises
 * ItemSelected, and LastCheckedBandInfo reports the single checked band, if there is one. Clone
 * copies the field's identity together with a new list that holds the same band objects.
 */
using TeltaTro.RasterEngine.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class FieldBandInfo : NotifyPropertyBase, ICloneable, ISelectable
    {
        private bool _isSelected;
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }

            set
            {
                _isSelected = value;
                NotifyPropertyChanged("IsSelected");
                // ItemSelected fires on every set, even when the value is unchanged.
                ItemSelected?.Invoke(this, new EventArgs<FieldBandInfo>(this));
            }
        }

        public BandInfo LastCheckedBandInfo
        {
            get
            {
                if (BandInfos != null && BandInfos.Any())
                {
                    // Returns a band only when exactly one is checked. With none or several
                    // checked, or with no bands, it returns null. The setter ignores assignments.
                    if (BandInfos.Count(x => x.IsChecked) == 1)
                    {
                        return BandInfos.First(x => x.IsChecked);
                    }
                }

                return null;
            }
            set
            {
            }
        }

        public string FieldName { get; set; }

        public bool IsUnderlyingSourceField { get; set; }

        public int FieldIndex { get; set; }

        public RasterFieldType FieldType { get; set; }

        public List<BandInfo> BandInfos { get; set; }

        public int SelectedItemIndex
        {
            get { return _selectedIndex; }
            set
            {
                _selectedIndex = value;
                NotifyPropertyChanged("SelectedItemIndex");
            }
        }
        /// <summary>
        /// Starts at -1, below any valid list index.
        /// </summary>
        private int _selectedIndex = -1;

        public event EventHandler<EventArgs> ItemSelected;

        public FieldBandInfo(string fieldName,
                             List<BandInfo> bandNames)
        {
            FieldName = fieldName;
            BandInfos = bandNames;
        }

        public FieldBandInfo()
        {
        }
        
        public object Clone()
        {
            // The list is new but the BandInfo objects are shared, so checking a band in the clone
            // also checks it in the original. IsSelected, IsUnderlyingSourceField and
            // SelectedItemIndex are not copied. A null BandInfos makes the List constructor throw.
            return new FieldBandInfo
            {
                FieldName = FieldName,
                FieldIndex = FieldIndex,
                FieldType = FieldType,
                BandInfos = new List<BandInfo>(BandInfos)
            };
        }
    }
}
