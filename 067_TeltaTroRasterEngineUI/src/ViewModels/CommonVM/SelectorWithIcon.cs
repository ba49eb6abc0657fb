/*
 * Holds a list of settings of type T and the one currently chosen, raising a change notice only
 * when the choice changes; the list constructor preselects the first item when there is one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TeltaTro.RasterEngine.UI.ViewModels.CommonVM
{
    public class SelectorWithIcon<T> : BaseVm where T : ISetting
    {
        public SelectorWithIcon()
        {
            Settings = new List<T>();
        }

        public SelectorWithIcon(List<T> settingsCollection)
        {
            Settings = settingsCollection;
            // With an empty list SelectedSetting stays at default(T) until something assigns it.
            if (Settings.Count() > 0)
            {
                selectedSetting = Settings.First();
            }
        }
        private T selectedSetting;
        public T SelectedSetting
        {
            get
            {
                return selectedSetting;
            }
            set
            {
                selectedSetting = value;
                NotifyPropertyChanged("SelectedSetting");

            }
        }
        private List<T> _settings;


        /// <summary>
        /// The setter raises no change notice, so replacing the list after binding does not refresh
        /// bound views by itself.
        /// </summary>
        public List<T> Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }
        public int GridRowCount
        {
            get;set;
        }
        public string Caption
        {
            get;set;
        }
        public bool ShowDescriptionAsTooltip
        {
            get;set;
        }
    }
}
