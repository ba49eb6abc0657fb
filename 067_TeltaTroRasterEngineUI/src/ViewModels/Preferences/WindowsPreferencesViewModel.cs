/*
 * Holds editable copies of the window preferences: window mode, map scale preservation, decimal
 * restriction and decimal precision. The constructor loads them from PreferenceManager, and the
 * public properties let a UI change them. Nothing is stored until Save writes every value back
 * into the preferences object and hands it to PreferenceManager. The class-level attribute sends
 * TypeDescriptor queries through the custom provider, so DecimalPrecision is listed only while
 * RestrictDecimals is true.
 */
using System;
using System.ComponentModel;
using TeltaTro.RasterEngine.UI.Common;
using TeltaTro.RasterEngine.UI.Preferences;
using TeltaTro.RasterEngine.UI.Resources;

namespace TeltaTro.RasterEngine.UI.ViewModels.Preferences
{
    [TypeDescriptionProvider(typeof(WindowsPreferencesTypeDescriptorProvider))]
    public class WindowsPreferencesViewModel : BaseVm
    {
        private SelectorVM<string> _windowMode;
        private bool _preserveMapScale;
        private bool _restrictDecimals;
        private RangeVm _decimalPrecision;

        #region Constructor

        public WindowsPreferencesViewModel()
        {
            // Init must come first, because Populate writes into the selector and range objects
            // that Init creates.
            Init();
            Populate();
        }

        #endregion

        #region Public

        public void Save()
        {
            var preferences = PreferenceManager.GetPreferences();
            // The selected index is cast straight to WindowMode, so the option order set in
            // Populate has to match the enum's integer values.
            preferences.Windows.WindowMode = (WindowMode) _windowMode.SelectedIndex;
            preferences.Windows.PreserveScale = _preserveMapScale;
            preferences.Windows.RestrictDecimals = _restrictDecimals;
            preferences.Windows.DecimalPrecision = Convert.ToInt32(_decimalPrecision.CurrentValue);
            PreferenceManager.SetPreferences(preferences);
        }

        #endregion

        #region Initialisation

        private void Init()
        {
            _windowMode = new SelectorVM<string>();
            // Precision is created with bounds 0 and 15.
            _decimalPrecision = new RangeVm(0, 15);
        }

        private void Populate()
        {
            var preferences = PreferenceManager.GetPreferences();
            // Docked sits at index 0 and Floating at index 1; the stored enum is cast to int to
            // pick the entry.
            _windowMode.SetValue(new[] { Strings.WindowsPreference_WindowMode_Docked, Strings.WindowsPreference_WindowMode_Floating });
            _windowMode.SelectedIndex = (int) preferences.Windows.WindowMode;

            _preserveMapScale = preferences.Windows.PreserveScale;
            _restrictDecimals = preferences.Windows.RestrictDecimals;

            _decimalPrecision.CurrentValue = preferences.Windows.DecimalPrecision;
        }

        #endregion

        #region Public Properties

        [LocalizedDisplayName("WindowsPreference_WindowMode")]
        [LocalizedDescription("WindowsPreference_WindowMode_Description")]
        public SelectorVM<string> WindowMode
        {
            get { return _windowMode; }
        }
               
        [LocalizedDisplayName("WindowsPreference_PreserveMapScale")]
        [LocalizedDescription("WindowsPreference_PreserveMapScale_Description")]
        public bool PreserveMapScale
        {
            get { return _preserveMapScale; }
            set { _preserveMapScale = value; }
        }

        [LocalizedDisplayName("WindowsPreference_RestrictDecimals")]
        [LocalizedDescription("WindowsPreference_RestrictDecimals_Description")]
        public bool RestrictDecimals
        {
            get { return _restrictDecimals; }
            set
            {
                _restrictDecimals = value;
                // Raising the change lets listeners re-read the property list, since the
                // descriptor shows or hides DecimalPrecision from this value; PreserveMapScale
                // raises no notification.
                NotifyPropertyChanged("RestrictDecimals");
            }
        }

        [LocalizedDisplayName("WindowsPreference_DecimalPrecision")]
        [LocalizedDescription("WindowsPreference_DecimalPrecision_Description")]
        public RangeVm DecimalPrecision
        {
            get { return _decimalPrecision; }
        }
      
        #endregion
    }
}
