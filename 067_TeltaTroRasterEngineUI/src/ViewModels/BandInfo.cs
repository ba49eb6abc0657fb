/*
 * Holds one raster band's display data for a selectable list: its name, index, value and unit
 * text, plus checked and primary flags. Checking a band raises ItemSelected. Selecting it through
 * ISelectable goes through the same checked state, so both paths reach the same listeners. Setting
 * IsPrimary to true raises PrimaryIndexChanged, which lets a listener react to a new primary band;
 * clearing it raises no such event.
 */
using System;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class BandInfo : NotifyPropertyBase, ISelectable
    {
        public string BandName { get; set; }

        public int BandIndex { get; set; }

        private string _bandValue = null;
        public string BandValue
        {
            get
            {
                return _bandValue;
            }
            set
            {
                _bandValue = value;
                NotifyPropertyChanged("BandValue");
            }
        }

        private string _bandUnitType = null;
        public string BandUnitType
        {
            get
            {
                return _bandUnitType;
            }
            set
            {
                _bandUnitType = value;
                NotifyPropertyChanged("BandUnitType");
            }
        }

        public int ParentFieldIndex { get; set; }

        public bool IsPrimaryAllowed { get; set; } = true;

        public BandInfo(string bandName, string bandUnitType)
        {
            BandName = bandName;
            BandUnitType = bandUnitType;
        }

        /// <summary>
        /// BandValue and BandUnitType are assigned through their setters, so their change
        /// notifications fire while the object is being built.
        /// </summary>
        public BandInfo(string bandName, string bandValue, string bandUnitType)
        {
            BandName = bandName;
            BandValue = bandValue;
            BandUnitType = bandUnitType;
        }

        private bool _isChecked;
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                NotifyPropertyChanged("IsChecked");
                // ItemSelected fires on every assignment, even when the value is unchanged, and
                // only after the IsChecked notification.
                ItemSelected?.Invoke(this, new EventArgs<BandInfo>(this));
            }
        }

        private bool _isPrimary;
        // Actual implementation for the Isselected property.
        public bool IsSelected
        {
            // IsSelected has no storage of its own. Writing it sets IsChecked, which raises
            // IsChecked's notification and ItemSelected, and reading it returns IsChecked.
            set
            {
                IsChecked = value;
            }
            get
            {
                return IsChecked;
            }
        }

        public bool IsPrimary
        {
            get
            {
                return _isPrimary;
            }
            set
            {
                // The equality guard means writing the same value again raises neither the event
                // nor the notification. PrimaryIndexChanged fires before the IsPrimary
                // notification.
                if (_isPrimary != value)
                {
                    _isPrimary = value;
                    if (value)
                    {
                        PrimaryIndexChanged?.Invoke(this, new EventArgs<BandInfo>(this));
                    }

                    NotifyPropertyChanged("IsPrimary");
                }
            }
        }

        public event EventHandler<EventArgs> ItemSelected;

        public event EventHandler<EventArgs> PrimaryIndexChanged;
    }
}
