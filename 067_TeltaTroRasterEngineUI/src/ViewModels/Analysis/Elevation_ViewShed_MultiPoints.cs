/*
 * Holds view-model state for multi-point viewshed settings: a sweep angle, a drop-down whose first
 * entry is a constant option, and a filter width. When the drop-down raises PropertyChanged, the
 * handler checks its selected index and sets whether the sweep-angle input is visible. The
 * visibility flag and filter width raise PropertyChanged when set, so bound views refresh.
 */
using TeltaTro.RasterEngine.UI.Resources;
using System.Collections.Generic;

namespace TeltaTro.RasterEngine.UI.ViewModels.Analysis
{
    public class MultiPointsSweepAngle : NotifyPropertyBase
    {
        private double _sweepAngle;
        private DropDownViewModel _columnList;
        /// <summary>
        /// Starts false by default, so the input stays hidden until the drop-down first raises
        /// PropertyChanged.
        /// </summary>
        private bool _isSweepAngleVisible;

        public MultiPointsSweepAngle()
        {
            IList<DropDownItem> itemList = new List<DropDownItem>();
            // The only entry to start with, at index 0, with display text read from the resource
            // strings; any further entry would sit at index 1 or above.
            itemList.Add(new DropDownItem { DisplayName = Strings.ResourceManager.GetString("ViewShed_Constant"), Id = 0 });
            _columnList = new DropDownViewModel
            {
                ItemSource = itemList
            };

            ColumnsList.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(ColumnsList_PropertyChanged);
        }

        private void ColumnsList_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Runs on any property change of the list, not just on SelectedIndex. A value of 0
            // (the constant entry) or below shows the sweep-angle input; 1 or more hides it.
            if (ColumnsList.SelectedIndex > 0)
            {
                IsSweepAngleVisible = false;
                return;

            }
            IsSweepAngleVisible = true;

        }

        public DropDownViewModel ColumnsList
        {
            get
            {
                return _columnList;
            }
            set
            {
                _columnList = value;
            }
        }

        public double SweepAngle
        {
            get
            {
                return _sweepAngle;
            }
            set
            {
                _sweepAngle = value;
            }
        }
        public bool IsSweepAngleVisible
        {
            get
            {
                return _isSweepAngleVisible;
            }
            set
            {
                _isSweepAngleVisible = value;
                NotifyPropertyChanged("IsSweepAngleVisible");
            }
        }
    }
    public class ViewShedFilterWidth : NotifyPropertyBase
    {
        /// <summary>
        /// Defaults to 7 until something sets another value.
        /// </summary>
        private int _filterWidth = 7;
        public int FilterWidth
        {
            get
            {
                return _filterWidth;
            }
            set
            {
                _filterWidth = value;
                NotifyPropertyChanged("FilterWidth");
            }
        }

    }

}
