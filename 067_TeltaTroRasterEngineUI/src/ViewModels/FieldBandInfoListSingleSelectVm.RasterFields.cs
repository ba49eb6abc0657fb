/*
 * Tracks a single field-and-band choice within a raster view model for a selector control, keeping
 * the selected view models, display names and numeric indices in step. Assigning SelectedRasterVm
 * picks the first field and its first band, which runs the SelectedBandVm setter. That setter
 * searches the raster's fields for the chosen band and writes the field and band indices, whose
 * setters resolve names from FieldBandInfos, then refreshes ExtFieldType and SelectionType.
 * Visibility depends only on whether a raster is set and how it reports its field and band layout.
 * Clone and Reset copy or clear the display names and the FieldBandInfos list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Models.Raster;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class FieldBandInfoListSingleSelectVm : NotifyPropertyBase, ICloneable
    {
        private List<RasterBandType> _supportedBandTypes;
        private bool _isMultiselect;
        private bool _isVisible;
        private ExtendedFieldType _extFieldTyope;
        private RasterTypeByFieldBand _selectionType;
        private ObservableCollection<RasterFieldViewModel> _fieldBandInfos;
        /// <summary>
        /// Backing store for SelectedRasterVm, also visible to subclasses; the SelectedBandVm
        /// setter reads it both directly and through that property.
        /// </summary>
        protected RasterViewModel RasterVm;
        private RasterFieldViewModel _selectedFieldViewModel;
        private RasterBandViewModel _selectedBandViewModel;
        private string _selectedField;
        private string _selectedBand;
        /// <summary>
        /// Numeric positions of the current selection; both drop to 0 when the band is cleared or
        /// the raster has no fields.
        /// </summary>
        private uint _selectedFieldIndex;
        private uint _selectedBandIndex;
        private bool _isPopupOpen;

        public FieldBandInfoListSingleSelectVm(RasterViewModel raster = null, List<RasterBandType> supportedBandTypes = null)
        {
            _isMultiselect = false;
            this.RasterVm = raster;
            _supportedBandTypes = supportedBandTypes;
            // A null argument becomes a list holding only ImageBand, so the stored list is never
            // null after construction.
            if (_supportedBandTypes == null)
                _supportedBandTypes = new List<RasterBandType> { RasterBandType.ImageBand };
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

        public ExtendedFieldType ExtFieldType
        {
            get { return this._extFieldTyope; }
            set
            {
                this._extFieldTyope = value;
                this.NotifyPropertyChanged("ExtFieldType");
            }
        }
        public RasterTypeByFieldBand SelectionType
        {
            get { return this._selectionType; }
            set
            {
                this._selectionType = value;
                this.NotifyPropertyChanged("SelectionType");
            }
        }

        public ObservableCollection<RasterFieldViewModel> FieldBandInfos
        {
            get
            {
                return this._fieldBandInfos;
            }
            set
            {
                this._fieldBandInfos = value;
                this.NotifyPropertyChanged("FieldBandInfos");
            }
        }
        /// <summary>
        /// Property to hold the RasterVm instance
        /// </summary>
        public RasterViewModel SelectedRasterVm
        {
            get { return this.RasterVm; }
            set
            {
                this.RasterVm = value;
                // The first field must exist and have a non-null band list, otherwise the band is
                // cleared. A field whose BandList is empty still passes this test and yields a
                // null first band.
                if (RasterVm != null && RasterVm.FieldList != null && RasterVm.FieldList.FirstOrDefault() != null && RasterVm.FieldList.First().BandList != null)
                {
                    // SelectedFieldVm is set first; the band assignment then runs the
                    // SelectedBandVm setter, which may replace the field with the one that
                    // actually holds the band.
                    SelectedFieldVm = RasterVm.FieldList.First();
                    SelectedBandVm = RasterVm.FieldList.First().BandList.FirstOrDefault();
                }
                else
                    SelectedBandVm = null;
                // Visibility is recomputed after the selection, so a null raster always ends
                // hidden.
                this.SetVisibility();
                this.NotifyPropertyChanged("SelectedRasterVm");
            }
        }

        public RasterFieldViewModel SelectedFieldVm
        {
            get { return _selectedFieldViewModel; }
            set
            {
                _selectedFieldViewModel = value;
            }
        }
        public RasterBandViewModel SelectedBandVm
        {
            get { return _selectedBandViewModel; }
            set
            {
                // Reassigning the band already held does nothing, so indices, names and
                // notifications are not refreshed in that case.
                if (_selectedBandViewModel != value)
                {
                    _selectedBandViewModel = value;
                    // A non-null band needs a raster with at least one field; a null band or an
                    // empty field list takes the else branch and zeroes both indices.
                    if (_selectedBandViewModel != null && this.SelectedRasterVm.FieldList != null && this.SelectedRasterVm.FieldList.Any())
                    {
                        foreach (var localField in this.SelectedRasterVm.FieldList)
                        {
                            // When all bands are required, each field's BandList is rebuilt from
                            // GetAllBands, keeping only bands whose type is in the field's
                            // SupportedBandTypes, or all of them when that list is null.
                            if (IsAllBandRequired)
                            {
                                var bands = RasterVm.GetAllBands(localField.FieldIndex);
                                var bandList = new ObservableCollection<RasterBandViewModel>();
                                foreach (var rasterBand in bands)
                                {
                                    if (localField.SupportedBandTypes == null || localField.SupportedBandTypes.Contains(rasterBand.BandType))
                                        bandList.Add(new RasterBandViewModel(rasterBand, localField));

                                }
                                localField.BandList = bandList;
                            }
                            if (localField.BandList != null && localField.BandList.Any())
                            {
                                foreach (var band in localField.BandList)
                                {
                                    var equal = false;
                                    //if RequiredAllBands , Default raster band will not equal selected band
                                    if (IsAllBandRequired)
                                    {
                                        // The rebuilt lists hold newly created RasterBandViewModel
                                        // instances, so matching compares band index and parent
                                        // field index; e.g. a value with field 1, band 2 matches
                                        // the new band 2 of field 1.
                                        equal = band.BandIndex == value.BandIndex && band.Parent.FieldIndex == value.Parent.FieldIndex;
                                    }
                                    else
                                    {
                                        // Without the rebuild the lists are the raster's own, so
                                        // reference equality finds the assigned band.
                                        equal = band == value;
                                    }
                                    // Every match is applied, so if several bands qualify, the
                                    // last one in field and band order wins.
                                    if (equal)
                                    {
                                        // The field index goes first because the SelectedBandIndex
                                        // setter finds its field by the stored field index. When
                                        // FieldBandInfos is set, both setters use Single, so it
                                        // must hold exactly one field with that index, and that
                                        // field exactly one band with the band index, or an
                                        // InvalidOperationException is thrown.
                                        this.SelectedFieldIndex = (uint)localField.FieldIndex;
                                        this.SelectedBandIndex = (uint)band.BandIndex;
                                        // Written after the index setters, so these names override
                                        // any names those setters looked up.
                                        SelectedField = localField.FieldName;
                                        SelectedBand = band.BandName;
                                        _selectedFieldViewModel = localField;
                                    }

                                }
                            }

                        }


                    }
                    else
                    {

                        // With FieldBandInfos set, index 0 must still resolve to exactly one field
                        // and band there, because of the same Single lookups.
                        this.SelectedFieldIndex = 0;
                        this.SelectedBandIndex = 0;
                    }
                    this.SetSelectionType(true);
                    this.NotifyPropertyChanged("SelectedBandVm");
                    // SelectedFieldBand has no setter, so it is raised here, after names and
                    // indices are final, for bound text to refresh.
                    this.NotifyPropertyChanged("SelectedFieldBand");
                }
            }
        }

        /// <summary>
        /// Raises no change notification; the SelectedBandVm setter raises SelectedFieldBand
        /// instead.
        /// </summary>
        public string SelectedField
        {
            get { return this._selectedField; }
            set
            {
                this._selectedField = value;
            }
        }

        public string SelectedBand
        {
            get { return this._selectedBand; }
            set
            {
                this._selectedBand = value;
            }
        }

        public uint SelectedFieldIndex
        {
            get { return this._selectedFieldIndex; }
            set
            {
                this._selectedFieldIndex = value;
                if (this._fieldBandInfos != null)
                {
                    // Resolves the display name for the new index; e.g. index 2 picks the
                    // FieldName of the only entry whose FieldIndex is 2.
                    this._selectedField = this._fieldBandInfos.Single(x => x.FieldIndex.Equals((int)_selectedFieldIndex)).FieldName;
                }
                this.NotifyPropertyChanged("SelectedFieldIndex");
            }
        }

        public uint SelectedBandIndex
        {
            get { return this._selectedBandIndex; }
            set
            {
                this._selectedBandIndex = value;
                if (this._fieldBandInfos != null)
                {
                    // The field is found by the stored field index, not by the band's parent, so
                    // SelectedFieldIndex must already hold the matching value.
                    var fieldVm = this._fieldBandInfos.Single(x => x.FieldIndex.Equals((int)_selectedFieldIndex));
                    this._selectedBand = fieldVm.BandList.Single(x => x.BandIndex.Equals((int)_selectedBandIndex)).BandName;
                }
            }
        }

        public string SelectedFieldBand
        {
            get
            {
                // e.g. field "Elev" and band "B1" give "Elev , B1"; a null name contributes
                // nothing on its side of the separator.
                return SelectedField + " , " + SelectedBand;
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
                _isPopupOpen = value;
                this.NotifyPropertyChanged("IsPopupOpen");
            }
        }

        private void SetVisibility()
        {
            if (RasterVm == null)
            {
                IsVisible = false;
                return;
            }
            if (RasterVm != null)
            {
                // Hidden only for a raster reported as SingleFieldSingleBand; any other layout
                // shows the selector.
                IsVisible = RasterVm.RasterTypeByFieldBandCount != RasterTypeByFieldBand.SingleFieldSingleBand;
            }
        }
        /// <summary>
        /// The flag argument is not read. With a band, ExtFieldType takes the parent field's
        /// FieldType converted by numeric value; without one it becomes None. SelectionType is
        /// SingleFieldSingleBand in both cases.
        /// </summary>
        private void SetSelectionType(bool isallSelected)
        {
            if (SelectedBandVm != null)
            {
                var fieldTypeInt = (int)(SelectedBandVm.Parent.FieldType);
                ExtFieldType = (ExtendedFieldType)fieldTypeInt;
                SelectionType = RasterTypeByFieldBand.SingleFieldSingleBand;
                return;
            }
            ExtFieldType = ExtendedFieldType.None;
            SelectionType = RasterTypeByFieldBand.SingleFieldSingleBand;
            return;
        }

        public object Clone()
        {
            // Only the display names and FieldBandInfos carry over; the raster, selected view
            // models, indices, IsAllBandRequired and supported band types keep their defaults, and
            // IsMultiSelect is set to false.
            var obj = new FieldBandInfoListSingleSelectVm()
            {
                SelectedField = this.SelectedField,
                SelectedBand = this.SelectedBand,
                IsMultiSelect = false,

            };
            if (FieldBandInfos != null)
            {
                obj.FieldBandInfos = new ObservableCollection<RasterFieldViewModel>();
                foreach (var field in FieldBandInfos)
                {
                    // Each entry is replaced by the result of its own Clone, so the new collection
                    // is a separate list rather than the original one.
                    obj.FieldBandInfos.Add((RasterFieldViewModel)field.Clone());
                }
            }
            return obj;
        }

        public void Reset()
        {
            // Indices and selected view models stay as they are; with FieldBandInfos null, later
            // index assignments skip their name lookups.
            SelectedField = string.Empty;
            SelectedBand = string.Empty;
            this.FieldBandInfos = null;
        }

        /// <summary>
        /// Virtual with an empty body, so derived classes supply any event wiring.
        /// </summary>
        public virtual void AssignAllEvents()
        {

        }

        /// <summary>
        /// Read by the SelectedBandVm setter on each change, so it must be set before a band is
        /// assigned for the list rebuild and index-based matching to apply.
        /// </summary>
        public bool IsAllBandRequired { get; set; }
    }
}
