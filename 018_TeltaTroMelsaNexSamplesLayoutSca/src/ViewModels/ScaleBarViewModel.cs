using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.Scalebars;
using TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.Models;

namespace TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.ViewModels
{
    /// <summary>
    /// Class to model updated values for a scalebar.
    /// </summary>
    public class ScaleBarViewModel : INotifyPropertyChanged, ICloneable
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public ScaleBarViewModel()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="barLength">The length of the bar (in inches).</param>
        /// <param name="barHeight">The height of the bar (in inches).</param>
        /// <param name="scale">The map scale.</param>
        /// <param name="cartoScale">Cartographic scale.</param>
        /// <param name="groundUnitsString">Ground units string.</param>
        /// <param name="displayUnitsString">Display units string.</param>
        /// <param name="paperUnitsString">Paper units string.</param>
        /// <param name="fontSize">Font size.</param>
        public ScaleBarViewModel(double barLength, double barHeight, double scale, double cartoScale, string groundUnitsString, string displayUnitsString,
            string paperUnitsString, double fontSize)
        {
            Update(barLength, barHeight, scale, cartoScale, groundUnitsString, displayUnitsString, paperUnitsString, fontSize);
            SetDefaultStyle();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Updates the bar length, bar height and scale.
        /// </summary>
        /// <param name="barLength">The length of the bar (in inches).</param>
        /// <param name="barHeight">The height of the bar (in inches).</param>
        /// <param name="scale">The map scale.</param>
        /// <param name="cartoScale">Cartographic scale.</param>
        /// <param name="groundUnitsString">Ground units string.</param>
        /// <param name="displayUnitsString">Display units string.</param>
        /// <param name="paperUnitsString">Paper units string.</param>
        /// <param name="fontSize">Font size.</param>
        public void Update(double barLength, double barHeight, double scale, double cartoScale, 
            string groundUnitsString, string displayUnitsString, string paperUnitsString, double fontSize)
        {
            DisplayScaleStr = TeltaTroProAddInUtilities.FormatScaleForDisplay(scale);
            DisplayPaperLengthStr = TeltaTroProAddInUtilities.FormatScaleForDisplay(barLength);
            DisplayCartographicScaleStr = TeltaTroProAddInUtilities.FormatCartoScaleForDisplay(cartoScale);
            DisplayUnitsStr = displayUnitsString;
            DisplayBarLengthInches = TeltaTroProAddInUtilities.ConvertUnits(barLength, "in", paperUnitsString);
            _actualBarLengthPixels = TeltaTroProAddInUtilities.InchesToWpfPixels(DisplayBarLengthInches);
            DisplayBarLengthPixels = (LimitWidthForDialog && _actualBarLengthPixels > _widthLimitPixels) ? _widthLimitPixels : _actualBarLengthPixels;
            DisplayBarHeightPixels = TeltaTroProAddInUtilities.InchesToWpfPixels(barHeight);
            DisplayFontSize = fontSize;
            _paperUnits = paperUnitsString;
            _groundUnits = groundUnitsString;
            FullDisplayScaleStr = DisplayPaperLengthStr + " " + TeltaTroProAddInUtilities.GetDisplayLengthAbbr(_paperUnits) + " = " + DisplayScaleStr + " " + TeltaTroProAddInUtilities.GetDisplayLengthAbbr(_groundUnits);
        }

        /// <summary>
        /// Sets the style.
        /// </summary>
        /// <param name="scaleBarStyleInfo">The scale bar style information.</param>
        public void SetStyle(ScaleBarStyleInfo scaleBarStyleInfo)
        {
            ScaleBarFontInfo = scaleBarStyleInfo.ScalebarFontInfo.Clone();
            ScaleBarColor1 = scaleBarStyleInfo.ScaleBarColor1;
            ScaleBarColor2 = scaleBarStyleInfo.ScaleBarColor2;
            ScaleBarBackgroundColor = scaleBarStyleInfo.ScaleBarBackgroundColor;
            ScaleBarType = scaleBarStyleInfo.ScaleBarType;
        }

        /// <summary>
        /// Sets the default style.
        /// </summary>
        public void SetDefaultStyle()
        {
            ScaleBarFontInfo = new MiProAddInFontPicker.FontInfo()
            {
                Family = new FontFamily("Segoe UI"),
                Size = DisplayFontSize,
                BrushColor = new SolidColorBrush { Color = Colors.Black },
                Decorations = new System.Windows.TextDecorationCollection()
            };

            ScaleBarColor1 = new SolidColorBrush { Color = Colors.White };
            ScaleBarColor2 = new SolidColorBrush { Color = Colors.Black };
            ScaleBarBackgroundColor = new SolidColorBrush { Color = Colors.Black };
            ScaleBarType = ScaleBarType.Solid;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the displayed bar length is limited to fit the dialog.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the displayed bar length is limited; otherwise, <c>false</c>.
        /// </value>
        public bool LimitWidthForDialog
        {
            get
            {
                return _limitWidthForDialog;
            }
            set
            {
                _limitWidthForDialog = value;
                if (!_limitWidthForDialog)
                {
                    DisplayBarLengthPixels = _actualBarLengthPixels;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the cartoGraphic scale string.
        /// </summary>
        /// <value>
        ///   <c>true</c> if should show the cartoGraphic scale string; otherwise, <c>false</c>.
        /// </value>
        public bool ShowCartoGraphicScaleString
        {
            get { return _showCartoGraphicScaleString; }
            set
            {
                if (_showCartoGraphicScaleString != value)
                {
                    _showCartoGraphicScaleString = value;
                    OnPropertyChanged("ShowCartoGraphicScaleString");
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the scale bar.
        /// </summary>
        /// <value>
        /// The type of the scale bar.
        /// </value>
        public ScaleBarType ScaleBarType
        {
            get { return _scaleBarType; }
            set
            {
                if (_scaleBarType != value)
                {
                    _scaleBarType = value;
                    OnPropertyChanged("ScaleBarType");
                }
            }
        }

        /// <summary>
        /// Gets or sets the scalebar font information.
        /// </summary>
        /// <value>
        /// The scalebar font information.
        /// </value>
        public MiProAddInFontPicker.FontInfo ScaleBarFontInfo
        {
            get { return _scaleBarFontInfo; }
            set
            {
                _scaleBarFontInfo = value;
                OnPropertyChanged("ScaleBarFontInfo");
                OnPropertyChanged("ScaleBarStyle");
            }
        }

        /// <summary>
        /// Gets or sets the scalebar color1.
        /// </summary>
        /// <value>
        /// The scalebar color1.
        /// </value>
        public SolidColorBrush ScaleBarColor1
        {
            get { return _scaleBarColor1; }
            set
            {
                _scaleBarColor1 = value;
                OnPropertyChanged("ScaleBarColor1");
                OnPropertyChanged("ScaleBarStyle");
            }
        }

        /// <summary>
        /// Gets or sets the scalebar color2.
        /// </summary>
        /// <value>
        /// The scalebar color2.
        /// </value>
        public SolidColorBrush ScaleBarColor2
        {
            get { return _scaleBarColor2; }
            set
            {
                _scaleBarColor2 = value;
                OnPropertyChanged("ScaleBarColor2");
                OnPropertyChanged("ScaleBarStyle");
            }
        }

        /// <summary>
        /// Gets or sets the scalebar background color.
        /// </summary>
        /// <value>
        /// The scalebar background color.
        /// </value>
        public SolidColorBrush ScaleBarBackgroundColor
        {
            get { return _scaleBarBackgroundColor; }
            set
            {
                _scaleBarBackgroundColor = value;
                OnPropertyChanged("ScaleBarBackgroundColor");
                OnPropertyChanged("ScaleBarStyle");
            }
        }

        /// <summary>
        /// Gets the full display scale string.
        /// </summary>
        public string FullDisplayScaleStr
        {
            get { return _fullDisplayScaleStr; }
            set
            {
                if (_fullDisplayScaleStr != value)
                {
                    _fullDisplayScaleStr = value;
                    OnPropertyChanged("FullDisplayScaleStr");
                }
            }
        }

        /// <summary>
        /// Gets the display scale string.
        /// </summary>
        /// <value>
        /// The display scale string.
        /// </value>
        public string DisplayScaleStr
        {
            get { return _displayScaleStr; }
            set
            {
                if (_displayScaleStr != value)
                {
                    _displayScaleStr = value;
                    OnPropertyChanged("DisplayScaleStr");
                }
            }
        }

        /// <summary>
        /// Gets the display cartographic scale string.
        /// </summary>
        /// <value>
        /// The display cartographic scale string.
        /// </value>
        public string DisplayCartographicScaleStr
        {
            get { return _displayCartographicScaleStr; }
            set
            {
                if (_displayCartographicScaleStr != value)
                {
                    _displayCartographicScaleStr = value;
                    OnPropertyChanged("DisplayCartographicScaleStr");
                }
            }
        }

        /// <summary>
        /// Gets the display units string.
        /// </summary>
        /// <value>
        /// The display units string.
        /// </value>
        public string DisplayUnitsStr
        {
            get { return _displayUnitsStr; }
            set
            {
                if (_displayUnitsStr != value)
                {
                    _displayUnitsStr = value;
                    OnPropertyChanged("DisplayUnitsStr");
                }
            }
        }

        /// <summary>
        /// Gets the display paper length string.
        /// </summary>
        /// <value>
        /// The display paper length string.
        /// </value>
        public string DisplayPaperLengthStr
        {
            get { return _displayPaperLengthStr; }
            set
            {
                if (_displayPaperLengthStr != value)
                {
                    _displayPaperLengthStr = value;
                    OnPropertyChanged("DisplayPaperLengthStr");
                }
            }
        }

        /// <summary>
        /// Gets the display bar length pixels.
        /// </summary>
        /// <value>
        /// The display bar length pixels.
        /// </value>
        public double DisplayBarLengthPixels
        {
            get { return _displayBarLengthPixels; }
            private set
            {
                if (Math.Abs(_displayBarLengthPixels - value) > 0.0001)
                {
                    _displayBarLengthPixels = value;
                    OnPropertyChanged("DisplayBarLengthPixels");
                }
            }
        }

        /// <summary>
        /// Gets the display bar height pixels.
        /// </summary>
        /// <value>
        /// The display bar height pixels.
        /// </value>
        public double DisplayBarHeightPixels
        {
            get { return _displayBarHeightPixels; }
            private set
            {
                if (Math.Abs(_displayBarHeightPixels - value) > 0.0001)
                {
                    _displayBarHeightPixels = value;
                    OnPropertyChanged("DisplayBarHeightPixels");
                }
            }
        }

        /// <summary>
        /// Gets the display bar length inches.
        /// </summary>
        /// <value>
        /// The display bar length inches.
        /// </value>
        public double DisplayBarLengthInches
        {
            get { return _displayBarLengthInches; }
            set
            {
                if (Math.Abs(_displayBarLengthInches - value) > 0.0001)
                {
                    _displayBarLengthInches = value;
                    OnPropertyChanged("DisplayBarLengthInches");
                }
            }
        }

        /// <summary>
        /// Gets the display font size.
        /// </summary>
        /// <value>
        /// The display font size.
        /// </value>
        public double DisplayFontSize
        {
            get { return _displayFontSize; }
            set
            {
                if (Math.Abs(_displayFontSize - value) > 0.0001)
                {
                    _displayFontSize = value;
                    OnPropertyChanged("DisplayFontSize");
                }
            }
        }

        #endregion

        #region Property Changed

        /// <summary>
        /// This event is fired when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when a property changes.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        #region ICloneable Members

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            return MemberwiseClone();
        }
        #endregion

        #region scalebar info
        /// <summary>
        /// Gets the style information of the current scale bar.
        /// </summary>
        /// <returns></returns>
        public ScaleBarStyleInfo GetScaleBarStyleInfo()
        {
            return new ScaleBarStyleInfo()
            {
                ScalebarFontInfo = ScaleBarFontInfo.Clone(),
                ScaleBarColor1 = ScaleBarColor1,
                ScaleBarColor2 = ScaleBarColor2,
                ScaleBarBackgroundColor = ScaleBarBackgroundColor,
                ScaleBarType = ScaleBarType
            };
        }
        #endregion
        #region Private fields
        private string _displayScaleStr;
        private string _displayCartographicScaleStr;
        private string _displayUnitsStr;
        private string _displayPaperLengthStr;
        private string _groundUnits;
        private string _paperUnits;
        private string _fullDisplayScaleStr;

        private double _displayBarLengthPixels;
        private double _displayBarHeightPixels;
        private double _displayBarLengthInches;
        private double _displayFontSize;
        private bool _showCartoGraphicScaleString;
        private bool _limitWidthForDialog;

        private MiProAddInFontPicker.FontInfo _scaleBarFontInfo;
        private SolidColorBrush _scaleBarColor1;
        private SolidColorBrush _scaleBarColor2;
        private SolidColorBrush _scaleBarBackgroundColor;

        private ScaleBarType _scaleBarType;
        private const double _widthLimitPixels = 600;
        private double _actualBarLengthPixels;
        #endregion
    }
}
