/*
 * Hosts one scale bar drawing with its end labels, its ground-units text and an optional
 * cartographic scale text, and copies values from a ScaleBarViewModel into bindable properties
 * that the XAML reads. The constructor picks the bar type, applies fonts and colours, and then
 * fills in sizes and labels. After that, callers use UpdateScaleBar to rebuild the bar for a new
 * type or style, and Update to refresh values only. Each refresh ends with a forced measure and
 * arrange, so ActualWidth and ActualHeight are current when the frame code reads them. The
 * ground-units label can switch into an edit mode whose text is written back to the view model.
 */
using MiProAddInHelpers;
using TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.Models;
using TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.ViewModels;
using MiProAddInFontPicker;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.Views.Scalebars
{
    /// <summary>
    /// Interaction logic for LayoutScaleBarControl.xaml
    /// </summary>
    public partial class LayoutScaleBarControl
    {
        /// <summary>
        /// View model kept from the constructor so that edited ground-units text can be written
        /// back to it; it stays null when the parameterless constructor is used.
        /// </summary>
        private readonly ScaleBarViewModel _sbvm;
        private ScaleBarControlBase _scaleBar;
        private double _scaleFactor;
        private double _scalebarfontSize;
        private double _scalebarContentWidth;
        private double _scalebarContentHeight;
        private string _groundUnitsLabelText;
        private bool _groundUnitsLabelIsReadOnly;
        private string _minScaleValue;
        private string _maxScaleValue;
        private string _cartoScaleText;

        public ScaleBarControlBase ScaleBar
        {
            get { return _scaleBar; }
            set
            {
                _scaleBar = value;
                OnPropertyChanged("ScaleBar");
            }
        }

        public double ScaleFactor
        {
            get { return _scaleFactor; }
            set
            {
                // Raises a change only when CompareDoubles.Compare returns false for the stored
                // value and the new one.
                if (!CompareDoubles.Compare(_scaleFactor, value))
                {
                    _scaleFactor = value;
                    OnPropertyChanged("ScaleFactor");
                }
            }
        }

        public double ScalebarFontSize
        {
            get { return _scalebarfontSize; }
            set
            {
                // Changes of 0.001 or less are ignored, so re-applying the same size raises no
                // change and causes no re-binding; the width and height setters below follow the
                // same rule.
                if (Math.Abs(_scalebarfontSize - value) > 0.001)
                {
                    _scalebarfontSize = value;
                    OnPropertyChanged("ScalebarFontSize");
                }
            }
        }

        public double ScalebarContentWidth
        {
            get { return _scalebarContentWidth; }
            set
            {
                if (Math.Abs(_scalebarContentWidth - value) > 0.001)
                {
                    _scalebarContentWidth = value;
                    OnPropertyChanged("ScalebarContentWidth");
                }
            }
        }

        public double ScalebarContentHeight
        {
            get { return _scalebarContentHeight; }
            set
            {
                if (Math.Abs(_scalebarContentHeight - value) > 0.001)
                {
                    _scalebarContentHeight = value;
                    OnPropertyChanged("ScalebarContentHeight");
                }
            }
        }

        public string GroundUnitLabelText
        {
            get { return _groundUnitsLabelText; }
            set
            {
                if (_groundUnitsLabelText != value)
                {
                    _groundUnitsLabelText = value;
                    OnPropertyChanged("GroundUnitLabelText");
                }
            }
        }

        /// <summary>
        /// Unlike the other setters, this one raises a change even when the value is the same.
        /// </summary>
        public bool GroundUnitsLabelIsReadOnly
        {
            get { return _groundUnitsLabelIsReadOnly; }
            set
            {
                _groundUnitsLabelIsReadOnly = value;
                OnPropertyChanged("GroundUnitsLabelIsReadOnly");
            }
        }

        public string MinScaleValue
        {
            get { return _minScaleValue; }
            set
            {
                if (_minScaleValue != value)
                {
                    _minScaleValue = value;
                    OnPropertyChanged("MinScaleValue");
                }
            }
        }

        public string MaxScaleValue
        {
            get { return _maxScaleValue; }
            set
            {
                if (_maxScaleValue != value)
                {
                    _maxScaleValue = value;
                    OnPropertyChanged("MaxScaleValue");
                }
            }
        }

        public string CartoScaleText
        {
            get { return _cartoScaleText; }
            set
            {
                if (_cartoScaleText != value)
                {
                    _cartoScaleText = value;
                    OnPropertyChanged("CartoScaleText");
                }
            }
        }

        public LayoutScaleBarControl()
        {
            InitializeComponent();
        }

        public LayoutScaleBarControl(ScaleBarViewModel sbvm, double layoutPageScale, bool showEditIcon=false)
        {
            InitializeComponent();

            // The edit button shows only when showEditIcon is true.
            if (showEditIcon)
                GroundUnitsEditButton.Visibility = Visibility.Visible;
            else
                GroundUnitsEditButton.Visibility = Visibility.Collapsed;

            // With the icon shown, the ground-units grid gets a top margin of 1; without it, the
            // margin set in XAML stays.
            if (showEditIcon)
                GroundUnitsGrid.Margin = new Thickness(0,1,0,0);

            // The label starts read-only; a click on it or the edit button switches it to editing.
            GroundUnitsLabelIsReadOnly = true;
            _sbvm = sbvm;
            // UpdateScaleBar must run before Update, because it creates the bar that gets styled,
            // and the measure at the end of Update then includes that bar.
            UpdateScaleBar(sbvm);
            Update(sbvm, layoutPageScale);
        }

        /// <summary>
        /// Replaces ScaleBar with a new control of the given type, which raises a change so the
        /// XAML can show it; a type that matches none of the four cases leaves ScaleBar as it was.
        /// </summary>
        public void SetScaleBar(ScaleBarType scaleBarType)
        {
            switch (scaleBarType)
            {
                case ScaleBarType.Solid:
                    ScaleBar = new SolidScaleBarControl();
                    break;
                case ScaleBarType.Checked:
                    ScaleBar = new CheckedScaleBarUserControl();
                    break;
                case ScaleBarType.Line:
                    ScaleBar = new LineScaleBarUserControl();
                    break;
                case ScaleBarType.Tick:
                    ScaleBar = new TickScaleBarUserControl();
                    break;
            }

        }

        public void Update(ScaleBarViewModel sbvm)
        {
            ScalebarContentWidth = sbvm.DisplayBarLengthPixels;
            ScalebarContentHeight =sbvm.DisplayBarHeightPixels;
            // The left end label always reads 0, and the right end shows the view model's display
            // scale string.
            MinScaleValue = "0";
            MaxScaleValue = sbvm.DisplayScaleStr;
            GroundUnitLabelText = sbvm.DisplayUnitsStr;
            // When the cartographic string is hidden, only the label collapses and CartoScaleText
            // keeps its last value.
            if (sbvm.ShowCartoGraphicScaleString)
            {
                CartoScaleLabel.Visibility = Visibility.Visible;
                CartoScaleText = sbvm.DisplayCartographicScaleStr;
            }
            else
            {
                CartoScaleLabel.Visibility = Visibility.Collapsed;
            }

            ScalebarFontSize = sbvm.DisplayFontSize;
            // Measuring with unlimited space gives the natural size; Arrange at the named
            // LayoutScaleBarUserControl element's desired size, followed by UpdateLayout, makes
            // ActualWidth and ActualHeight current, and ScaleBarFrameControl.UpdateScaleBarFrame
            // reads them right after this call.
            Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            Arrange(new Rect(0, 0, LayoutScaleBarUserControl.DesiredSize.Width, LayoutScaleBarUserControl.DesiredSize.Height));
            UpdateLayout();
        }

        /// <summary>
        /// Applies the view model's font to all four text labels and its three colours to the
        /// current bar, then lays the control out again because a font change alters its size.
        /// </summary>
        public void UpdateStyle(ScaleBarViewModel sbvm)
        {
            FontInfo.ApplyFont(LeftDisplayScaleLabel, sbvm.ScaleBarFontInfo);
            FontInfo.ApplyFont(RightDisplayScaleLabel, sbvm.ScaleBarFontInfo);
            FontInfo.ApplyFont(GroundUnitsLabel, sbvm.ScaleBarFontInfo);
            FontInfo.ApplyFont(CartoScaleLabel, sbvm.ScaleBarFontInfo);

            // The colours are skipped when no bar has been created yet.
            if (ScaleBar!=null)
            {
                ScaleBar.Color1 = sbvm.ScaleBarColor1;
                ScaleBar.Color2 = sbvm.ScaleBarColor2;
                ScaleBar.BackgroundColor = sbvm.ScaleBarBackgroundColor;
            }
            Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            Arrange(new Rect(0, 0, LayoutScaleBarUserControl.DesiredSize.Width, LayoutScaleBarUserControl.DesiredSize.Height));
            UpdateLayout();
        }
        /// <summary>
        /// Builds a new bar of the view model's type, sizes it to the display bar length and height
        /// in pixels, and styles it; labels and values are not refreshed here, and the bar set by
        /// SetScaleBar is used straight away.
        /// </summary>
        public void UpdateScaleBar(ScaleBarViewModel sbvm)
        {

            SetScaleBar(sbvm.ScaleBarType);
            ScaleBar.ScaleBarWidth = sbvm.DisplayBarLengthPixels;
            ScaleBar.ScaleBarHeight = sbvm.DisplayBarHeightPixels;
            UpdateStyle(sbvm);

        }

        /// <summary>
        /// Stores the layout page scale as ScaleFactor first, then refreshes the values, so both
        /// change in one call.
        /// </summary>
        public void Update(ScaleBarViewModel sbvm, double layoutPageScale)
        {
            ScaleFactor = layoutPageScale;
            Update(sbvm);
        }

        /// <summary>
        /// While the label is read-only, a press on it switches to edit mode and marks the event
        /// handled, so later routing of this press does not act on it; the control's own
        /// OnMouseDown runs in either case.
        /// </summary>
        private void GroundUnitsLabel_OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (GroundUnitsLabelIsReadOnly)
            {
                ChangeGroundUnitLabelEditMode(true);
                e.Handled = true;
            }

            OnMouseDown(e);
        }

        private void GroundUnitsEditButton_OnClick(object sender, RoutedEventArgs e)
        {
            ChangeGroundUnitLabelEditMode(true);
        }

        /// <summary>
        /// Turning edit mode on makes the label writable, selects its text and focuses it. Turning
        /// it off copies the label text into the view model's DisplayUnitsStr when a view model
        /// exists, then locks the label again.
        /// </summary>
        private void ChangeGroundUnitLabelEditMode(bool editModeOn)
        {
            if (editModeOn)
            {
                GroundUnitsLabelIsReadOnly = false;
                GroundUnitsLabel.SelectAll();
                GroundUnitsLabel.Focus();
            }
            else
            {
                if (_sbvm != null)
                    _sbvm.DisplayUnitsStr = GroundUnitsLabel.Text;
                GroundUnitsLabelIsReadOnly = true;
            }
        }

        /// <summary>
        /// Leaving the label commits whatever was typed.
        /// </summary>
        private void GroundUnitsLabel_OnLostFocus(object sender, RoutedEventArgs e)
        {
            ChangeGroundUnitLabelEditMode(false);
            OnLostFocus(e);
        }

        /// <summary>
        /// Escape is only marked handled, so it neither commits nor reverts the text. Return
        /// commits the ground-units text whether or not the label is being edited. Every key still
        /// goes on to the base handler.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
            }
            else if (e.Key == Key.Return)
            {
                ChangeGroundUnitLabelEditMode(false);
            }

            base.OnPreviewKeyDown(e);
        }
    }

    /// <summary>
    /// Adds up half of each double among the bound values; any other value is skipped, and null or
    /// empty input gives 0. For example, 100.0 and 40.0 give 50 + 20 = 70. ConvertBack throws, so
    /// this converter works for one-way bindings only.
    /// </summary>
    public sealed class SumHalfValuesConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter,
            CultureInfo culture)
        {
            double sum = 0;
            if (values != null && values.Length > 0)
            {
                foreach (var x in values)
                {
                    if (x is double)
                        sum += (double) x/2;
                }
            }
            return sum;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
            CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Returns half the second value minus half the first when there are exactly two values; any
    /// other count gives 0. Both values must be boxed doubles, or the cast throws. For example,
    /// 100.0 and 40.0 give 20 - 50 = -30.
    /// </summary>
    public sealed class HalfWidthsDiffConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter,
            CultureInfo culture)
        {
            double diff = 0;
            if (values != null && values.Length == 2)
            {
                var width1 = (double) values[0]/2;
                var width2 = (double) values[1]/2;
                diff = width2 - width1;
            }
            return diff;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
            CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
