/*
 * Holds the sample frequency and batch parallelism settings for a preferences page. The
 * constructor copies both from the stored preferences, the setters validate, and Save writes both
 * fields back through the preference manager.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using TeltaTro.RasterEngine.UI.Preferences;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
using PreferencesStrings = TeltaTro.RasterEngine.UI.Resources.Strings;
using System.ComponentModel;

namespace TeltaTro.RasterEngine.UI.ViewModels.Preferences
{
    public class ProcessingAndAnalysisPreferencesViewModel : BaseVm
    {
        private uint _sampleFrequency;
        private bool _batchModeEnabled;

        public ProcessingAndAnalysisPreferencesViewModel()
        {
            Init();
            Populate();
        }

        /// <summary>
        /// Reloads the preferences object so only these two fields change before it is stored.
        /// </summary>
        public void Save()
        {
            UI.Preferences.Preferences preferences = PreferenceManager.GetPreferences();

            preferences.ProcessingAndAnalysis.SampleFrequency = _sampleFrequency;
            preferences.ProcessingAndAnalysis.UseParallelismInBatchMode = _batchModeEnabled;
            PreferenceManager.SetPreferences(preferences);
        }

        private void Init()
        { }

        /// <summary>
        /// Copies the stored values without running Validate, so a stored frequency under 2 loads
        /// without error.
        /// </summary>
        private void Populate()
        {
            UI.Preferences.Preferences preferences = PreferenceManager.GetPreferences();
            _sampleFrequency = preferences.ProcessingAndAnalysis.SampleFrequency;
            _batchModeEnabled = preferences.ProcessingAndAnalysis.UseParallelismInBatchMode;
        }

        [LocalizedDisplayName("ProcessingAndAnalysisPreferences_SampleFrequency")]
        [LocalizedDescription("ProcessingAndAnalysisPreferences_SampleFrequency_Description")]
        [ErrorMessage("ProcessingAndAnalysisPreferences_SampleFrequency_Error")]
        public uint SampleFrequency
        {
            get { return _sampleFrequency; }
            // The new value is stored before validation, so a rejected value stays in the field
            // after the exception.
            set
            {
                _sampleFrequency = value;
                Validate("SampleFrequency");
            }
        }

        [LocalizedDisplayName("ProcessingAndAnalysisPreferences_UseParallelism")]
        [LocalizedDescription("ProcessingAndAnalysisPreferences_UseParallelism_Description")]
        [Browsable(false)]
        public bool UseParallelismInBatchMode
        {
            get { return _batchModeEnabled; }
            set
            {
                _batchModeEnabled = value;
                Validate("UseParallelismInBatchMode");
            }
        }

        /// <summary>
        /// Always checks SampleFrequency, whatever property is named. Example: setting 1 stores it,
        /// sets HasError and throws ArgumentException with the resource message. Setting 5 clears
        /// HasError and removes the validation error recorded under the given name, so changing
        /// UseParallelismInBatchMode also re-checks the frequency.
        /// </summary>
        private void Validate([CallerMemberName] string propertyName = "")
        {
            if (SampleFrequency < 2)
            {
                HasError = true;
                throw new ArgumentException(PreferencesStrings.ResourceManager.GetString("CrossSection_Invalid_Sample_Count"));
            }
            else
            {
                HasError = false;
                RemoveValidationError(propertyName);
            }
        }
    }
}
