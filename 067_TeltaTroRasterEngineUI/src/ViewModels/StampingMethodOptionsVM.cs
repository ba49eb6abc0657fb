/*
 * Backs the stamping method option panel. It offers a smoothing type selector without the None
 * type, a smoothing level value, and a coincident-point method selector with its range. The
 * selectors are built on first read from enums with localized labels. The constructor creates the
 * range view model before anything can read HasError, then selects the first coincident-point
 * method. HasError combines a stored flag with the range's own error state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
using TeltaTro.RasterEngine.UI.ViewModels.Preferences;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class StampingMethodOptionsVM : NotifyPropertyBase
    {
        private KeyValueSelectorVm<string, byte> _coincidentPointMethods;
        private CoincidentPointsRangeVm _coincidentPointsRange;
        private ValueWithRangeVm _stampSmoothing;
        private bool _hasError = false;
        private KeyValueSelectorVm<string, byte> _smoothingMethods;

        public StampingMethodOptionsVM()
        {
            _coincidentPointsRange = new CoincidentPointsRangeVm();
            // The getter on the left runs first and creates _coincidentPointMethods, so the direct
            // field read on the right sees a built list. The first entry is selected, or -1 when
            // the list is empty.
            CoincidentPointMethods.SelectedIndex = CoincidentPointMethods.ItemSource.IndexOf(_coincidentPointMethods.ItemSource.FirstOrDefault());

            // No smoothing method is selected here, unlike the IDW options, which select the entry
            // with value 1.
            _stampSmoothing = new ValueWithRangeVm(0, 6);
        }
        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Category_Gridding_MethodOptions")]
        [LocalizedDescription("Gridding_SmoothingMethod_Description")]
        [LocalizedDisplayName("Gridding_SmoothingMethod")]
        public KeyValueSelectorVm<string, byte> SmoothingMethods
        {
            get
            {
                if (_smoothingMethods == null)
                {
                    _smoothingMethods = new KeyValueSelectorVm<string, byte>();
                    // Built once on first read, with the None smoothing type dropped by comparing
                    // byte values. Labels come from resource keys equal to the enum member names.
                    var items = from e in Enum.GetValues(typeof(RasterEngine.Common.RasterInterpolationSmoothingType)).Cast<Enum>()
                                where Convert.ToByte(e) != Convert.ToByte((int)TeltaTro.RasterEngine.Common.RasterInterpolationSmoothingType.None)
                                select new KeyValuePair<String, byte>(Resources.Strings.ResourceManager.GetString(e.ToString()), Convert.ToByte(e));
                    _smoothingMethods.SetValue(items);
                }
                return _smoothingMethods;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Category_Gridding_MethodOptions")]
        [LocalizedDescription("Gridding_SmoothingLevel_Description")]
        [LocalizedDisplayName("Gridding_SmoothingLevel")]
        [PropertyId("ID_GriddingStmp_StampSmoothingMethod")]
        public ValueWithRangeVm StampSmoothing
        {
            get { return _stampSmoothing; }
            // Replacing the smoothing level raises no change notification.
            set { _stampSmoothing = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription("CoincidentPoint_Methods_Description")]
        [LocalizedDisplayName("CoincidentPoint_Methods")]
        [PropertyId("ID_Gridding_CoincidentPointMethod")]
        public KeyValueSelectorVm<string, byte> CoincidentPointMethods
        {
            get
            {
                if (_coincidentPointMethods == null)
                {
                    _coincidentPointMethods = new KeyValueSelectorVm<string, byte>();
                    var items = from e in Enum.GetValues(typeof(RasterEngine.Common.RasterInterpolationCoincidentPointMethod)).Cast<Enum>()
                                select new KeyValuePair<String, byte>(Resources.Strings.ResourceManager.GetString("CoincidentPoint_" + e.ToString()), Convert.ToByte(e));
                    _coincidentPointMethods.SetValue(items);
                }
                return _coincidentPointMethods;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription("CoincidentPoint_Range_Description")]
        [LocalizedDisplayName("CoincidentPoint_Range")]
        [PropertyId("ID_Gridding_CoincidentPointRange")]
        public CoincidentPointsRangeVm CoincidentPointsRange
        {
            get { return _coincidentPointsRange; }
            set
            {
                // Replacing the range leaves the stored flag untouched. The getter still picks up
                // the new range's error because it reads through CoincidentPointsRange.
                _coincidentPointsRange = value;
                NotifyPropertyChanged("CoincidentPointsRange");
            }
        }
        [System.ComponentModel.Browsable(false)]
        public bool HasError
        {
            get
            {
                // Nothing in this class sets _hasError, so HasError follows the range error unless
                // an outside caller sets the flag.
                return _hasError || CoincidentPointsRange.Range.HasError;
            }
            set
            {
                _hasError = value;
            }
        }
    }
}
