/*
 * Holds the settings for a cross-section chart and its line-of-sight options: sampling, distance
 * and vertical units, earth-curvature model, axis, grid, colour, legend, marker and viewpoint
 * settings, shown through attribute-driven display metadata. Almost every setter stores its value
 * and then calls InValidate, which re-checks the whole object and updates HasError. When the
 * caller's name is one of _propertiesForValidation, InValidate also throws ArgumentException with
 * a localized message. Unit and curvature selectors are built lazily from localized resource
 * labels. Clone copies every setting into a new instance through the same setters, so the copy is
 * re-validated as it is filled.
 */
namespace TeltaTro.RasterEngine.UI.ViewModels
{
    using ChartControl;
    using Common;
    using TeltaTro.RasterEngine.Common;
    using TeltaTro.RasterEngine.UI.Resources;
    using TeltaTro.RasterEngine.UI.Preferences;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Media;

    public class CrossSectionOptionsViewModel : NotifyPropertyBase, ICloneable
    {
        /// <summary>
        /// Both counts start from the preferences' sample frequency. OriginalSampleCount keeps that
        /// starting value without validation while SampleCount is edited.
        /// </summary>
        private uint _originalsampleCount = PreferenceManager.GetPreferences().ProcessingAndAnalysis.SampleFrequency;
        private uint _sampleCount = PreferenceManager.GetPreferences().ProcessingAndAnalysis.SampleFrequency;
        private bool _specifySampleCount;

        private KeyValueSelectorVm<string, TeltaTroUnitCode> _distanceUnitCode;

        private bool _readFromBaseResolutionOnly = true;

        private bool _showXAxisLabel = true;

        private bool _showYAxisLabel = true;

        private bool _showXAxis;

        private AspectRatio _aspectRatio;

        private bool _showHorizontalGridLines = true;

        private bool _showVerticalGridLines = true;

        private Brush _background = Brushes.White;

        private Brush _majorGridLinesBrush = Brushes.Silver;

        private Brush _minorGridLinesBrush = Brushes.WhiteSmoke;

        private ContentPlacement _legendPlacement = ContentPlacement.TopRight;

        private MarkerStyle _markerStyle = MarkerStyle.Circle;

        /// <summary>
        /// The constructor attaches a PropertyChanged handler to this default symbol, so edits made
        /// inside the symbol also re-run validation.
        /// </summary>
        private MapMarkerSymbol _showMarkerOnMap = new MapMarkerSymbol();

        private decimal _profileThickness = 1;

        private string _chartTitle = "";

        private bool _hasError;
        /// <summary>
        /// Compared against the CallerMemberName passed to InValidate. Only setters with these
        /// exact names throw on invalid state. All other callers only set HasError.
        /// </summary>
        private string[] _propertiesForValidation = { "SampleCount", "AspectRatio", "ProfileThickness", "ShowMarkerOnMap", "SourceViewPoint", "DestinationViewPoint" };

        private bool _displayLineOfSightOptions;
        private LineOfSightViewPoint _sourceViewPoint;
        private LineOfSightViewPoint _destinationViewPoint;
        private KeyValueSelectorVm<string, TeltaTroUnitCode> _parameterUnits;
        private KeyValueSelectorVm<string, TeltaTroUnitCode> _rasterVerticalUnits;
        private KeyValueSelectorVm<string, EarthCurvatureModel> _earthCurvatureModel;
        private bool _lineOutput;
        private bool _planOption;

        /// <summary>
        /// Order matters here. InValidate reads AspectRatio.Auto, so AspectRatio must be non-null
        /// before any other validating setter runs. For that reason it is assigned first.
        /// </summary>
        public CrossSectionOptionsViewModel()
        {
            AspectRatio = new AspectRatio();
            // Selects Meters by looking up the exact pair of localized label and code. The
            // selector's list is built with the same resource lookup, so the pair matches an
            // entry.
            int index = DistanceUnitCode.ItemSource.IndexOf(new KeyValuePair<string, TeltaTroUnitCode>(Strings.ResourceManager.GetString(TeltaTroUnitCode.Meters.ToString()), TeltaTroUnitCode.Meters));
            DistanceUnitCode.SelectedIndex = index;

            // SourceViewPoint is a listed name, so this assignment can throw. It throws if the
            // preference sample frequency is below 2. The viewpoint check itself is skipped here
            // because DisplayLineOfSightOptions is still false.
            SourceViewPoint = new LineOfSightViewPoint(0, 0, 0);
            DestinationViewPoint = new LineOfSightViewPoint(0, 0, 0);

            // Both unit selectors start on Unknown. Their lists append Unknown after the spatial
            // units, so the lookup finds it.
            RasterVerticalUnits.SelectedIndex = RasterVerticalUnits.ItemSource.IndexOf(new KeyValuePair<string, TeltaTroUnitCode>(Strings.ResourceManager.GetString(TeltaTroUnitCode.Unknown.ToString()), TeltaTroUnitCode.Unknown));
            ParameterUnits.SelectedIndex = ParameterUnits.ItemSource.IndexOf(new KeyValuePair<string, TeltaTroUnitCode>(Strings.ResourceManager.GetString(TeltaTroUnitCode.Unknown.ToString()), TeltaTroUnitCode.Unknown));
            // Starts on the "no correction" entry, which is the first of the four entries the
            // EarthCurvatureModel getter builds.
            EarthCurvatureModel.SelectedIndex = EarthCurvatureModel.ItemSource.IndexOf(new KeyValuePair<string, EarthCurvatureModel>(Strings.ResourceManager.GetString("NoEarthCorrection"), TeltaTro.RasterEngine.Common.EarthCurvatureModel.None));

            // LineOutput is not a listed name, so this call can only set HasError and never
            // throws.
            LineOutput = true;

            // Changes made inside these child objects re-run validation. Inside these lambdas the
            // caller name is not a listed property, so an invalid child only sets HasError and
            // does not throw.
            AspectRatio.PropertyChanged += (sender, args) => InValidate();
            SourceViewPoint.PropertyChanged += (sender, args) => InValidate();
            DestinationViewPoint.PropertyChanged += (sender, args) => InValidate();
            _showMarkerOnMap.PropertyChanged += (sender, args) => InValidate();
        }

        /// <summary>
        /// Plain field setter with no InValidate call. Switching it on does not re-check the
        /// viewpoints until some later setter or child change runs InValidate.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool DisplayLineOfSightOptions
        {
            get { return _displayLineOfSightOptions; }
            set { _displayLineOfSightOptions = value; }
        }

        /// <summary>
        /// Hidden from the property grid. Its coordinates are edited through the SourceViewpointX,
        /// SourceViewpointY and SourceOffSet wrappers instead.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [LocalizedCategory("Line_Of_Sight_Options")]
        [LocalizedDescription("Source_Viewpoint")]
        [LocalizedDisplayName("Source_Viewpoint")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public LineOfSightViewPoint SourceViewPoint
        {
            get { return _sourceViewPoint; }
            set
            {
                // Both InValidate calls run with "SourceViewPoint" as the caller name, so an
                // invalid state throws. The new object is stored before validation, so it stays
                // assigned even when an exception follows.
                _sourceViewPoint = value;
                InValidate();
                InValidate(nameof(SourceViewPoint));
            }
        }
        
        /// <summary>
        /// Writes straight into the held LineOfSightViewPoint. The name is not in the validation
        /// list, so a bad value only sets HasError.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Line_Of_Sight_Options")]
        [LocalizedDescription("Viewpoint_X_Description")]
        [LocalizedDisplayName("Source_Viewpoint_X")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public double SourceViewpointX
        {
            get { return _sourceViewPoint.OriginX; }
            set
            {
                _sourceViewPoint.OriginX = value;
                InValidate();
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Line_Of_Sight_Options")]
        [LocalizedDescription("Viewpoint_Y_Description")]
        [LocalizedDisplayName("Source_Viewpoint_Y")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public double SourceViewpointY
        {
            get { return _sourceViewPoint.OriginY; }
            set
            {
                _sourceViewPoint.OriginY = value;
                InValidate();
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Line_Of_Sight_Options")]
        [LocalizedDescription("Viewpoint_Offset_Description")]
        [LocalizedDisplayName("Source_Viewpoint_Offset")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public double SourceOffSet
        {
            get { return _sourceViewPoint.Offset; }
            set
            {
                _sourceViewPoint.Offset = value;
                InValidate();
            }
        }

        /// <summary>
        /// Replacing the point stores it before validating, and a listed name means an invalid
        /// state throws. The constructor's PropertyChanged handler remains on the old object, not
        /// on this one.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [LocalizedCategory("Line_Of_Sight_Options")]
        [LocalizedDescription("Destination_Viewpoint")]
        [LocalizedDisplayName("Destination_Viewpoint")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public LineOfSightViewPoint DestinationViewPoint
        {
            get { return _destinationViewPoint; }
            set
            {
                _destinationViewPoint = value;
                InValidate();
            }
        }

        /// <summary>
        /// Same in-place pattern as the source wrappers. Reads and writes fail if
        /// DestinationViewPoint is null.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Line_Of_Sight_Options")]
        [LocalizedDescription("Viewpoint_X_Description")]
        [LocalizedDisplayName("Destination_Viewpoint_X")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public double DestinationViewpointX
        {
            get { return _destinationViewPoint.OriginX; }
            set
            {
                _destinationViewPoint.OriginX = value;
                InValidate();
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Line_Of_Sight_Options")]
        [LocalizedDescription("Viewpoint_Y_Description")]
        [LocalizedDisplayName("Destination_Viewpoint_Y")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public double DestinationViewpointY
        {
            get { return _destinationViewPoint.OriginY; }
            set
            {
                _destinationViewPoint.OriginY = value;
                InValidate();
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Line_Of_Sight_Options")]
        [LocalizedDescription("Viewpoint_Offset_Description")]
        [LocalizedDisplayName("Destination_Viewpoint_Offset")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public double DestinationOffSet
        {
            get { return _destinationViewPoint.Offset; }
            set
            {
                _destinationViewPoint.Offset = value;
                InValidate();
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Line_Of_Sight_Options")]
        [LocalizedDescription("LOS_ParameterUnits_Description")]
        [LocalizedDisplayName("LOS_ParameterUnits")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public KeyValueSelectorVm<string, TeltaTroUnitCode> ParameterUnits
        {
            // Built on first read. The list holds every spatial unit followed by Unknown, with
            // labels looked up in the resources by enum name. Assigning null makes the next read
            // rebuild it.
            get
            {
                if (_parameterUnits == null)
                {
                    _parameterUnits = new KeyValueSelectorVm<string, TeltaTroUnitCode>();
                    List<TeltaTroUnitCode> parameterUnitsList = TeltaTroUnitCodeExtensions.GetAllSpatialUnits().ToList();
                    parameterUnitsList.Add(TeltaTroUnitCode.Unknown);

                    // Cast is a no-op on an already typed list. Each entry pairs the localized
                    // name with its code, for example the Meters code with the Meters resource
                    // string.
                    var itemSource = parameterUnitsList.ToArray().Cast<TeltaTroUnitCode>().Select(e => new KeyValuePair<string, TeltaTroUnitCode>(
                        TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString(e.ToString()), e));

                    _parameterUnits.SetValue(itemSource);
                }
                return _parameterUnits;
            }
            set
            {
                _parameterUnits = value;
                InValidate();
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Line_Of_Sight_Options")]
        [LocalizedDescription("LOS_RasterVerticalUnits_Description")]
        [LocalizedDisplayName("LOS_RasterVerticalUnits")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public KeyValueSelectorVm<string, TeltaTroUnitCode> RasterVerticalUnits
        {
            // Uses the same list as ParameterUnits, including the trailing Unknown, but keeps its
            // own selector so each can hold its own selection.
            get
            {
                if (_rasterVerticalUnits == null)
                {
                    _rasterVerticalUnits = new KeyValueSelectorVm<string, TeltaTroUnitCode>();
                    List<TeltaTroUnitCode> parameterUnitsList = TeltaTroUnitCodeExtensions.GetAllSpatialUnits().ToList();
                    parameterUnitsList.Add(TeltaTroUnitCode.Unknown);

                    var itemSource = parameterUnitsList.ToArray().Cast<TeltaTroUnitCode>().Select(e => new KeyValuePair<string, TeltaTroUnitCode>(
                        TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString(e.ToString()), e));

                    _rasterVerticalUnits.SetValue(itemSource);
                }
                return _rasterVerticalUnits;
            }
            set
            {
                _rasterVerticalUnits = value;
                InValidate();
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Line_Of_Sight_Options")]
        [LocalizedDescription("LOS_EarthCurvatureModel_Description")]
        [LocalizedDisplayName("LOS_EarthCurvatureModel")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public KeyValueSelectorVm<string, EarthCurvatureModel> EarthCurvatureModel
        {
            get
            {
                // Also rebuilds when the current selector has no items, so an assigned empty
                // selector is replaced on its next read.
                if (_earthCurvatureModel == null || _earthCurvatureModel.ItemSource.Count == 0)
                {
                    _earthCurvatureModel = new KeyValueSelectorVm<string, EarthCurvatureModel>();

                    // Four fixed choices in this order: none, normal atmospheric refraction,
                    // four-thirds and two-thirds. The constructor relies on the "none" pair being
                    // present.
                    var itemSource = new List<KeyValuePair<string, EarthCurvatureModel>>
                    {
                        new KeyValuePair<string, EarthCurvatureModel>(
                    Strings.ResourceManager.GetString("NoEarthCorrection"), TeltaTro.RasterEngine.Common.EarthCurvatureModel.None),
                        new KeyValuePair<string, EarthCurvatureModel>(
                            Strings.ResourceManager.GetString("NormalEarthCorrection"),TeltaTro.RasterEngine.Common.EarthCurvatureModel.NormalAtmosphericRefraction),
                        new KeyValuePair<string, EarthCurvatureModel>(
                            Strings.ResourceManager.GetString("EarthCorrection43"), TeltaTro.RasterEngine.Common.EarthCurvatureModel.FourThirds),
                        new KeyValuePair<string, EarthCurvatureModel>(
                            Strings.ResourceManager.GetString("EarthCorrection23"), TeltaTro.RasterEngine.Common.EarthCurvatureModel.TwoThirds)
                    };
                    _earthCurvatureModel.SetValue(itemSource.Select(e => new KeyValuePair<string, TeltaTro.RasterEngine.Common.EarthCurvatureModel>(e.Key, e.Value)));
                }
                return _earthCurvatureModel;
            }
            set
            {
                _earthCurvatureModel = value;
                InValidate();
            }
        }


        /// <summary>
        /// Hidden from the grid. The constructor sets it to true.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool LineOutput
        {
            get { return _lineOutput; }
            set
            {
                _lineOutput = value;
                InValidate();
            }
        }

        /// <summary>
        /// Not a listed name, so setting it only refreshes HasError and never throws.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Line_Of_Sight_Options")]
        [LocalizedDescription("CrossSection_Plan_Description")]
        [LocalizedDisplayName("CrossSection_Plan")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public bool PlanOption
        {
            get { return _planOption; }
            set
            {
                _planOption = value;
                InValidate();
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Cross_Section_Options")]
        [LocalizedDescription("CrossSection_SpecifySampleCount")]
        [LocalizedDisplayName("CrossSection_SpecifySampleCount")]
        public bool SpecifySampleCount
        {
            get => _specifySampleCount;
            set
            {
                _specifySampleCount = value;
                InValidate();
            }
        }

        /// <summary>
        /// Has no InValidate call and is never read by validation, so any value, including 0, is
        /// accepted.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public uint OriginalSampleCount
        {
            get => _originalsampleCount;
            set => _originalsampleCount = value;
        }

        /// <summary>
        /// A listed name, so values below 2 throw. For example, 1 gives the
        /// CrossSection_Invalid_Sample_Count message. The value is still stored before the throw.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Cross_Section_Options")]
        [LocalizedDescription("CS_SampleCount_Description")]
        [LocalizedDisplayName("CS_SampleCount")]
        [ErrorMessage("ValidationRules_Invalid_Value")]
        public uint SampleCount
        {
            get => _sampleCount;
            set
            {
                _sampleCount = value;
                InValidate();
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Cross_Section_Options")]
        [LocalizedDescription("CS_MarkerStyle_Description")]
        [LocalizedDisplayName("CS_MarkerStyle")]
        public MarkerStyle MarkerStyle
        {
            get => _markerStyle;
            set
            {
                _markerStyle = value;
                InValidate();
            }
        }

        /// <summary>
        /// A listed name, so a symbol with HasError set, or with a Size outside 1 to 48, throws
        /// after it is stored. The new symbol gets its own change handler so edits inside it re-run
        /// validation.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Cross_Section_Options")]
        [LocalizedDescription("CS_MarkOnMap_Description")]
        [LocalizedDisplayName("CS_MarkOnMap")]
        public MapMarkerSymbol ShowMarkerOnMap
        {
            get => _showMarkerOnMap;
            set
            {
                _showMarkerOnMap = value;
                _showMarkerOnMap.PropertyChanged += (o, e) => InValidate();
                InValidate();
            }
        }

        /// <summary>
        /// A listed name that accepts 1 to 10 inclusive. For example, 0.5 or 11 are stored and then
        /// rejected with an ArgumentException.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Cross_Section_Options")]
        [LocalizedDescription("CS_ProfileThickness_Description")]
        [LocalizedDisplayName("CS_ProfileThickness")]
        public decimal ProfileThickness
        {
            get { return _profileThickness; }
            set
            {
                _profileThickness = value;
                InValidate();
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Cross_Section_Options")]
        [LocalizedDescription("CS_Title_Description")]
        [LocalizedDisplayName("CS_Title")]
        public string ChartTitle
        {
            get { return _chartTitle; }
            set
            {
                _chartTitle = value;
                InValidate();
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool ReadFromBaseResolutionOnly
        {
            get => _readFromBaseResolutionOnly;
            set
            {
                _readFromBaseResolutionOnly = value;
                InValidate();
            }
        }

        /// <summary>
        /// Built on first read from the spatial units only, without the trailing Unknown the other
        /// unit selectors add. InValidate rejects a selected Unknown here.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Cross_Section_AxisOptions")]
        [LocalizedDescription("CS_DistanceUnitCode_Description")]
        [LocalizedDisplayName("CS_DistanceUnitCode")]
        public KeyValueSelectorVm<string, TeltaTroUnitCode> DistanceUnitCode
        {
            get
            {
                if (_distanceUnitCode == null)
                {
                    _distanceUnitCode = new KeyValueSelectorVm<string, TeltaTroUnitCode>();
                    var itemSource =
                        TeltaTroUnitCodeExtensions.GetAllSpatialUnits()
                            .Cast<TeltaTroUnitCode>()
                            .Select(e => new KeyValuePair<string, TeltaTroUnitCode>(
                        Strings.ResourceManager.GetString(e.ToString()), e));
                    _distanceUnitCode.SetValue(itemSource);
                }
                return _distanceUnitCode;
            }
            set
            {
                _distanceUnitCode = value;
                InValidate();
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Cross_Section_AxisOptions")]
        [LocalizedDescription("CS_ShowXAxisLabel_Description")]
        [LocalizedDisplayName("CS_ShowXAxisLabel")]
        public bool ShowXAxisLabel
        {
            get => _showXAxisLabel;
            set
            {
                _showXAxisLabel = value;
                InValidate();
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Cross_Section_AxisOptions")]
        [LocalizedDescription("CS_ShowYAxisLabel_Description")]
        [LocalizedDisplayName("CS_ShowYAxisLabel")]
        public bool ShowYAxisLabel
        {
            get => _showYAxisLabel;
            set
            {
                _showYAxisLabel = value;
                InValidate();
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Cross_Section_AxisOptions")]
        [LocalizedDescription("CS_ShowXAxis_Description")]
        [LocalizedDisplayName("CS_ShowXAxis")]
        public bool ShowXAxis
        {
            get { return _showXAxis; }
            set
            {
                _showXAxis = value;
                InValidate();
            }
        }

        /// <summary>
        /// A listed name. A non-Auto ratio with RatioX or RatioY of 0 or less throws. Each
        /// assignment subscribes the new object to _aspectRatio_PropertyChanged.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Cross_Section_AxisOptions")]
        [LocalizedDescription("CS_AspectRatio_Description")]
        [LocalizedDisplayName("CS_AspectRatio")]
        public AspectRatio AspectRatio
        {
            get { return _aspectRatio; }
            set
            {
                _aspectRatio = value;
                _aspectRatio.PropertyChanged += _aspectRatio_PropertyChanged;
                InValidate();
            }
        }

        /// <summary>
        /// The caller name here is this handler's own name, which is not listed. Edits made inside
        /// AspectRatio therefore only set HasError.
        /// </summary>
        void _aspectRatio_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            InValidate();
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Cross_Section_GridOptions")]
        [LocalizedDescription("CS_ShowHorizontalGridLines_Description")]
        [LocalizedDisplayName("CS_ShowHorizontalGridLines")]
        public bool ShowHorizontalGridLines
        {
            get => _showHorizontalGridLines;
            set
            {
                _showHorizontalGridLines = value;
                InValidate();
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Cross_Section_GridOptions")]
        [LocalizedDescription("CS_ShowVerticalGridLines_Description")]
        [LocalizedDisplayName("CS_ShowVerticalGridLines")]
        public bool ShowVerticalGridLines
        {
            get => _showVerticalGridLines;
            set
            {
                _showVerticalGridLines = value;
                InValidate();
            }
        }

        /// <summary>
        /// The defaults are the shared WPF Brushes instances. Clone copies each brush with
        /// CloneCurrentValue, so the copy does not hold these shared brushes.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Cross_Section_GridOptions")]
        [LocalizedDescription("CS_BackgroundColor_Description")]
        [LocalizedDisplayName("CS_BackgroundColor")]
        public Brush BackgroundColor
        {
            get => _background;
            set
            {
                _background = value;
                InValidate();
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Cross_Section_GridOptions")]
        [LocalizedDescription("CS_MajorGridLineColor_Description")]
        [LocalizedDisplayName("CS_MajorGridLineColor")]
        public Brush MajorGridLineColor
        {
            get => _majorGridLinesBrush;
            set
            {
                _majorGridLinesBrush = value;
                InValidate();
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Cross_Section_GridOptions")]
        [LocalizedDescription("CS_MinorGridLineColor_Description")]
        [LocalizedDisplayName("CS_MinorGridLineColor")]
        public Brush MinorGridLineColor
        {
            get => _minorGridLinesBrush;
            set
            {
                _minorGridLinesBrush = value;
                InValidate();
            }
        }

        [System.ComponentModel.Browsable(true)]
        [LocalizedCategory("Cross_Section_GridOptions")]
        [LocalizedDescription("CS_LegendPlacement_Description")]
        [LocalizedDisplayName("CS_LegendPlacement")]
        public ContentPlacement LegendPlacement
        {
            get => _legendPlacement;
            set
            {
                _legendPlacement = value;
                InValidate();
            }
        }

        /// <summary>
        /// Set by InValidate on each run. It starts false and becomes true on the first failing
        /// rule.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool HasError
        {
            get => _hasError;
            set
            {
                _hasError = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Checks every rule in a fixed order: sample count, distance unit, aspect ratio, profile
        /// thickness, marker and then viewpoints. A listed caller stops at the first failure with
        /// an ArgumentException. Any other caller runs all checks, marks HasError and then raises
        /// the change notification.
        /// </summary>
        private void InValidate([CallerMemberName]string propertyName = "")
        {
            bool throwException = true;
            if (!_propertiesForValidation.Contains(propertyName))
            {
                throwException = false;
            }

            // Reset first so a state that has become valid clears an earlier error.
            HasError = false;

            if (SampleCount < 2)
            {
                HasError = true;
                if (throwException)
                    throw new ArgumentException(Strings.ResourceManager.GetString("CrossSection_Invalid_Sample_Count"));
            }

            // Fails when Unknown is the selected distance unit.
            if (DistanceUnitCode.SelectedValue.Value == TeltaTroUnitCode.Unknown)
            {
                HasError = true;
                if (throwException)
                    throw new ArgumentException(Strings.ResourceManager.GetString("CrossSection_Invalid_Unit_Code"));
            }
            // An Auto ratio skips the RatioX and RatioY checks entirely.
            if (!AspectRatio.Auto)
            {
                if (AspectRatio.RatioX <= 0 || AspectRatio.RatioY <= 0)
                {
                    HasError = true;
                    if (throwException)
                        throw new ArgumentException(Strings.ResourceManager.GetString("CrossSection_Invalid_Aspect_Ratio"));
                }
            }

            if (ProfileThickness < 1 || ProfileThickness > 10)
            {
                HasError = true;
                if (throwException)
                    throw new ArgumentException(Strings.ResourceManager.GetString("CrossSection_Invalid_Profile_Thickness"));
            }

            // The symbol's own HasError and its Size range both give the same marker-size message.
            if (ShowMarkerOnMap.HasError)
            {
                HasError = true;
                if (throwException)
                    throw new ArgumentException(Strings.ResourceManager.GetString("CrossSection_Invalid_Marker_Size"));
            }

            if (ShowMarkerOnMap.Size < 1 || ShowMarkerOnMap.Size > 48)
            {
                HasError = true;
                if (throwException)
                    throw new ArgumentException(Strings.ResourceManager.GetString("CrossSection_Invalid_Marker_Size"));
            }
            if (ShowMarkerOnMap.Size < 1 || ShowMarkerOnMap.Size > 48)
            {
                HasError = true;
                if (throwException)
                    throw new ArgumentException(Strings.ResourceManager.GetString("CrossSection_Invalid_Marker_Size"));
            }

            // Viewpoints are only checked while line-of-sight options are displayed. With the flag
            // false, invalid viewpoints never set HasError.
            if (DisplayLineOfSightOptions)
            {
                if (SourceViewPoint.HasError() || DestinationViewPoint.HasError())
                {
                    HasError = true;
                    if (throwException)
                        throw new ArgumentException(Strings.ResourceManager.GetString("CrossSection_Invalid_Viewpoint"));
                }
            }

            // Reached only when nothing threw. It announces the calling property by name so
            // bindings refresh.
            NotifyPropertyChanged(propertyName);
        }

        /// <summary>
        /// Explicit ICloneable implementation that returns the typed copy as an object.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }

        public CrossSectionOptionsViewModel Clone()
        {
            return CustomClone();
        }

        /// <summary>
        /// The constructor runs first and sets the defaults. The initializer then applies every
        /// value through its setter, in the listed order, so each step re-runs InValidate. A copied
        /// value that fails a listed rule, such as a SampleCount of 1, makes Clone throw.
        /// </summary>
        private CrossSectionOptionsViewModel CustomClone()
        {
            // AspectRatio comes first so later validating setters can read it. HasError is copied
            // early, but later setters recompute it. Selectors get the original's ItemSource and
            // SelectedIndex rather than rebuilding their lists. Viewpoints are rebuilt from their
            // coordinates and offset.
            return new CrossSectionOptionsViewModel
            {
                AspectRatio = new AspectRatio
                {
                    Auto = AspectRatio.Auto,
                    RatioX = AspectRatio.RatioX,
                    RatioY = AspectRatio.RatioY,
                },
                BackgroundColor = BackgroundColor.CloneCurrentValue(),
                LegendPlacement = LegendPlacement,
                HasError = HasError,
                MajorGridLineColor = MajorGridLineColor.CloneCurrentValue(),
                MarkerStyle = MarkerStyle,
                MinorGridLineColor = MinorGridLineColor.CloneCurrentValue(),
                ReadFromBaseResolutionOnly = ReadFromBaseResolutionOnly,
                SpecifySampleCount = SpecifySampleCount,
                SampleCount = SampleCount,
                OriginalSampleCount = OriginalSampleCount,
                ShowHorizontalGridLines = ShowHorizontalGridLines,
                ShowMarkerOnMap = new MapMarkerSymbol
                {
                    FillColor = ShowMarkerOnMap.FillColor,
                    IsShown = ShowMarkerOnMap.IsShown,
                    Size = ShowMarkerOnMap.Size,
                    SelectedSymbolCharCode = ShowMarkerOnMap.SelectedSymbolCharCode,
                },
                ShowVerticalGridLines = ShowVerticalGridLines,
                ShowXAxis = ShowXAxis,
                ShowXAxisLabel = ShowXAxisLabel,
                ShowYAxisLabel = ShowYAxisLabel,
                ChartTitle = ChartTitle,
                ProfileThickness = ProfileThickness,
                DistanceUnitCode = new KeyValueSelectorVm<string, TeltaTroUnitCode>
                {
                    ItemSource = DistanceUnitCode.ItemSource,
                    SelectedIndex = DistanceUnitCode.SelectedIndex,
                },

                SourceViewPoint = new LineOfSightViewPoint(SourceViewPoint.OriginX, SourceViewPoint.OriginY, SourceViewPoint.Offset),
                DestinationViewPoint = new LineOfSightViewPoint(DestinationViewPoint.OriginX, DestinationViewPoint.OriginY, DestinationViewPoint.Offset),
                ParameterUnits = new KeyValueSelectorVm<string, TeltaTroUnitCode>
                {
                    ItemSource = ParameterUnits.ItemSource,
                    SelectedIndex = ParameterUnits.SelectedIndex,
                },
                RasterVerticalUnits = new KeyValueSelectorVm<string, TeltaTroUnitCode>
                {
                    ItemSource = RasterVerticalUnits.ItemSource,
                    SelectedIndex = RasterVerticalUnits.SelectedIndex,
                },
                EarthCurvatureModel = new KeyValueSelectorVm<string, EarthCurvatureModel>
                {
                    ItemSource = EarthCurvatureModel.ItemSource,
                    SelectedIndex = EarthCurvatureModel.SelectedIndex,
                },
                DisplayLineOfSightOptions = DisplayLineOfSightOptions,
                LineOutput = LineOutput,
                PlanOption = PlanOption
            };
        }
    }
}
