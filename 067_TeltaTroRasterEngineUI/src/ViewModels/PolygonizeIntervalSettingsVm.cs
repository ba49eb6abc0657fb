/*
 * Holds the interval settings for polygonizing a raster, shown in a property grid. They are a data
 * range minimum and maximum, an interval method chosen from the ContourLevelType values, an
 * interval count and a spacing. PopulateSettings copies values from CurrentPolygonizeModel into
 * these properties. When the model has statistics, it also adds tooltips, default values and
 * cross-checks so that the minimum cannot exceed the maximum. The two range objects are created
 * once in the constructor and kept for the view model's lifetime.
 */
namespace TeltaTro.RasterEngine.UI.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows.Controls;

    using TeltaTro.RasterEngine.IO;
    using TeltaTro.RasterEngine.UI.Models;
    using TeltaTro.RasterEngine.UI.Resources;
    using TeltaTro.RasterEngine.UI.ViewModels.Analysis;
    using SpacingType = TeltaTro.RasterEngine.Common.ContourLevelType;

    public class PolygonizeIntervalSettingsVm : BaseVm
    {
        #region Data

        private ToolTipTextVM _inputDataRangeMinimum;
        private ToolTipTextVM _inputDataRangeMaximum;

        /// <summary>
        /// Defaults used until PopulateSettings runs: an interval of 10 and a spacing of 100.
        /// </summary>
        private uint _interval = 10;
        private double _spacing = 100;
        private KeyValueSelectorVm<string, byte> _intervalMethod;

        private PolygonizeModel _model;
        #endregion

        #region Constructor

        public PolygonizeIntervalSettingsVm()
        {
            this._inputDataRangeMinimum = new ToolTipTextVM();
            this._inputDataRangeMaximum = new ToolTipTextVM();
        }

        #endregion

        #region Properties

        [LocalizedCategory("Category_ContourInputDataRange")]
        [Browsable(true)]
        [LocalizedDescription("Contour_InputDataRange_Minimum_Description")]
        [LocalizedDisplayName("Contour_InputDataRange_Minimum")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public ToolTipTextVM InputDataRangeMinimum
        {
            get
            {
                return this._inputDataRangeMinimum;
            }

            // Copies only FieldValue into the existing object instead of replacing it, so
            // bindings, the tooltip, the default and the validation rules registered on it stay
            // attached. A null value throws NullReferenceException.
            set
            {
                _inputDataRangeMinimum.FieldValue = value.FieldValue;
                validationHelper.Validate("InputDataRangeMinimum");
                NotifyPropertyChanged("InputDataRangeMinimum");
            }
        }

        [LocalizedCategory("Category_ContourInputDataRange")]
        [Browsable(true)]
        [LocalizedDescription("Contour_InputDataRange_Maximum_Description")]
        [LocalizedDisplayName("Contour_InputDataRange_Maximum")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public ToolTipTextVM InputDataRangeMaximum
        {
            get
            {
                return this._inputDataRangeMaximum;
            }

            set
            {
                _inputDataRangeMaximum.FieldValue = value.FieldValue;
                validationHelper.Validate("InputDataRangeMinimum");

                NotifyPropertyChanged("InputDataRangeMaximum");
            }
        }

        [LocalizedCategory("Category_ContourInputDataRange")]
        [Browsable(true)]
        [LocalizedDescription("Contour_IntervalMethod_Description")]
        [LocalizedDisplayName("Contour_IntervalMethod")]
        public KeyValueSelectorVm<string, byte> IntervalMethod
        {
            get
            {
                // Built lazily on the first read. There is no setter, so the list of choices is
                // fixed once built.
                if (_intervalMethod == null)
                {
                    _intervalMethod = new KeyValueSelectorVm<string, byte>();
                    // Each ContourLevelType member becomes a pair. The key is localized text
                    // looked up in Strings by the member name, and the value is the member's
                    // number as a byte. Convert.ToByte throws OverflowException for values above
                    // 255, and a missing resource gives a null key.
                    var methods = Enum.GetValues(typeof(SpacingType)).Cast<Enum>().Select(e => new System.Collections.Generic.KeyValuePair<string, byte>(Strings.ResourceManager.GetString(e.ToString()), Convert.ToByte(e)));
                    _intervalMethod.SetValue(methods);
                }

                return _intervalMethod;
            }
        }

        [LocalizedCategory("Category_ContourInputDataRange")]
        [Browsable(true)]
        [LocalizedDescription("Contour_Interval_Description")]
        [LocalizedDisplayName("Contour_Interval")]
        [PropertyId("ID_PolygonizeInterval")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public uint Interval
        {
            get
            {
                return this._interval;
            }

            // No range check is needed here, since uint already rules out negative counts.
            set
            {
                this._interval = value;
                this.NotifyPropertyChanged("Interval");
            }
        }

        [LocalizedCategory("Category_ContourInputDataRange")]
        [Browsable(true)]
        [LocalizedDescription("Contour_Spacing_Description")]
        [LocalizedDisplayName("Contour_Spacing")]
        [PropertyId("ID_PolygonizeSpacing")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public double Spacing
        {
            get
            {
                return this._spacing;
            }

            set
            {
                // Negative spacing is rejected with ArgumentException. Zero is accepted.
                if (value < 0)
                {
                    throw new ArgumentException();
                }

                this._spacing = value;
                this.NotifyPropertyChanged("Spacing");
            }
        }

        /// <summary>
        /// Raises no change notification. It must be set before PopulateSettings is called, or that
        /// method does nothing.
        /// </summary>
        [Browsable(false)]
        public PolygonizeModel CurrentPolygonizeModel { get { return _model; } set { _model = value; } }

        #endregion

        #region  Public Methods
        public void PopulateSettings()
        {
            if (CurrentPolygonizeModel != null)
            {
                InputDataRangeMinimum.FieldValue = CurrentPolygonizeModel.IntervalMinValue;
                InputDataRangeMaximum.FieldValue = CurrentPolygonizeModel.IntervalMaxValue;
                // Goes through the Spacing setter, so a negative spacing in the model throws here
                // and the statistics block below never runs.
                Spacing = CurrentPolygonizeModel.Spacing;
                // Without statistics, no tooltips, defaults or range cross-checks are set.
                if (CurrentPolygonizeModel.StatisticsInfo != null)
                {
                    Statistics statistics = CurrentPolygonizeModel.StatisticsInfo;
                    // The tooltip is the resource text followed directly by the statistics
                    // minimum, for example the text with 12.5 appended.
                    InputDataRangeMinimum.TooltipText = Strings.ResourceManager.GetString("ContourInterval_DataMin") + statistics.Min;
                    InputDataRangeMinimum.DefaultValue = statistics.Min;
                    // The rules are lambdas, so each check reads the current values of both fields
                    // every time it runs.
                    InputDataRangeMinimum.RegisterFieldValueValidationRule(() => CheckMin());

                    InputDataRangeMaximum.TooltipText = Strings.ResourceManager.GetString("ContourInterval_DataMax") + statistics.Max;
                    InputDataRangeMaximum.DefaultValue = statistics.Max;
                    InputDataRangeMaximum.RegisterFieldValueValidationRule(() => CheckMax());
                }
            }
        }

        private ValidationResult CheckMax()
        {
            // Fails only when the maximum is strictly below the minimum. Equal values such as 5
            // and 5 pass, while a minimum of 8 with a maximum of 3 fails both this check and
            // CheckMin.
            if (InputDataRangeMaximum.FieldValue < InputDataRangeMinimum.FieldValue)
                return new ValidationResult(false, Strings.ResourceManager.GetString("ClassifyInterval_MinErrorMessage"));

            return new ValidationResult(true, string.Empty);
        }

        private ValidationResult CheckMin()
        {
            // Mirrors CheckMax from the minimum's side, with the same strict comparison, so equal
            // bounds are valid.
            if (InputDataRangeMinimum.FieldValue > InputDataRangeMaximum.FieldValue)
                return new ValidationResult(false, Strings.ResourceManager.GetString("ClassifyInterval_MaxErrorMessage"));

            return new ValidationResult(true, string.Empty);
        }

        #endregion
    }
}
