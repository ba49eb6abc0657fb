using System;
using TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.Scalebars;
using TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.ViewModels;

namespace TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn
{
    /// <summary>
    /// A scale bar: the map frame it measures, its requested length and height on paper, its paper
    /// and ground units, and the view model drawn from them. With automatic scaling the ground
    /// length is rounded to a whole step and the bar's paper length follows from it.
    /// </summary>
    public class ScaleBarModel : ICloneable
    {
        private LayoutMapFrameInfo _mapFrameInfo = new LayoutMapFrameInfo();

        public ScaleBarModel()
        {
            ScaleBarViewModel = new ScaleBarViewModel { DisplayFontSize = FontSize };
            ScaleBarViewModel.SetDefaultStyle();
        }

        public ScaleBarModel(ScaleBarModelInfo info)
            : this()
        {
            _mapFrameInfo = info.MapFrameInfo ?? new LayoutMapFrameInfo();
            _requestedScaleBarHeight = info.RequestedScaleBarHeight;
            _requestedScaleBarLength = info.RequestedScaleBarLength;
            _paperWidthUnits = info.PaperWidthUnits;
            _groundDistanceUnits = info.GroundDistanceUnits;
            _displayBarUnits = info.DisplayBarUnits;
            _fontSize = info.FontSize;
            _automaticScaling = info.AutomaticScaling;
            ScaleBarViewModel.ShowCartoGraphicScaleString = info.ShowCartographicScaleString;
            if (info.ScaleBarStyleInfo != null)
            {
                ScaleBarViewModel.SetStyle(info.ScaleBarStyleInfo);
            }
            Update();
        }

        public ScaleBarViewModel ScaleBarViewModel { get; private set; }

        /// <summary>
        /// The measured map frame; setting it redraws the bar.
        /// </summary>
        public LayoutMapFrameInfo MapFrameInfo
        {
            get { return _mapFrameInfo; }
            set
            {
                _mapFrameInfo = value ?? new LayoutMapFrameInfo();
                Update();
            }
        }

        /// <summary>Bar height, in inches.</summary>
        private double _requestedScaleBarHeight = 0.1;

        public double RequestedScaleBarHeight
        {
            get { return _requestedScaleBarHeight; }
            set { _requestedScaleBarHeight = value; Update(); }
        }

        /// <summary>Bar length, in paper units.</summary>
        private double _requestedScaleBarLength = 2;

        public double RequestedScaleBarLength
        {
            get { return _requestedScaleBarLength; }
            set { _requestedScaleBarLength = value; Update(); }
        }

        private string _paperWidthUnits = TeltaTroProAddInUtilities.DefaultPaperUnits;

        public string PaperWidthUnits
        {
            get { return _paperWidthUnits; }
            set { _paperWidthUnits = value; Update(); }
        }

        private string _groundDistanceUnits = TeltaTroProAddInUtilities.DefaultDistanceUnits;

        public string GroundDistanceUnits
        {
            get { return _groundDistanceUnits; }
            set { _groundDistanceUnits = value; Update(); }
        }

        private string _displayBarUnits;

        public string DisplayBarUnits
        {
            get { return _displayBarUnits; }
            set { _displayBarUnits = value; Update(); }
        }

        private double _fontSize = 8;

        public double FontSize
        {
            get { return _fontSize; }
            set { _fontSize = value; Update(); }
        }

        private bool _automaticScaling = true;

        public bool AutomaticScaling
        {
            get { return _automaticScaling; }
            set { _automaticScaling = value; Update(); }
        }

        /// <summary>
        /// The ground distance the bar covers, in ground units.
        /// </summary>
        public double GroundDistance { get; private set; }

        /// <summary>
        /// The bar's length on paper, in paper units (the requested one, or with automatic scaling
        /// the one its rounded ground distance gives).
        /// </summary>
        public double BarLength { get; private set; }

        /// <summary>
        /// Works out the bar from the map frame and the units, and redraws the view model.
        /// </summary>
        public void Update()
        {
            BarLength = RequestedScaleBarLength;
            GroundDistance = 0;
            double cartoScale = 0;
            if (_mapFrameInfo.MapScale > 0 && !string.IsNullOrEmpty(_mapFrameInfo.MapDistanceUnits))
            {
                GroundDistance = TeltaTroProAddInUtilities.PaperToGroundDistance(RequestedScaleBarLength, PaperWidthUnits, _mapFrameInfo.MapScale, _mapFrameInfo.MapDistanceUnits, GroundDistanceUnits);
                if (AutomaticScaling)
                {
                    GroundDistance = TeltaTroProAddInUtilities.CalculateOptimizedScale(GroundDistance);
                    BarLength = TeltaTroProAddInUtilities.GroundToPaperDistance(_mapFrameInfo.MapScale, _mapFrameInfo.MapDistanceUnits, GroundDistance, GroundDistanceUnits, PaperWidthUnits);
                }
                cartoScale = TeltaTroProAddInUtilities.GetCartographicScale(PaperWidthUnits, _mapFrameInfo);
            }
            ScaleBarViewModel.Update(BarLength, RequestedScaleBarHeight, GroundDistance, cartoScale, GroundDistanceUnits,
                DisplayBarUnits ?? TeltaTroProAddInUtilities.GetUnitsStringForDisplay(GroundDistanceUnits), PaperWidthUnits, FontSize);
        }

        /// <summary>
        /// The frame info with its scale in the ground units the bar already shows, so the bar
        /// keeps its units when the map's own units differ.
        /// </summary>
        public LayoutMapFrameInfo ConvertMapFrameInfoToExistingScaleBarUnits(LayoutMapFrameInfo mapFrameInfo)
        {
            var converted = mapFrameInfo.Clone();
            if (!string.IsNullOrEmpty(_mapFrameInfo.MapDistanceUnits) && !string.IsNullOrEmpty(mapFrameInfo.MapDistanceUnits)
                && _mapFrameInfo.MapDistanceUnits != mapFrameInfo.MapDistanceUnits)
            {
                converted.MapScale = TeltaTroProAddInUtilities.ConvertUnits(mapFrameInfo.MapScale, _mapFrameInfo.MapDistanceUnits, mapFrameInfo.MapDistanceUnits);
                converted.MapDistanceUnits = _mapFrameInfo.MapDistanceUnits;
            }
            return converted;
        }

        public ScaleBarModelInfo GetScaleBarModelInfo()
        {
            return new ScaleBarModelInfo
            {
                MapFrameInfo = _mapFrameInfo,
                RequestedScaleBarHeight = RequestedScaleBarHeight,
                RequestedScaleBarLength = RequestedScaleBarLength,
                PaperWidthUnits = PaperWidthUnits,
                GroundDistanceUnits = GroundDistanceUnits,
                DisplayBarUnits = DisplayBarUnits,
                FontSize = FontSize,
                AutomaticScaling = AutomaticScaling,
                ShowCartographicScaleString = ScaleBarViewModel.ShowCartoGraphicScaleString,
                ScaleBarStyleInfo = ScaleBarViewModel.GetScaleBarStyleInfo()
            };
        }

        public object Clone()
        {
            return new ScaleBarModel(GetScaleBarModelInfo());
        }

        public override bool Equals(object obj)
        {
            var other = obj as ScaleBarModel;
            return other != null
                && other.RequestedScaleBarHeight == RequestedScaleBarHeight && other.RequestedScaleBarLength == RequestedScaleBarLength
                && other.PaperWidthUnits == PaperWidthUnits && other.GroundDistanceUnits == GroundDistanceUnits
                && other.DisplayBarUnits == DisplayBarUnits && other.FontSize == FontSize && other.AutomaticScaling == AutomaticScaling
                && other._mapFrameInfo.MapWindowID == _mapFrameInfo.MapWindowID && other._mapFrameInfo.MapScale == _mapFrameInfo.MapScale;
        }

        public override int GetHashCode()
        {
            return _mapFrameInfo.MapWindowID;
        }
    }
}
