/*
 * Drives a field-and-band picker for a raster, where either all fields and bands are taken or
 * individual ones are ticked through each field's and band's IsSelected flag. Assigning
 * SelectedRasterVm pushes the supported band types onto the new raster's fields, recomputes
 * visibility and selection type, and resets to all fields and all bands, which marks every band
 * selected. Closing the popup re-derives SelectionType, ExtFieldType and the single-or-multiple
 * summary from the ticked flags, and SelectedFieldBand turns that state into display text.
 * GetFieldBandFilter converts the same state into a FieldBandFilter of field index, band indices
 * and mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Models.Raster;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
using TeltaTro.RasterEngine.UI.Common.Helpers;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Single FieldBand Selector ViewModel
    /// </summary>
    public class SingleFieldBandSelectorVm : NotifyPropertyBase
    {
        /// <summary>
        /// Subclasses read this field directly. It is set only through SelectedRasterVm, which
        /// pushes supported band types onto its fields first.
        /// </summary>
        protected RasterViewModel RasterVm;
        private RasterFieldViewModel _selectedField;
        private RasterBandViewModel _selectedBand;
        private ChangeListener _childChangeListener;
        private List<RasterBandType> _supportedBandTypes;
        private bool _isMultiselect;
        private bool _isBatchMode;
        /// <summary>
        /// Starts true in the constructor, so a new selector begins with all fields and all bands.
        /// </summary>
        private bool _isAllFieldBandSelected;
        private bool _isPopupOpen;
        /// <summary>
        /// Written by the SelectedFieldBand setter; the getter builds its text from current state
        /// instead of reading this.
        /// </summary>
        private string _selectedFieldBand;
        private ExtendedFieldType _extFieldTyope;
        /// <summary>
        /// Returned by AllSingleEnabled only when neither the all flag nor a count of exactly one
        /// selected band decides the result.
        /// </summary>
        private string _allSingleEnabled = string.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="raster"></param>
        /// <param name="supportedBandTypes"></param>
        public SingleFieldBandSelectorVm(RasterViewModel raster = null, List<RasterBandType> supportedBandTypes = null)
        {
            _isMultiselect = false;
            _isAllFieldBandSelected = true;
            _supportedBandTypes = supportedBandTypes;
            if (_supportedBandTypes == null)
                _supportedBandTypes = new List<RasterBandType> { RasterBandType.ImageBand };
            // Takes the setter's path for a previously null raster, so a non-null raster here is
            // configured and has all its bands selected.
            this.SelectedRasterVm = raster;
        }

        private void AttachChildListener()
        {
            // start listening to changes on all properties in the tree
            _childChangeListener = ChangeListener.Create(this);
            _childChangeListener.PropertyChanged += ChildChangeListener_PropertyChanged;
        }

        /// <summary>
        /// Empty body: events from the listener arrive here and cause no action.
        /// </summary>
        private void ChildChangeListener_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Property to decide weather selection is probibited
        /// </summary>
        public bool IsMultiSelect
        {
            get { return this._isMultiselect; }
            set
            {
                this._isMultiselect = value;
                this.NotifyPropertyChanged("IsMultiSelect");
            }
        }

        /// <summary>
        /// Property to decide weather the selector runs in batch mode
        /// </summary>
        public bool IsBatchMode
        {
            get { return this._isBatchMode; }
            set
            {
                this._isBatchMode = value;
                // Batch mode hides the selector regardless of the raster; no notification is
                // raised for IsBatchMode itself.
                SetVisibility();
            }
        }

        /// <summary>
        /// Property to decide weather band selection is always disabled
        /// </summary>
        public bool IsBandAlwaysDisabled { get; set; }

        /// <summary>
        /// Property to check all fieldBandSelection
        /// </summary>
        public bool IsAllFieldBandSelected
        {
            get { return this._isAllFieldBandSelected; }
            set
            {
                this._isAllFieldBandSelected = value;
                // The stored summary becomes "All" even when the flag is set to false, until
                // closing the popup recomputes it.
                _allSingleEnabled = "All";
                // Only a true value touches the bands; setting false leaves every band's
                // IsSelected as it was. The & evaluates both operands, giving the same result as
                // && here.
                if (SelectedRasterVm != null & _isAllFieldBandSelected == true)
                {
                    SelectAllFieldBand();
                }

                this.NotifyPropertyChanged("IsAllFieldBandSelected");

            }
        }

        /// <summary>
        /// Property to hold the RasterVm instance
        /// </summary>
        public RasterViewModel SelectedRasterVm
        {
            get { return RasterVm; }
            set
            {
                // Assigning the instance already held does nothing. Otherwise the new raster's
                // fields get the supported band types before anything reads them, which needs
                // value.FieldList to be non-null.
                if (RasterVm != null && !RasterVm.Equals(value))
                {
                    if (value != null)
                    {
                        foreach (var @field in value.FieldList)
                        {
                            @field.SupportedBandTypes = _supportedBandTypes;
                        }
                    }
                    RasterVm = value;
                    SetVisibility();
                    SetSelectionType(true);
                    // Resets to all fields and all bands, which marks every band selected.
                    IsAllFieldBandSelected = true;
                    this.NotifyPropertyChanged("SelectedRasterVm");
                }
                else if (RasterVm == null)
                {
                    if (value != null)
                    {
                        foreach (var @field in value.FieldList)
                        {
                            @field.SupportedBandTypes = _supportedBandTypes;
                        }
                    }
                    RasterVm = value;
                    if (RasterVm == null)
                    {
                        IsVisible = false;
                    }
                    else
                    {
                        SetVisibility();
                        SetSelectionType(true);
                        IsAllFieldBandSelected = true;
                    }

                    this.NotifyPropertyChanged("SelectedRasterVm");
                }

                // Runs after either branch, so clearing the raster raises SelectedRasterVm twice;
                // e.g. going from non-null to null, the first branch hides through SetVisibility
                // and notifies, then this block notifies again.
                if (value == null)
                {
                    RasterVm = null;
                    IsVisible = false;
                    this.NotifyPropertyChanged("SelectedRasterVm");
                }
            }
        }

        /// <summary>
        /// Property to hold the Selected field instance
        /// </summary>
        public RasterFieldViewModel SelectedField
        {
            get { return _selectedField; }
            set
            {
                _selectedField = value;
                this.NotifyPropertyChanged("SelectedField");
            }
        }

        /// <summary>
        /// Property to hold the Selected band instance
        /// </summary>
        public RasterBandViewModel SelectedBand
        {
            get { return _selectedBand; }
            set
            {
                _selectedBand = value;
                this.NotifyPropertyChanged("SelectedBand");
            }
        }

        /// <summary>
        /// Property to check whether popup opened
        /// </summary>
        public bool IsPopupOpen
        {
            get { return _isPopupOpen; }
            set
            {
                if (_isPopupOpen != value)
                {
                    _isPopupOpen = value;
                    // On closing, the selector is forced visible, even for a SingleFieldSingleBand
                    // raster, and the selection type is recomputed from the current flag.
                    if (!_isPopupOpen && SelectedRasterVm != null)
                    {
                        IsVisible = true;
                        SetSelectionType(IsAllFieldBandSelected);
                    }

                    // This step dereferences SelectedRasterVm, so closing with individual
                    // selection requires a raster.
                    if (!_isPopupOpen && !IsAllFieldBandSelected)
                    {
                        SelectedField = SelectedRasterVm.FieldList.FirstOrDefault(v => v.IsSelected);
                        if (SelectedField != null)
                        {
                            var selectedCount = SelectedField.BandList.Count(v => v.IsSelected);
                            // Counts only the first ticked field's bands: e.g. one ticked band
                            // gives "Single", two give an empty summary.
                            AllSingleEnabled = selectedCount == 1 ? "Single" : "";
                            // The setter only stores the string and raises SelectedFieldBand; the
                            // getter then rebuilds the text from the current selection.
                            SelectedFieldBand = AllSingleEnabled;
                        }
                    }
                    this.NotifyPropertyChanged("IsPopupOpen");
                }
            }
        }


        private void SelectAllFieldBand()
        {
            // A field with a null BandList would make SelectMany throw, so every field needs a
            // band list.
            foreach (var rasterBandViewModel in RasterVm.FieldList.SelectMany(field => field.BandList))
            {
                rasterBandViewModel.IsSelected = true;
            }
        }

        /// <summary>
        /// Property to show the ui display information about Selected band
        /// </summary>
        public virtual string SelectedFieldBand
        {
            get
            {
                if (this.IsAllFieldBandSelected == true)
                    return Strings.FieldBand_AllFieldsAllBands;
                // Single mode needs SelectedField to be set; if that field has no ticked band, the
                // count format below is used instead.
                if (AllSingleEnabled == "Single")
                {
                    var selectedBand = SelectedField.BandList.FirstOrDefault(v => v.IsSelected);
                    if (selectedBand != null)
                        return string.Format("{0} {1}", SelectedField.FieldName, selectedBand.BandName);
                }
                // e.g. field "Elev" with two ticked bands gives "Elev , 2 " followed by the
                // localized bands word and a trailing space.
                return
                    string.Format("{0} , {1} {2} ", SelectedField.FieldName, SelectedField.BandList.Count(v => v.IsSelected),
                        Strings.ResourceManager.GetString("FieldBand_Bands"));
            }
            set
            {
                _selectedFieldBand = value;
                this.NotifyPropertyChanged("SelectedFieldBand");
            }
        }
        /// <summary>
        /// GEts the field band filter.
        /// </summary>
        /// <returns></returns>
        public virtual FieldBandFilter GetFieldBandFilter()
        {
            FieldBandFilter fieldBandFilter;
            // Falls back to field index 0 when nothing is ticked or the raster has no field list;
            // a null RasterVm throws here.
            uint fieldIndex = 0;
            if (RasterVm.FieldList != null)
            {
                if (RasterVm.FieldList.Any(x => x.IsSelected))
                    fieldIndex = (uint)RasterVm.FieldList.First(x => x.IsSelected).FieldIndex;
            }
            fieldBandFilter = new FieldBandFilter(fieldIndex, 0);
            if (IsAllFieldBandSelected == true)
            {
                // All mode keeps the first ticked field's index and the band index of 0 passed to
                // the constructor.
                fieldBandFilter.Mode = FieldBandFilterMode.AllFieldsAllBands;
            }
            else if (RasterVm.FieldList != null && RasterVm.FieldList.Count > 0)
            {
                if (RasterVm.FieldList.Any(x => x.IsSelected))
                {
                    var localField = RasterVm.FieldList.First(x => x.IsSelected);
                    fieldBandFilter.FieldIndex = (uint)localField.FieldIndex;
                    fieldBandFilter.BandIndices = localField.BandList.Where(x => x.IsSelected).Select(y => (uint)y.BandIndex).ToList();
                    // All returns true for an empty band list, so a ticked field with no bands
                    // yields SingleFieldAllBands and no band indices.
                    if (localField.BandList.All(x => x.IsSelected))
                    {
                        fieldBandFilter.Mode = FieldBandFilterMode.SingleFieldAllBands;
                    }
                    else if (localField.BandList.Count(x => x.IsSelected) > 0)
                    {
                        fieldBandFilter.Mode = FieldBandFilterMode.SingleFieldSingleOrMultipleBands;
                    }
                }
            }
            // If the field is ticked but none of its bands are, Mode keeps whatever the
            // FieldBandFilter constructor set.
            return fieldBandFilter;
        }

        /// <summary>
        /// Property to show the ui display information about Selected band
        /// </summary>
        public string AllSingleEnabled
        {
            get
            {
                if (IsAllFieldBandSelected)
                    return "All";
                var localCount = 0;
                foreach (var @field in SelectedRasterVm.FieldList)
                {
                    // Sums ticked bands over all fields; e.g. one band ticked in one field and
                    // none elsewhere returns "Single", while three ticked across fields returns
                    // the stored value.
                    localCount = localCount + @field.BandList.Count(v => v.IsSelected);
                }
                if (localCount == 1)
                    return "Single";
                return _allSingleEnabled;
            }
            set
            {
                _allSingleEnabled = value;
                this.NotifyPropertyChanged("AllSingleEnabled");
            }
        }

        /// <summary>
        /// Property to give the Extended fieldtype
        /// </summary>
        public ExtendedFieldType ExtFieldType
        {
            get { return _extFieldTyope; }
            set
            {
                _extFieldTyope = value;
                this.NotifyPropertyChanged("ExtFieldType");
            }
        }

        private RasterTypeByFieldBand _selectionType;
        /// <summary>
        /// Property to set the selection type
        /// </summary>
        public RasterTypeByFieldBand SelectionType
        {
            get { return _selectionType; }
            set
            {
                _selectionType = value;
                this.NotifyPropertyChanged("SelectionType");
            }
        }

        private bool _isVisible;
        /// <summary>
        /// Property to check the visibility of the control to enable or disable fieldbandselector popup
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                if (_isVisible != value)
                {
                    _isVisible = value;
                    this.NotifyPropertyChanged("IsVisible");
                }
            }
        }

        /// <summary>
        /// Nothing changes without a raster. In the all case the raster's layout decides; otherwise
        /// the ticked fields and bands do, and when no field or no band is ticked the previous
        /// ExtFieldType and SelectionType stay.
        /// </summary>
        private void SetSelectionType(bool isallSelected)
        {
            if (SelectedRasterVm == null)
                return;
            if (isallSelected)
            {
                if (RasterVm.RasterTypeByFieldBandCount == RasterTypeByFieldBand.SingleFieldSingleBand)
                {
                    // The cast keeps the FieldType's numeric value, not its name.
                    var fieldTypeInt = (int)(SelectedRasterVm.FieldList[0].FieldType);
                    ExtFieldType = (ExtendedFieldType)fieldTypeInt;
                    SelectionType = RasterTypeByFieldBand.SingleFieldSingleBand;
                }
                else
                {
                    ExtFieldType = ExtendedFieldType.All;

                    // Re-enters the IsAllFieldBandSelected setter, which selects every band; that
                    // setter does not call back into this method, so there is no loop.
                    IsAllFieldBandSelected = true;
                    SelectedFieldBand = Strings.FieldBand_AllFieldsAllBands;
                    var count = SelectedRasterVm.FieldList.Count;
                    // e.g. three fields give AllFieldsAllBands, while a single field with several
                    // bands gives SingleFieldMultipleBand.
                    SelectionType = count > 1 ? RasterTypeByFieldBand.AllFieldsAllBands : RasterTypeByFieldBand.SingleFieldMultipleBand;
                }
                return;
            }

            // if Multiple fields are there mark the raster extended field type as all
            // else mark the selected rasterfield as extended fieldtype
            var selectedFields = SelectedRasterVm.FieldList.Count(v => v.IsSelected);
            // Two or more ticked fields make SelectionType All regardless of their bands.
            if (selectedFields > 1)
            {
                ExtFieldType = ExtendedFieldType.All;
                SelectionType = RasterTypeByFieldBand.All;
                return;
            }
            else if (selectedFields == 1)
            {
                var localField = SelectedRasterVm.FieldList.FirstOrDefault(v => v.IsSelected);
                if (localField != null)
                {
                    var selectedBands = localField.BandList.Count(v => v.IsSelected);
                    if (selectedBands > 1)
                    {
                        ExtFieldType = ExtendedFieldType.All;
                        SelectionType = RasterTypeByFieldBand.SingleFieldMultipleBand;
                        return;
                    }
                    else if (selectedBands == 1)
                    {
                        // The ticked field also becomes SelectedField, which the SelectedFieldBand
                        // getter reads.
                        SelectedField = SelectedRasterVm.FieldList.FirstOrDefault(v => v.IsSelected);
                        if (SelectedField != null)
                        {
                            var fieldTypeInt = (int)(SelectedField.FieldType);
                            ExtFieldType = (ExtendedFieldType)fieldTypeInt;
                        }

                        SelectionType = RasterTypeByFieldBand.SingleFieldSingleBand;
                    }
                }
            }
        }

        private void SetVisibility()
        {
            // Batch mode or a missing raster hides the selector; otherwise only a
            // SingleFieldSingleBand raster hides it.
            if (RasterVm == null || IsBatchMode)
            {
                IsVisible = false;
                return;
            }
            IsVisible = RasterVm.RasterTypeByFieldBandCount != RasterTypeByFieldBand.SingleFieldSingleBand;
        }
    }
}
