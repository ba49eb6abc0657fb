/*
 * Holds the LAS point-filter settings that a property grid edits for gridding, and turns them into
 * an engine filter object. Three rule selectors are built lazily from enums. Each pairs a
 * localized label with the enum's byte value and re-raises its own change events as changes of
 * this view model. The constructor creates the three band-pass editors and the return-number list,
 * so they exist before GetLasFilterProperties or Clone reads them. GetLasFilterProperties reads
 * the selections, lists, band-pass editors and flags to fill a RasterInterpolationLASFilter, and
 * Clone builds a fresh instance and copies the same state into new child objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Converters;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.Controls;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.UIValidator;
using Microsoft.VisualBasic.Devices;

namespace TeltaTro.RasterEngine.UI.ViewModels.Gridding
{
    /// <summary>
    /// Editable set of LAS filter options; the child editors that Clone copies are new objects, so
    /// editing a copy leaves this instance unchanged.
    /// </summary>
    public class LasFilterRuleVM : BaseVm, ICloneable
    {

        #region variables

        /// <summary>
        /// Created on the first read of LasFilterRule and null until then, so code in this class
        /// goes through the property, as Clone does, rather than this field.
        /// </summary>
        private KeyValueSelectorVm<string, byte> _lasFilterRules;
        private KeyValueSelectorVm<string, byte> _lasIntensityFilterRules;
        /// <summary>
        /// Band-pass editors created in the constructor; GetLasFilterProperties and Clone
        /// dereference them, so a null assigned through the setters would make
        /// GetLasFilterProperties throw and cut Clone short.
        /// </summary>
        private BandPassFilter zBandPass;
        private BandPassFilter intensityBandPass;
        private BandPassFilter scanAngleBandPass;
        /// <summary>
        /// Point-flag switches copied straight into the engine filter's withheld, synthetic,
        /// keyPoint and overlap fields.
        /// </summary>
        private bool synthetic;
        private bool withheld;
        private bool keyPoint;
        private bool overlap;
        /// <summary>
        /// Not assigned in the constructor, so it stays null until a caller sets
        /// ClassfilterDetails.
        /// </summary>
        private DiscreteValueControlVM _classfilterDetails;
        private LidarClassSelectorVM _classificationCodes;
        private KeyValueSelectorVm<string, byte> _lasReturnFilterRules;
        /// <summary>
        /// Each line's InvalidValue is one return number; an empty list reaches the engine as a
        /// null array.
        /// </summary>
        private DiscreteValueControlVM _returnNumbersList;
        private int _returnCount;
        private int _returnSetCount;
        #endregion variables

        #region Public Methods

        /// <summary>
        /// Lists the classification enum members whose numeric value is below
        /// Reserved_ASPRS_Definition_19, sorted by value as Enum.GetValues returns them; that
        /// member and every larger one are dropped.
        /// </summary>
        private List<LidarClassificationCode> GetClassificationCodes()
        {
            return Enum.GetValues(typeof(LidarClassificationCode)).Cast<Enum>().Where(e => (int)(LidarClassificationCode)e < (int)LidarClassificationCode.Reserved_ASPRS_Definition_19).Select(e => (LidarClassificationCode)e).ToList();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public LasFilterRuleVM()
        {
            // The constructor builds this selector empty of any copied state; Clone replaces it
            // with a new selector that it fills from the source's selection.
            _classificationCodes = new LidarClassSelectorVM();
            // Going through the setters raises a change notification for each band-pass property
            // during construction; each header text is looked up in the string resources.
            IntensityBandPass = new BandPassFilter(Strings.ResourceManager.GetString("GriddingOptions_IntensityBandPass"));
            ZBandPass = new BandPassFilter(Strings.ResourceManager.GetString("GriddingOptions_ZBandPass"));
            ScanAngleBandPass = new BandPassFilter(Strings.ResourceManager.GetString("GriddingOptions_ScanAngleBandPass"));
            // The null second argument starts the return-number list with no values; Clone passes
            // the source's lines here instead.
            _returnNumbersList = new DiscreteValueControlVM(Strings.ResourceManager.GetString("GriddingOptions_ReturnNumbersList"), null);
        }
        #endregion

        #region Bindable Class Properties

        /// <summary>
        /// Gets and sets the rule to use when filtering the cells in a DTM grid.
        /// </summary>
        [LocalizedCategory("GriddingOptions_LasFiltering")]
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription("GriddingOptions_LasFilterRule_Description")]
        [LocalizedDisplayName("GriddingOptions_LasFilterRule")]
        [PropertyId("GriddingOptions_LasFilterRule_Id")]
        public KeyValueSelectorVm<string, byte> LasFilterRule
        {
            get
            {
                // Built on first access: every LASFilterRule member becomes a pair of its
                // localized name and its byte value, so GetLasFilterProperties can cast
                // SelectedValue.Value straight back to the enum.
                if (_lasFilterRules == null)
                {
                    _lasFilterRules = new KeyValueSelectorVm<string, byte>();
                    // Convert.ToByte throws OverflowException if a member's underlying value is
                    // outside 0..255.
                    IEnumerable<KeyValuePair<string, byte>> values = Enum.GetValues(typeof(LASFilterRule)).Cast<Enum>().Select(e => new KeyValuePair<string, byte>(EnumHelper.LocalizedEnumValue((LASFilterRule)e), Convert.ToByte(e)));
                    _lasFilterRules.SetValue(values);

                    // Any property change on the inner selector, such as a new selection, is
                    // raised again as a change of LasFilterRule, so bindings on this view model
                    // refresh.
                    _lasFilterRules.PropertyChanged += (o, e) => { NotifyPropertyChanged("LasFilterRule"); };
                }

                return _lasFilterRules;
            }
        }

        /// <summary>
        /// Gets and sets the classification codes used to filter the points.
        /// </summary>
        [LocalizedCategory("GriddingOptions_LasFiltering")]
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription("GriddingOptions_ClassNumbersList_Description")]
        [LocalizedDisplayName("GriddingOptions_ClassNumbersList")]
        [PropertyId("GriddingOptions_ClassNumbersList_Id")]
        public LidarClassSelectorVM ClassificationCodes
        {
            // Replacing the selector swaps the whole object; GetLasFilterProperties reads
            // SelectedItems from whichever instance is current.
            get { return _classificationCodes; }
            set { _classificationCodes = value; }
        }

        /// <summary>
        /// Browsable(false) hides it from the property grid, though it shares the class-number
        /// resource keys used by ClassificationCodes.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [CustomTypeEditor(null, ItemDisplayPanelType.InvalidValues)]
        [LocalizedCategory("GriddingOptions_LasFiltering")]
        [LocalizedDescription("GriddingOptions_ClassNumbersList_Description")]
        [LocalizedDisplayName("GriddingOptions_ClassNumbersList")]
        [PropertyId("GriddingOptions_ClassNumbersList_Id")]
        public DiscreteValueControlVM ClassfilterDetails
        {
            get { return _classfilterDetails; }
            set { _classfilterDetails = value; }
        }

        /// <summary>
        /// Gets and sets the rule to use when filtering cells using LAS file returns, the specific returns for each cell are defined in the ReturnList.
        /// </summary>
        [LocalizedCategory("GriddingOptions_LasFiltering")]
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription("GriddingOptions_LasReturnFilterRule_Description")]
        [LocalizedDisplayName("GriddingOptions_LasReturnFilterRule")]
        [PropertyId("GriddingOptions_LasReturnFilterRule_Id")]
        public KeyValueSelectorVm<string, byte> LasReturnFilterRule
        {
            get
            {
                if (_lasReturnFilterRules == null)
                {
                    _lasReturnFilterRules = new KeyValueSelectorVm<string, byte>();
                    // Same construction as LasFilterRule, over LASFilterReturnRule members.
                    _lasReturnFilterRules.SetValue(Enum.GetValues(typeof(LASFilterReturnRule)).Cast<Enum>().Select(e => new KeyValuePair<string, byte>(EnumHelper.LocalizedEnumValue((LASFilterReturnRule)e), Convert.ToByte(e))));

                    // Raises a selection change on the inner selector again as a change of
                    // LasReturnFilterRule.
                    _lasReturnFilterRules.PropertyChanged += (o, e) => { NotifyPropertyChanged("LasReturnFilterRule"); };
                }
                return _lasReturnFilterRules;
            }
        }

        /// <summary>
        /// Gets and set the rule to apply when using the filter on the list of Return Numbers. Panel displays number of return to filter by e.g. first return, second return etc.
        /// </summary>
        [LocalizedCategory("GriddingOptions_LasFiltering")]
        [System.ComponentModel.Browsable(true)]
        [CustomTypeEditor(null, ItemDisplayPanelType.InvalidValues)]
        [LocalizedDescription("GriddingOptions_ReturnNumbersList_Description")]
        [LocalizedDisplayName("GriddingOptions_ReturnNumbersList")]
        [PropertyId("GriddingOptions_ReturnNumbersList_Id")]
        public DiscreteValueControlVM ReturnNumbersList
        {
            // Replacing this list changes what GetLasFilterProperties sends as return numbers.
            get { return _returnNumbersList; }
            set { _returnNumbersList = value; }
        }

        /// <summary>
        /// Gets and sets the number of returns.
        /// </summary>
        [LocalizedCategory("GriddingOptions_LasFiltering")]
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription("GriddingOptions_ReturnCount_Description")]
        [LocalizedDisplayName("GriddingOptions_ReturnCount")]
        [PropertyId("GriddingOptions_ReturnCount_Id")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public int ReturnCount
        {
            // Unlike the band-pass properties, this setter and the ReturnSetCount and flag setters
            // raise no change notification, so bound views are not told when code changes them.
            get { return _returnCount; }
            set { _returnCount = value; }
        }

    

        /// <summary>
        /// Gets and sets the number of returns using in the ReturnSetCount filter rule. 
        /// </summary>
        [LocalizedCategory("GriddingOptions_LasFiltering")]
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription("GriddingOptions_ReturnSetCount_Description")]
        [LocalizedDisplayName("GriddingOptions_ReturnSetCount")]
        [PropertyId("GriddingOptions_ReturnSetCount_Id")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public int ReturnSetCount
        {
            get { return _returnSetCount; }
            set { _returnSetCount = value; }
        }

        /// <summary>
        /// Gets and sets the rule to use when filtering cells using intensity values measured from LAS reflectance.
        /// </summary>
        [LocalizedCategory("GriddingOptions_LasFiltering")]
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription("GriddingOptions_LasIntensityFilterRule_Description")]
        [LocalizedDisplayName("GriddingOptions_LasIntensityFilterRule")]
        [PropertyId("GriddingOptions_LasIntensityFilterRule_Id")]
        public KeyValueSelectorVm<string, byte> LasIntensityFilterRule
        {
            get
            {
                if (_lasIntensityFilterRules == null)
                {
                    _lasIntensityFilterRules = new KeyValueSelectorVm<string, byte>();
                    
                    // Labels here come from the resource whose key equals the enum member's name,
                    // not from EnumHelper as in the other two selectors; ResourceManager.GetString
                    // returns null for a missing key, leaving that entry without a label.
                    _lasIntensityFilterRules.SetValue(Enum.GetValues(typeof(LASFilterIntensityRule)).Cast<Enum>().
                        Select(e => new KeyValuePair<string, byte>(Strings.ResourceManager.GetString(e.ToString()), Convert.ToByte(e))));

                    // Raises a selection change on the inner selector again as a change of
                    // LasIntensityFilterRule.
                    _lasIntensityFilterRules.PropertyChanged += (o, e) => { NotifyPropertyChanged("LasIntensityFilterRule"); };
                }

                return _lasIntensityFilterRules;
            }
        }

        /// <summary>
        /// Gets and sets the min and max z values for the z band-pass filter,  z values that lie outside the selected band will not be included in the results 
        /// </summary>
        [LocalizedCategory("GriddingOptions_LasFiltering")]
        [System.ComponentModel.Browsable(true)]
        [CustomTypeEditor(null, ItemDisplayPanelType.InvalidValues)]
        [LocalizedDescription("GriddingOptions_ZBandPass_Description")]
        [LocalizedDisplayName("GriddingOptions_ZBandPass")]
        [PropertyId("GriddingOptions_ZBandPass_Id")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public BandPassFilter ZBandPass
        {
            get { return zBandPass; }
            set
            {
                zBandPass = value;
                // Raised after storing the value, so listeners read the new filter.
                NotifyPropertyChanged("ZBandPass");
            }
        }

        /// <summary>
        /// Gets and sets the min and max values for the intensity band-pass filter, intensity values that lie outside the selected band will not be included in the results.  
        /// </summary>
        [LocalizedCategory("GriddingOptions_LasFiltering")]
        [System.ComponentModel.Browsable(true)]
        [CustomTypeEditor(null, ItemDisplayPanelType.InvalidValues)]
        [LocalizedDescription("GriddingOptions_IntensityBandPass_Description")]
        [LocalizedDisplayName("GriddingOptions_IntensityBandPass")]
        [PropertyId("GriddingOptions_IntensityBandPass_Id")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public BandPassFilter IntensityBandPass
        {
            get { return intensityBandPass; }
            set
            {
                intensityBandPass = value;
                NotifyPropertyChanged("IntensityBandPass");
            }
        }


        /// <summary>
        /// Gets and sets the min and max values for the scan angle band-pass filter, angle values that lie outside the selected band will not be included in the results. 
        /// </summary>
        [LocalizedCategory("GriddingOptions_LasFiltering")]
        [System.ComponentModel.Browsable(true)]
        [CustomTypeEditor(null, ItemDisplayPanelType.InvalidValues)]
        [LocalizedDescription("GriddingOptions_ScanAngleBandPass_Description")]
        [LocalizedDisplayName("GriddingOptions_ScanAngleBandPass")]
        [PropertyId("GriddingOptions_ScanAngleBandPass_Id")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public BandPassFilter ScanAngleBandPass
        {
            get { return scanAngleBandPass; }
            set
            {
                scanAngleBandPass = value;
                NotifyPropertyChanged("ScanAngleBandPass");
            }
        }

        /// <summary>
        /// Gets and sets whether to include synthetic points in computations.
        /// </summary>
        [LocalizedCategory("GriddingOptions_LasFiltering")]
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription("GriddingOptions_Synthetic")]
        [LocalizedDisplayName("GriddingOptions_Synthetic")]
        [PropertyId("GriddingOptions_Synthetic_Id")]
        public bool Synthetic
        {
            get { return synthetic; }
            set { synthetic = value; }
        }

        /// <summary>
        /// Gets and sets whether to include withheld points in computations
        /// </summary>
        [LocalizedCategory("GriddingOptions_LasFiltering")]
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription("GriddingOptions_Withheld")]
        [LocalizedDisplayName("GriddingOptions_Withheld")]
        [PropertyId("GriddingOptions_Withheld_Id")]
        public bool Withheld
        {
            get { return withheld; }
            set { withheld = value; }
        }

        /// <summary>
        /// Gets and sets whether to include Key points in computations 
        /// </summary>
        [LocalizedCategory("GriddingOptions_LasFiltering")]
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription("GriddingOptions_KeyPoint")]
        [LocalizedDisplayName("GriddingOptions_KeyPoint")]
        [PropertyId("GriddingOptions_KeyPoint_Id")]
        public bool KeyPoint
        {
            get { return keyPoint; }
            set { keyPoint = value; }
        }

        /// <summary>
        /// Gets and sets whether to include Overlap points in computations 
        /// </summary>
        [LocalizedCategory("GriddingOptions_LasFiltering")]
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription("GriddingOptions_Overlap")]
        [LocalizedDisplayName("GriddingOptions_Overlap")]
        [PropertyId("GriddingOptions_Overlap_Id")]
        public bool Overlap
        {
            get { return overlap; }
            set { overlap = value; }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Create a LAS filter rule based on current settings.
        /// </summary>
        /// <returns>A LAS filter rule that can be used to filter the data being gridded.</returns>
        public RasterInterpolationLASFilter GetLasFilterProperties()
        {
            // SelectedValue.Value is the byte stored in the selected pair, cast back to its enum;
            // the same holds for the return rule and the intensity rule below.
            var ilfr = new RasterInterpolationLASFilter
            {
                rule = (LASFilterRule) LasFilterRule.SelectedValue.Value,
                returnFilter =  new RasterInterpolationLASReturnFilter((LASFilterReturnRule) LasReturnFilterRule.SelectedValue.Value)
            };
            // An empty return-number list yields null; otherwise each line's InvalidValue is cast
            // to byte in list order, so lines holding 1 and 3 give {1, 3}.
            ilfr.returnFilter.vnReturnNumbers = !_returnNumbersList.InValidValueLines.Any() ? null : _returnNumbersList.InValidValueLines.Select(x => (byte)x.InvalidValue).ToArray();

            ilfr.intensityRule = (LASFilterIntensityRule)LasIntensityFilterRule.SelectedValue.Value;
            // Only the selected classes are sent, as bytes; Convert.ToByte throws rather than
            // wrapping if a ClassCode lies outside 0..255.
            ilfr.classNumbers = _classificationCodes.SelectedItems.Select(x => Convert.ToByte(x.ClassCode)).ToArray();
            
            // When Apply is off, the engine gets a filter from its parameterless constructor
            // instead of the edited bounds, so the Min and Max stay in the editor but are not
            // sent; the intensity and scan-angle filters below follow the same rule.
            ilfr.elevationBandpass = !ZBandPass.Apply 
                ? new TeltaTro.RasterEngine.Common.BandPassFilter() 
                : new TeltaTro.RasterEngine.Common.BandPassFilter(ZBandPass.MinValue, ZBandPass.MaxValue);
         
            ilfr.intensityBandpass = !IntensityBandPass.Apply
               ? new TeltaTro.RasterEngine.Common.BandPassFilter() 
               : new TeltaTro.RasterEngine.Common.BandPassFilter(IntensityBandPass.MinValue, IntensityBandPass.MaxValue);

            ilfr.scanAngleBandpass = !ScanAngleBandPass.Apply 
                ? new TeltaTro.RasterEngine.Common.BandPassFilter() 
                : new TeltaTro.RasterEngine.Common.BandPassFilter(ScanAngleBandPass.MinValue, ScanAngleBandPass.MaxValue);

            // Reading the fields gives the same values as the properties, since those setters only
            // store the value.
            ilfr.withheld = withheld;
            ilfr.synthetic = synthetic;
            ilfr.keyPoint = keyPoint;
            ilfr.overlap = overlap;

            return ilfr;
        }

        #endregion

        #region Interface Implementation

        /// <summary>
        /// Clones the current LAS Filter Rule model
        /// </summary>
        public object Clone()
        {
            // The new instance's constructor already creates band-pass editors, a class selector
            // and a return list; the steps below replace each of them with copies of this
            // instance's state.
            var lasFilterRule = new LasFilterRuleVM();
            // Any exception raised while copying is caught, and the clone is returned with
            // whatever had been copied up to that point; the rest keeps the values the constructor
            // set.
            try
            {

                lasFilterRule._classificationCodes = new LidarClassSelectorVM();
                // Each selected class is added to the new selector's ClassRuleSelector as a
                // selected LidarClass, or, if an entry with that ClassCode is already present,
                // that entry is marked selected, so duplicate codes in the source selection give
                // one entry.
                if (_classificationCodes.SelectedItems.Any())
                {
                    foreach (var item in _classificationCodes.SelectedItems)
                    {
                        var alreadyAdded = lasFilterRule._classificationCodes.ClassRuleSelector.FirstOrDefault(x => x.ClassCode == item.ClassCode);
                        if (alreadyAdded == null)
                            lasFilterRule._classificationCodes.ClassRuleSelector.Add(new LidarClass(item.ClassCode, item.ClassName, true,true));
                        else
                            alreadyAdded.IsSelected = true;
                    }
                }

                // Each band-pass editor is rebuilt through an object initializer, so the clone
                // shares no filter object with the source; writing the fields directly bypasses
                // the setters, so no change notification is raised.
                lasFilterRule.intensityBandPass = new BandPassFilter
                {
                    BandPassHeader = intensityBandPass.BandPassHeader,
                    Apply = intensityBandPass.Apply,
                    MinValue = intensityBandPass.MinValue,
                    MaxValue = intensityBandPass.MaxValue
                };
                lasFilterRule.zBandPass = new BandPassFilter
                {
                    BandPassHeader = zBandPass.BandPassHeader,
                    Apply = zBandPass.Apply,
                    MinValue = zBandPass.MinValue,
                    MaxValue = zBandPass.MaxValue
                };
                lasFilterRule.scanAngleBandPass = new BandPassFilter
                {
                    BandPassHeader = scanAngleBandPass.BandPassHeader,
                    Apply = scanAngleBandPass.Apply,
                    MinValue = scanAngleBandPass.MinValue,
                    MaxValue = scanAngleBandPass.MaxValue
                };

                // Reading the clone's property builds its selector from the same enum in the same
                // order, so copying SelectedIndex selects the matching entry; -1 is the fallback
                // if the source selector is null.
                lasFilterRule.LasFilterRule.SelectedIndex = LasFilterRule?.SelectedIndex ?? -1;
                lasFilterRule.LasIntensityFilterRule.SelectedIndex = LasIntensityFilterRule?.SelectedIndex ?? -1;
                lasFilterRule.LasReturnFilterRule.SelectedIndex = LasReturnFilterRule?.SelectedIndex ?? -1;
                lasFilterRule._returnCount = _returnCount;

                // The return list is rebuilt from new InValidValueLine objects that carry only
                // each source line's InvalidValue; an empty source list is passed as null,
                // matching the constructor.
                lasFilterRule._returnNumbersList = new DiscreteValueControlVM(Strings.ResourceManager.GetString("GriddingOptions_ReturnNumbersList"),!_returnNumbersList.InValidValueLines.Any() ? null: 
                    _returnNumbersList.InValidValueLines.Select(x => new InValidValueLine
                    {
                        InvalidValue = x.InvalidValue
                    }));
                // Counts and flags are value types, so assigning the fields copies them outright.
                lasFilterRule._returnSetCount = _returnSetCount; 
                lasFilterRule.keyPoint = keyPoint;
                lasFilterRule.withheld = withheld;
                lasFilterRule.overlap = overlap;
                lasFilterRule.synthetic = synthetic;
            }
            catch (Exception)
            {
                
            }

            return lasFilterRule;

        }
        #endregion
    }

}
