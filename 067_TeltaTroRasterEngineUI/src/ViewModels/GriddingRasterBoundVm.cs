/*
 * Holds the origin and extent of a rectangular raster region, plus a selector of extent types that
 * is built on first read. The four coordinate properties raise a change notification only when
 * their value actually changes. FillRectangleRegionDetails asks a selection helper whether a
 * rectangle is selected. If one is, it loads four coordinate strings into OriginX, OriginY,
 * ExtentX and ExtentY, in that order, and logs and swallows any exception.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class GriddingRasterBoundVm : ValidatableViewModel
    {
        private double _originX;
        private double _originY;
        private double _extentY;
        private double _extentX;
        private KeyValueSelectorVm<string, short> _extentType;

        public KeyValueSelectorVm<string, short> ExtentType
        {
            get
            {
                // Built on the first read only; later reads return the same instance with its
                // current selection.
                if (_extentType == null)
                {
                    _extentType = new KeyValueSelectorVm<string, short>();
                    // Adds one entry per RasterInterpolationExtentType member: the key is the
                    // localized string whose resource name is the member name, and the value is
                    // the member's numeric value as a short.
                    var combo = Enum.GetValues(typeof(RasterInterpolationExtentType)).Cast<Enum>().Select(
                               (e) => new KeyValuePair<string, short>(Strings.ResourceManager.GetString(e.ToString()), Convert.ToInt16(e)));
                    _extentType.SetValue(combo);
                    // Enum.GetValues orders members by value, so index 1 selects the member with
                    // the second-lowest value.
                    _extentType.SelectedIndex = 1;
                }

                return _extentType;
            }
        }

        public double OriginX
        {
            get { return _originX; }
            set
            {
                // Setting the same value again raises no notification.
                if (_originX != value)
                {
                    _originX = value;
                    NotifyPropertyChanged("OriginX");
                }
            }
        }

        public double OriginY
        {
            get { return _originY; }
            set
            {
                if (_originY != value)
                {
                    _originY = value;
                    NotifyPropertyChanged("OriginY");
                }
            }
        }

        public double ExtentX
        {
            get { return _extentX; }
            set
            {
                if (_extentX != value)
                {
                    _extentX = value;
                    NotifyPropertyChanged("ExtentX");
                }
            }
        }

        public double ExtentY
        {
            get { return _extentY; }
            set
            {
                if (_extentY != value)
                {
                    _extentY = value;
                    NotifyPropertyChanged("ExtentY");
                }
            }
        }

        /// <summary>
        /// Both defaults, 0 and an empty string, go unchanged to GetSelectedRectangleCoordinates,
        /// together with the decimal-format preference.
        /// </summary>
        public void FillRectangleRegionDetails(int windowId = 0, string coordinatestring = "")
        {
            try
            {
                MiSelectionUtility _miSelctionUtility = new MiSelectionUtility();

                if (_miSelctionUtility.CheckRectangleSelected())
                {
                    // The array is read as origin X, origin Y, extent X, extent Y, and a null
                    // entry becomes 0.
                    string[] selectedCoordinates = _miSelctionUtility.GetSelectedRectangleCoordinates(windowId, coordinatestring, PreferenceProvider.DecimalFormatForMapBasic());

                    // Parsing with en-US culture means "12.5" reads as 12.5 whatever the user's
                    // locale. A malformed string throws, and any properties assigned before it
                    // keep their new values.
                    OriginX = selectedCoordinates[0] == null ? 0 : double.Parse(selectedCoordinates[0], CultureInfo.GetCultureInfo("en-US"));
                    OriginY = selectedCoordinates[1] == null ? 0 : double.Parse(selectedCoordinates[1], CultureInfo.GetCultureInfo("en-US"));
                    ExtentX = selectedCoordinates[2] == null ? 0 : double.Parse(selectedCoordinates[2], CultureInfo.GetCultureInfo("en-US"));
                    ExtentY = selectedCoordinates[3] == null ? 0 : double.Parse(selectedCoordinates[3], CultureInfo.GetCultureInfo("en-US"));
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the caller gets no signal that the region was not
                // filled.
                LogUtil.WriteLog("FillRectangleRegionDetails--" + ex.Message);
            }
        }
    }
}
