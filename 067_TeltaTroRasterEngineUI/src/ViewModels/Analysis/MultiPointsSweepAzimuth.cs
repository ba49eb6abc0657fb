/*
 * Holds view-model state for a multi-point sweep azimuth, with a drop-down that starts with one
 * constant entry. Each PropertyChanged raised by the drop-down makes the handler read the selected
 * index: 0 or below shows the azimuth input, and anything higher hides it. Only the visibility
 * flag raises PropertyChanged.
 */
using TeltaTro.RasterEngine.UI.Resources;
using System.Collections.Generic;

namespace TeltaTro.RasterEngine.UI.ViewModels.Analysis
{
    public class MultiPointsSweepAzimuth : NotifyPropertyBase
    {
        private double _sweepAzimuth;
        private DropDownViewModel _columnList;
        /// <summary>
        /// Left false by default, so the azimuth input is hidden until the drop-down first raises
        /// PropertyChanged.
        /// </summary>
        private bool _isSweepAzimuthVisible;

        public MultiPointsSweepAzimuth()
        {
            IList<DropDownItem> itemList = new List<DropDownItem>();
            // The constant option is placed at index 0, the index the handler below treats as
            // showing the input.
            itemList.Add(new DropDownItem { DisplayName = Strings.ResourceManager.GetString("ViewShed_Constant"), Id = 0 });
            _columnList = new DropDownViewModel
            {
                ItemSource = itemList
            };

            ColumnsList.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(ColumnsList_PropertyChanged);
        }

        private void ColumnsList_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any property change triggers this check; for example, SelectedIndex 2 hides the
            // input, while 0 shows it.
            if (ColumnsList.SelectedIndex > 0)
            {
                IsSweepAzimuthVisible = false;
                return;

            }
            IsSweepAzimuthVisible = true;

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

        public double SweepAzimuth
        {
            get
            {
                return _sweepAzimuth;
            }
            set
            {
                _sweepAzimuth = value;
            }
        }
        public bool IsSweepAzimuthVisible
        {
            get
            {
                return _isSweepAzimuthVisible;
            }
            set
            {
                _isSweepAzimuthVisible = value;
                NotifyPropertyChanged("IsSweepAzimuthVisible");
            }
        }
    }
}
