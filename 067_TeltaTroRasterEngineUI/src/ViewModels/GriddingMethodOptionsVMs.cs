using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
using TeltaTro.RasterEngine.UI.ViewModels.Preferences;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Options the gridding methods share (as the IDW options have them): smoothing, clipping by
    /// near/far distance or by a polygon file, and the handling of coincident points. HasError is
    /// set by the last near/far spin control that changed, and a coincident range error always
    /// counts.
    /// </summary>
    public class GriddingMethodOptionsBaseVm : ValidatableViewModel
    {
        private KeyValueSelectorVm<string, byte> _smoothingMethods;
        private KeyValueSelectorVm<string, byte> _clipping;
        private KeyValueSelectorVm<string, byte> _coincidentPointMethods;
        private CoincidentPointsRangeVm _coincidentPointsRange;
        private BrowseableDropDownVm _polygonTypesVm;
        private bool _hasError;

        public GriddingMethodOptionsBaseVm()
        {
            SmoothingMethods.SelectedIndex = SmoothingMethods.ItemSource.IndexOf(SmoothingMethods.ItemSource.FirstOrDefault(x => x.Value == 1));
            SmoothingLevel = new ValueWithRangeVm(0, 6);
            Clipping.SelectedIndex = Clipping.ItemSource.IndexOf(Clipping.ItemSource.FirstOrDefault());
            _coincidentPointsRange = new CoincidentPointsRangeVm();
            CoincidentPointMethods.SelectedIndex = CoincidentPointMethods.ItemSource.IndexOf(CoincidentPointMethods.ItemSource.FirstOrDefault());
            Near = NewSpinControl(4);
            Far = NewSpinControl(16);

            ActionTypesVm = new DropDownVm<KeyValuePair<string, string>>
            {
                ItemSource = new ObservableCollection<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("Clip_RetainInside", Resources.Strings.ResourceManager.GetString("Clip_RetainInside")),
                    new KeyValuePair<string, string>("Clip_RetainOutside", Resources.Strings.ResourceManager.GetString("Clip_RetainOutside"))
                }
            };

            _polygonTypesVm = new BrowseableDropDownVm
            {
                DialogCaption = Resources.Strings.ResourceManager.GetString("Browse_Vector_File"),
                ExtensionList = new List<FileExtensions> { FileExtensions.tab }
            };
            GlobalRasterContainer.SubscribeForVectorsAsKeyValuePair(_polygonTypesVm.ItemSource);
            GlobalRasterContainer.GlobalRasterList.CollectionChanged += (sender, e) =>
            {
                if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
                {
                    var removed = (RasterViewModel)e.OldItems[0];
                    _polygonTypesVm.ItemSource.Remove(new KeyValuePair<string, string>(removed.FileName, removed.DisplayName));
                }
            };
        }

        private SpinControlVM NewSpinControl(decimal value)
        {
            var spin = new SpinControlVM { Value = value, Increment = 1, Minimum = 0 };
            spin.PropertyChanged += (sender, e) =>
            {
                HasError = ((SpinControlVM)sender).HasError;
                NotifyPropertyChanged("SpinControlValueChanged");
            };
            return spin;
        }

        [Browsable(false)]
        public bool HasError
        {
            get { return _hasError || CoincidentPointsRange.Range.HasError; }
            set { _hasError = value; }
        }

        [Browsable(true)]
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
                    _smoothingMethods.SetValue(Enum.GetValues(typeof(RasterInterpolationSmoothingType)).Cast<RasterInterpolationSmoothingType>()
                        .Where(e => e != RasterInterpolationSmoothingType.None)
                        .Select(e => new KeyValuePair<string, byte>(Resources.Strings.ResourceManager.GetString(e.ToString()), Convert.ToByte(e))));
                }

                return _smoothingMethods;
            }
        }

        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_MethodOptions")]
        [LocalizedDescription("Gridding_SmoothingLevel_Description")]
        [LocalizedDisplayName("Gridding_SmoothingLevel")]
        public ValueWithRangeVm SmoothingLevel { get; set; }

        /// <summary>Clip methods by value: 0 none, 1 near, 2 near and far, 3 polygon.</summary>
        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_Methods")]
        [LocalizedDescription("GriddingMinCurv_Clipping_Description")]
        [LocalizedDisplayName("GriddingMinCurv_Clipping")]
        public KeyValueSelectorVm<string, byte> Clipping
        {
            get
            {
                if (_clipping == null)
                {
                    _clipping = new KeyValueSelectorVm<string, byte>();
                    _clipping.AddValue(new KeyValuePair<string, byte>(Resources.Strings.ResourceManager.GetString("Interp_None"), (byte)RasterInterpolationClipMethod.None));
                    foreach (var method in new[] { RasterInterpolationClipMethod.Near, RasterInterpolationClipMethod.NearFar, RasterInterpolationClipMethod.Polygon })
                    {
                        _clipping.AddValue(new KeyValuePair<string, byte>(EnumHelper.LocalizedEnumValue(method), (byte)method));
                    }
                }

                return _clipping;
            }
        }

        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_Methods")]
        [LocalizedDescription("GriddingMinCurv_Near_Description")]
        [LocalizedDisplayName("GriddingMinCurv_Near")]
        public SpinControlVM Near { get; private set; }

        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_Methods")]
        [LocalizedDescription("GriddingMinCurv_Far_Description")]
        [LocalizedDisplayName("GriddingMinCurv_Far")]
        public SpinControlVM Far { get; private set; }

        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_Methods")]
        [LocalizedDescription("Clip_Action_Description")]
        [LocalizedDisplayName("Clip_Action")]
        public DropDownVm<KeyValuePair<string, string>> ActionTypesVm { get; private set; }

        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_Methods")]
        [LocalizedDescription("Clip_Poly_File")]
        [LocalizedDisplayName("Clip_Poly_File")]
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
        [LocalizedDescription("CoincidentPoint_Methods_Description")]
        [LocalizedDisplayName("CoincidentPoint_Methods")]
        public KeyValueSelectorVm<string, byte> CoincidentPointMethods
        {
            get
            {
                if (_coincidentPointMethods == null)
                {
                    _coincidentPointMethods = new KeyValueSelectorVm<string, byte>();
                    _coincidentPointMethods.SetValue(Enum.GetValues(typeof(RasterInterpolationCoincidentPointMethod)).Cast<Enum>()
                        .Select(e => new KeyValuePair<string, byte>(Resources.Strings.ResourceManager.GetString("CoincidentPoint_" + e), Convert.ToByte(e))));
                }

                return _coincidentPointMethods;
            }
        }

        [Browsable(true)]
        [LocalizedDescription("CoincidentPoint_Range_Description")]
        [LocalizedDisplayName("CoincidentPoint_Range")]
        public CoincidentPointsRangeVm CoincidentPointsRange
        {
            get { return _coincidentPointsRange; }
            set
            {
                _coincidentPointsRange = value;
                HasError = HasError && _coincidentPointsRange.Range.HasError;
                NotifyPropertyChanged("CoincidentPointsRange");
            }
        }
    }

    /// <summary>Options of density gridding (heat maps).</summary>
    public class DataDensityMethodOptionsVM : GriddingMethodOptionsBaseVm
    {
        private KeyValueSelectorVm<string, byte> _dataDensityKernels;

        /// <summary>The gridding view model the options belong to.</summary>
        public DataDensityMethodOptionsVM(IGriddingViewModel parent)
        {
            Parent = parent;
            SharpeningLevel = new ValueWithRangeVm(1, 15);
        }

        [Browsable(false)]
        public IGriddingViewModel Parent { get; private set; }

        /// <summary>The kernels to choose from (key: text, value: RasterInterpolationDensityKernel).</summary>
        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_MethodOptions")]
        public KeyValueSelectorVm<string, byte> DataDensityKernels
        {
            get { return _dataDensityKernels; }
            set
            {
                _dataDensityKernels = value;
                NotifyPropertyChanged("DataDensityKernels");
            }
        }

        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_MethodOptions")]
        public bool NormalizeByArea { get; set; }

        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_MethodOptions")]
        public bool UseFieldInputAsSampleCount { get; set; }

        /// <summary>Sharpening of the Gaussian kernel.</summary>
        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_MethodOptions")]
        public ValueWithRangeVm SharpeningLevel { get; private set; }
    }

    /// <summary>Options of triangulation gridding.</summary>
    public class TriangulationMethodOptionsVM : GriddingMethodOptionsBaseVm
    {
        public TriangulationMethodOptionsVM()
        {
            PathMultiplier = new SpinControlVM { Value = 1, Increment = 1, Minimum = 1 };
        }

        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_MethodOptions")]
        public SpinControlVM PathMultiplier { get; private set; }
    }

    /// <summary>Options of minimum curvature gridding.</summary>
    public class MinimumCurvatureMethodOptionsVM : GriddingMethodOptionsBaseVm
    {
        public MinimumCurvatureMethodOptionsVM()
        {
            StampingMethod = new KeyValueSelectorVm<string, byte>();
            StampingMethod.SetValue(Enum.GetValues(typeof(RasterInterpolationMinimumCurvatureStampingMethod)).Cast<Enum>()
                .Select(e => new KeyValuePair<string, byte>(Resources.Strings.ResourceManager.GetString(e.ToString()), Convert.ToByte(e))));
            StampingMethod.SelectedIndex = 0;
            Radius = new SpinControlVM { Value = 1, Increment = 1, Minimum = 0 };
        }

        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_MethodOptions")]
        public double PercentageChange { get; set; }

        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_MethodOptions")]
        public double SplineTension { get; set; }

        /// <summary>How input points are stamped (value: RasterInterpolationMinimumCurvatureStampingMethod).</summary>
        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_MethodOptions")]
        public KeyValueSelectorVm<string, byte> StampingMethod { get; private set; }

        /// <summary>Radius and range apply to the Relax stamping method.</summary>
        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_MethodOptions")]
        public SpinControlVM Radius { get; private set; }

        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_MethodOptions")]
        public double Range { get; set; }
    }

    /// <summary>Options of data point separation gridding.</summary>
    public class DataPointSeparationMethodOptionsVM : GriddingMethodOptionsBaseVm
    {
    }

    /// <summary>Options of natural neighbour integration gridding.</summary>
    public class NaturalNeighbourIntegrationOptionsVm : GriddingMethodOptionsBaseVm
    {
        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_MethodOptions")]
        public bool AutoGaussianRange { get; set; } = true;

        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_MethodOptions")]
        public bool GaussianDistanceWeighted { get; set; }

        [Browsable(true)]
        [LocalizedCategory("Category_Gridding_MethodOptions")]
        public double GaussianRange { get; set; }
    }

    /// <summary>Options of nearest neighbour integration gridding.</summary>
    public class NearestNeighbourIntegrationOptionsVm : GriddingMethodOptionsBaseVm
    {
    }
}
