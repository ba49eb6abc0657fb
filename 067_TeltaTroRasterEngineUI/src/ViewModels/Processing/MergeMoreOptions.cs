/*
 * Holds the extra merge options that a property grid shows under the merge category, with
 * localized names and descriptions taken from the attributes. The boolean options raise a change
 * notification on each set, so bound views refresh. The two selector options build their lists
 * lazily on first read, pairing localized enum names with their values. The two hidden flags are
 * plain auto-properties that raise no notification.
 */
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TeltaTro.RasterEngine.UI.ViewModels.Processing
{
    /// <summary>
    /// data structure to hold more output advanced options
    /// </summary>
    public class MergeMoreOptions : NotifyPropertyBase
    {
        #region Fields

        private bool _addOffset;
        private KeyValueSelectorVm<string, byte> _interpolationMethods;
        private bool _isMRTOutput;
        private KeyValueSelectorVm<string, MergeMultiResolutionMode> _multiResolutionMode;
        #endregion

        public MergeMoreOptions()
        {
        }

        #region Properties

        /// <summary>
        /// Browsable(false) keeps this flag out of the property grid; setting it raises no change
        /// notification.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsMVROutput { get; set; }

        [System.ComponentModel.Browsable(false)]
        public bool IsEditPrimaryRaster { get; set; }

        [LocalizedCategory("Category_MergeOptions")]
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription("AddOffset_Method_Description")]
        [LocalizedDisplayName("AddOffset_Method")]
        [PropertyId("ID_Merge_AddOffset")]
        public bool AddOffset
        {
            get { return _addOffset; }
            set
            {
                _addOffset = value;
                // The string must match the property name exactly, or bound views will not see the
                // change.
                NotifyPropertyChanged("AddOffset");
            }
        }


        [LocalizedCategory("Category_MergeOptions")]
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription("Resample_Method_Description")]
        [LocalizedDisplayName("Resample_Method")]
        [PropertyId("ID_Merge_EditInterpolationMethods")]
        public KeyValueSelectorVm<string, byte> InterpolationMethods
        {
            get
            {
                // The list is built only on the first read; later reads return the same instance,
                // so a selection made in it is kept.
                if (_interpolationMethods == null)
                {
                    _interpolationMethods = new KeyValueSelectorVm<string, byte>();
                    // Each RasterResampleMethod member becomes a pair of resource text looked up
                    // by the member's name (null when no entry exists) and its numeric value as a
                    // byte; Convert.ToByte throws OverflowException for a value outside 0 to 255.
                    var items = Enum.GetValues(typeof(RasterResampleMethod)).Cast<Enum>().Select(e => new KeyValuePair<string, byte>(Strings.ResourceManager.GetString(e.ToString()), Convert.ToByte(e)));
                    _interpolationMethods.SetValue(items);
                }
                return _interpolationMethods;
            }
        }

        [LocalizedCategory("Category_MergeOptions")]
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription("IsMRTOutPut_Method_Description")]
        [LocalizedDisplayName("IsMRTOutPut_Method")]
        [PropertyId("ID_IsMRTOutPut_Method")]
        public bool IsMRTOutput
        {
            get { return _isMRTOutput; }
            set
            {
                _isMRTOutput = value;
                NotifyPropertyChanged("IsMRTOutput");
            }
        }

        [LocalizedCategory("Category_MergeOptions")]
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription("MultiResolutionMode_Method_Description")]
        [LocalizedDisplayName("MultiResolutionMode_Method")]
        [PropertyId("ID_MultiResolutionMode_Method")]
        public KeyValueSelectorVm<string, MergeMultiResolutionMode> MultiResolutionMode
        {
            // There is no setter, so callers can change the selector's contents but never replace
            // the instance.
            get
            {
                if (_multiResolutionMode == null)
                {
                    _multiResolutionMode = new KeyValueSelectorVm<string, MergeMultiResolutionMode>();
                    // Unlike the resample list, the enum members are kept as typed values rather
                    // than converted to bytes.
                    var items = Enum.GetValues(typeof(MergeMultiResolutionMode)).Cast<MergeMultiResolutionMode>().Select(e => new KeyValuePair<string, MergeMultiResolutionMode>(Strings.ResourceManager.GetString(e.ToString()), e));
                    _multiResolutionMode.SetValue(items);
                }
                return _multiResolutionMode;
            }
        }
        #endregion
	}
}
