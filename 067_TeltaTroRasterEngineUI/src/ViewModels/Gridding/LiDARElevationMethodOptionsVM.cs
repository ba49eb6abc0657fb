/*
 * Holds the editable options for LiDAR elevation gridding: a maximum side length that must be
 * positive, near and far distances, a four-way clipping choice, a polygon-file dropdown and a
 * cell-size selector. The constructor sets the starting selections and ties the polygon dropdown
 * to the global vector list, dropping an entry when its raster leaves that list. Property setters
 * raise change notifications by property name.
 */
using TeltaTro.RasterEngine.Common;
using System.Collections.Generic;
using System.Collections.Specialized;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Models.Extensions;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
using System.ComponentModel;
using System;
using System.Threading;

namespace TeltaTro.RasterEngine.UI.ViewModels.Gridding
{
    /// <summary>
    /// Starts with Near 4, Far 16 and MaxSideLength 25; of the three numeric options only
    /// MaxSideLength refuses a value, in its setter.
    /// </summary>
    public class LiDARElevationMethodOptionsVM : ValidatableViewModel
    {
        private KeyValueSelectorVm<string, byte> _clipping;
        private BrowseableDropDownVm _polygonTypesVm;
        private GriddingCellSizeSelectVM _griddingCellSizeVm;
        private bool _hasError = false;

        private double _near = 4;
        private double _far = 16;
        private double _maxSideLength = 25;

        public LiDARElevationMethodOptionsVM(LiDARAnalysisViewModel parentVm)
        {
            // Reading Clipping builds its four options on first use, so the count check sees four
            // items and index 0 selects None; the check keeps an empty list from being given index
            // 0.
            if (Clipping.ItemSource.Count > 0)
            {
                Clipping.SelectedIndex = 0;
            }

            _polygonTypesVm = new BrowseableDropDownVm();
            _polygonTypesVm.DialogCaption = Strings.ResourceManager.GetString("Browse_Vector_File");
            _polygonTypesVm.ExtensionList = new List<FileExtensions>(){FileExtensions.tab};

            // The cell-size selector gets the parent view model; its list selection is cleared
            // before the editable text is seeded.
            _griddingCellSizeVm = new GriddingCellSizeSelectVM(parentVm);
            _griddingCellSizeVm.CellSize.SelectedIndex = -1;
            // Built with the current thread's decimal separator so the text reads as one in the
            // user's culture, e.g. "1.0" under en-US and "1,0" under de-DE.
            _griddingCellSizeVm.CellSize.EditableText = "1" + Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator + "0";

            // Fills the polygon dropdown from the global vector list; the handler attached next
            // drops entries when rasters leave the global list.
            GlobalRasterContainer.SubscribeForVectorsAsKeyValuePair(_polygonTypesVm.ItemSource);
            GlobalRasterContainer.GlobalRasterList.CollectionChanged += GlobalRasterList_CollectionChanged;
        }

        [Browsable(true)]
        [LocalizedDisplayName("GriddingTri_MaxSideLength")]
        [LocalizedDescription("GriddingTri_MaxSideLength_Description")]
        [PropertyId("ID_GriddingTri_MaxSideLength")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public double MaxSideLength
        {
            get { return _maxSideLength; }
            set
            {
                // The value is stored after the check, so a non-positive value throws and the
                // stored value stays as it was.
                if (value <= 0)
                {
                    throw new ArgumentException(Strings.ResourceManager.GetString("ValidationRules_Invalid_Value"));
                }

                _maxSideLength = value;
                NotifyPropertyChanged("MaxSideLength");
            }
        }

        [Browsable(true)]
        [LocalizedDescription("GriddingMinCurv_Clipping_Description")]
        [LocalizedDisplayName("GriddingMinCurv_Clipping")]
        public KeyValueSelectorVm<string, byte> Clipping
        {
            get
            {
                // Built once on first read and reused afterwards; each value is the
                // RasterInterpolationClipMethod member as a byte, and the None entry uses a fixed
                // string instead of a localized enum name.
                if (_clipping == null)
                {
                    _clipping = new KeyValueSelectorVm<string, byte>();
                    _clipping.AddValue(new KeyValuePair<string, byte>(Strings.Interp_None, Convert.ToByte(RasterInterpolationClipMethod.None)));
                    _clipping.AddValue(new KeyValuePair<string, byte>(EnumHelper.LocalizedEnumValue((RasterInterpolationClipMethod.CONVEX_HULL)), Convert.ToByte(RasterInterpolationClipMethod.CONVEX_HULL)));
                    _clipping.AddValue(new KeyValuePair<string, byte>(EnumHelper.LocalizedEnumValue((RasterInterpolationClipMethod.BACK_PLANE)), Convert.ToByte(RasterInterpolationClipMethod.BACK_PLANE)));
                    _clipping.AddValue(new KeyValuePair<string, byte>(EnumHelper.LocalizedEnumValue((RasterInterpolationClipMethod.Polygon)), Convert.ToByte(RasterInterpolationClipMethod.Polygon)));
                }
                return _clipping;
            }
        }

        [Browsable(true)]
        [LocalizedDescription("GriddingMinCurv_Near_Description")]
        [LocalizedDisplayName("GriddingMinCurv_Near")]
        [PropertyId("GriddingTriangulation_Near")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public double Near
        {
            get { return _near; }
            set
            {
                _near = value;
                NotifyPropertyChanged("Near");
            }
        }

        [Browsable(true)]
        [LocalizedDescription("GriddingMinCurv_Far_Description")]
        [LocalizedDisplayName("GriddingMinCurv_Far")]
        [PropertyId("GriddingTriangulation_Far")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public double Far
        {
            get { return _far; }
            set
            {
                _far = value;
                NotifyPropertyChanged("Far");
            }
        }

        [Browsable(true)]
        [LocalizedDescription("Clip_Poly_File")]
        [LocalizedDisplayName("Clip_Poly_File")]
        [PropertyId("GriddingTriangulation_ClipPolygonRegion")]
        public BrowseableDropDownVm PolygonTypesVm
        {
            get { return _polygonTypesVm; }
            set
            {
                _polygonTypesVm = value;
                NotifyPropertyChanged("PolygonTypesVm");
            }
        }

        [Browsable(true)]
        [LocalizedDescription("Gridding_CellSize_Description")]
        [LocalizedDisplayName("Gridding_CellSize")]
        public GriddingCellSizeSelectVM GriddingCellSize
        {
            get { return _griddingCellSizeVm; }
            set { _griddingCellSizeVm = value; NotifyPropertyChanged("GriddingCellSize"); }
        }

        private void GlobalRasterList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                // Uses the first removed item only; Remove finds an entry only when both file name
                // and display name equal that entry's key and value, and an unmatched pair leaves
                // the list unchanged.
                var removeEvent = new KeyValuePair<string, string>(((RasterViewModel)e.OldItems[0]).FileName, ((RasterViewModel)e.OldItems[0]).DisplayName);
                _polygonTypesVm.ItemSource.Remove(removeEvent);
            }
        }

        private void SpinControlValueChanged(object sender, PropertyChangedEventArgs e)
        {
            // Mirrors the sending spin control's error state, then raises a notification named
            // SpinControlValueChanged, since the HasError setter raises none.
            HasError = (sender as SpinControlVM).HasError;
            NotifyPropertyChanged("SpinControlValueChanged");
        }

        [Browsable(false)]
        public bool HasError
        {
            get { return _hasError; }
            set { _hasError = value; }
        }

    }
}
