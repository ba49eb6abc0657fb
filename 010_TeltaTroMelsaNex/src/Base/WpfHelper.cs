/*
 * Stateless static helpers for a WPF client. They convert lengths between 96-per-inch
 * device-independent pixels (DIPs), points, inches, tenths of millimetres and device pixels,
 * compare doubles with a tolerance, and pack colours to and from one integer string. They also
 * parse parenthesised style clauses, handle angle geometry and find files by a looser name. Every
 * unit conversion takes its factor from GetWpfDeviceIndPixel, and the colour parser feeds the
 * brush builder.
 */
using TeltaTro.MelsaNex.NativeInterop;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;

namespace TeltaTro.MelsaNex.Base
{
    using Size = System.Windows.Size;
    using Point = System.Windows.Point;
    using Color = System.Windows.Media.Color;
    using Brush = System.Windows.Media.Brush;

    public static class WpfHelper
    {
        /// <summary>
        /// Each value is rounded to ten decimals before comparing, so 0.1 + 0.2 and 0.3 count as
        /// equal.
        /// </summary>
        public static bool PixelsEqual(double val1, double val2)
        {
          return Math.Round(val1, 10).Equals(Math.Round(val2, 10));
        }
        
        /// <summary>
        /// The difference must be strictly below tolerance. With the default double.Epsilon, the
        /// smallest positive double, only an exact match passes.
        /// </summary>
        public static bool DoublesEqual(double val1, double val2, double tolerance = double.Epsilon)
        {
            return Math.Abs(val1 - val2) < tolerance;
        }

        /// <summary>
        /// val1 must exceed val2 by more than tolerance, so 1.005 against 1.0 with tolerance 0.01
        /// gives false.
        /// </summary>
        public static bool DoublesGt(double val1, double val2, double tolerance = double.Epsilon)
        {
            return val1 - tolerance > val2;
        }

        public static bool DoublesLt(double val1, double val2, double tolerance = double.Epsilon)
        {
            return val1 + tolerance < val2;
        }

        /// <summary>
        /// Values within tolerance of each other also pass, not just clearly greater ones.
        /// </summary>
        public static bool DoublesGtEq(double val1, double val2, double tolerance = double.Epsilon)
        {
            return DoublesGt(val1, val2, tolerance) || DoublesEqual(val1, val2, tolerance);
        }

        public static bool DoublesLtEq(double val1, double val2, double tolerance = double.Epsilon)
        {
            return DoublesLt(val1, val2, tolerance) || DoublesEqual(val1, val2, tolerance);
        }

        /// <summary>
        /// An inch is 25.4 mm, which is 254 tenths of a millimetre.
        /// </summary>
        private const double TenthsOfMillimetersPerInch = 254.0d;

        // constant accessed in several places..
        // WPF is 96 Dpi at 100%. WPF pixel density is inversely proportional to the change in the system DPI.
        // WPF pixel value of 1/96 inch is always the same no matter what the physical device dpi is...
        //   WPF coordinate system is device independent (WPF dips = Device Independent Pixels).
        public static double DeviceIndependentPixelValue => 1.0d / GetWpfDeviceIndPixel;
        public static double GetWpfDeviceIndPixel => 96.0d;

        /// <summary>
        /// A point is 1/72 inch, so 12 points becomes 12 * 96 / 72 = 16 DIPs.
        /// </summary>
        public static double PointsToWpfPixels(double pointSize)
        {
            return pointSize * GetWpfDeviceIndPixel / 72.0;
        }

        public static double WpfPixelsToPoints(double wpfPixels)
        {
            return wpfPixels * 72.0 / GetWpfDeviceIndPixel;
        }

        public static double InchesToWpfPixels(double inchSize)
        {
            if (double.IsNaN(inchSize))
                return double.NaN;
            return inchSize * GetWpfDeviceIndPixel;
        }
       
        public static double WpfPixelsToInches(double wpfPixels)
        {
            if (double.IsNaN(wpfPixels))
                return double.NaN;
            return wpfPixels / GetWpfDeviceIndPixel;
        }

        /// <summary>
        /// 96 DIPs gives 254, and NaN gives 0. Convert.ToInt16 rounds halves to even and throws
        /// OverflowException once the result passes 32767, which is about 12,384 DIPs.
        /// </summary>
        public static short WpfPixelsToTenthsOfMillimeters(double wpfPixels)
        {
            if (double.IsNaN(wpfPixels))
                return (short)0;
            return Convert.ToInt16(wpfPixels * TenthsOfMillimetersPerInch / GetWpfDeviceIndPixel);
        }
        
        /// <summary>
        /// A 200 by 100 pixel image at 192 DPI becomes 100 by 50 DIPs. ResizeFromWpfPixels divides
        /// by the same factors to undo this.
        /// </summary>
        public static void ResizeToWpfPixels(ref double width, ref double height, double hRes, double vRes)
        {
            double hScale, vScale;
            CalculateDpiScaleFactors(out hScale, hRes, out vScale, vRes);
            width = width * hScale;
            height = height * vScale;
        }

        public static void ResizeFromWpfPixels(ref double width, ref double height, double hRes, double vRes)
        {
            double hScale, vScale;
            CalculateDpiScaleFactors(out hScale, hRes, out vScale, vRes);
            width = width / hScale;
            height = height / vScale;
        }

        /// <summary>
        /// Each factor is 96 divided by the resolution, so 192 DPI gives 0.5. A zero or negative
        /// resolution keeps the factor at 1 and leaves sizes unchanged.
        /// </summary>
        private static void CalculateDpiScaleFactors(out double hScale, double hRes, out double vScale, double vRes)
        {
            hScale = 1.0;
            if (hRes > 0.0)
            {
                hScale = GetWpfDeviceIndPixel / hRes;
            }

            vScale = 1.0;
            if (vRes > 0)
            {
                vScale = GetWpfDeviceIndPixel / vRes;
            }
        }

        /// <summary>
        /// This scales by dpi / 96, so 100 DIPs at 144 DPI gives 150 device pixels. The Size and
        /// Rect overloads apply dpiX to X and width and dpiY to Y and height.
        /// </summary>
        public static double ConvertFromWpfToDevice(double wpfSize, double dpi)
        {
            double wpfDevIndPixel = dpi / GetWpfDeviceIndPixel;
            return wpfSize * wpfDevIndPixel;
        }

        public static Size ConvertFromWpfToDevice(Size wpfSize, double dpiX, double dpiY)
        {
            double width = ConvertFromWpfToDevice(wpfSize.Width, dpiX);
            double height = ConvertFromWpfToDevice(wpfSize.Height, dpiY);
            return new Size(width, height);
        }
        
        public static Rect ConvertFromWpfToDevice(Rect wpfRect, double dpiX, double dpiY)
        {
            double x = ConvertFromWpfToDevice(wpfRect.X, dpiX);
            double y = ConvertFromWpfToDevice(wpfRect.Y, dpiY);
            double width = ConvertFromWpfToDevice(wpfRect.Width, dpiX);
            double height = ConvertFromWpfToDevice(wpfRect.Height, dpiY);

            return new Rect(x, y, width, height);
        }

        public static double ConvertFromDeviceToWpf(double deviceSize, double dpi)
        {
            double wpfDevIndPixel = dpi / GetWpfDeviceIndPixel;
            return deviceSize / wpfDevIndPixel;
        }

        public static Size ConvertFromDeviceToWpf(Size deviceSize, double dpiX, double dpiY)
        {
            double width = ConvertFromDeviceToWpf(deviceSize.Width, dpiX);
            double height = ConvertFromDeviceToWpf(deviceSize.Height, dpiY);
            return new Size(width, height);
        }

        public static Rect ConvertFromDeviceToWpf(Rect deviceRect, double dpiX, double dpiY)
        {
            double x = ConvertFromDeviceToWpf(deviceRect.X, dpiX);
            double y = ConvertFromDeviceToWpf(deviceRect.Y, dpiY);
            double width = ConvertFromDeviceToWpf(deviceRect.Width, dpiX);
            double height = ConvertFromDeviceToWpf(deviceRect.Height, dpiY);

            return new Rect(x, y, width, height);
        }

        /// <summary>
        /// Converts a color to color string rendition expected by MapBasic.JS
        /// </summary>
        /// <param name="color">The Media.Wpf color</param>
        /// <returns>Color as a string rendition of the combined R, G, B values.</returns>
        public static string ClrColorToRgbValue(Color color)
        {
            // Format is (((Red * 256) + Green) * 256) + Blue
            var rValue = color.R * 65536;
            var gValue = color.G * 256;
            var bValue = color.B;
            // Red fills bits 16–23, green bits 8–15 and blue bits 0–7, written as invariant
            // decimal. R 255, G 128, B 0 gives 16711680 + 32768 + 0 = "16744448".
            return (rValue + gValue + bValue).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// This reads the horizontal DPI from a Graphics created for window handle zero. A
        /// successful read replaces the 96 default, and each access creates and disposes a new
        /// Graphics.
        /// </summary>
        public static double DpiX
        {
            get
            {
                double retVal = GetWpfDeviceIndPixel;
                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                {
                    retVal = g.DpiX;
                }
                return retVal;
            }
        }


        public static double PixelsPerDensityIndependentPixel => DpiX / GetWpfDeviceIndPixel;

        /// <summary>
        /// M11 and M22 of the device transform are the per-axis scale, so at 150% scaling both
        /// outputs are 144. A visual that has no presentation source reports 96.
        /// </summary>
        public static void GetSystemDpi(System.Windows.Media.Visual visual, out double dpiX, out double dpiY)
        {
            var src = PresentationSource.FromVisual(visual);
            dpiX = GetWpfDeviceIndPixel;
            dpiY = GetWpfDeviceIndPixel;
            if (src?.CompositionTarget != null)
            {
                dpiX = GetWpfDeviceIndPixel * src.CompositionTarget.TransformToDevice.M11;
                dpiY = GetWpfDeviceIndPixel * src.CompositionTarget.TransformToDevice.M22;
            }
        }

        /// <summary>
        /// The outputs are DIPs per device pixel, so 150% scaling yields about 0.667. Both stay 1.0
        /// without a presentation source or when either scale is not positive.
        /// </summary>
        public static void GetDpiScaleFactors(System.Windows.Media.Visual visual, out double dpiDx, out double dpiDy)
        {
            dpiDx = 1.0;
            dpiDy = 1.0;
            var src = PresentationSource.FromVisual(visual);
            if (src?.CompositionTarget != null)
            {
                var transformDevice = src.CompositionTarget.TransformToDevice;
                var devX = transformDevice.M11;
                var devY = transformDevice.M22;
                if (devX > 0 && devY > 0)
                {
                    dpiDx = 1.0 / devX;
                    dpiDy = 1.0 / devY;
                }
            }
        }

        public static string DoubleToMbString(double value)
        {
            return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// sigDigits 3 gives the pattern "0.###", which turns 1.23456 into "1.235" and 2.5 into
        /// "2.5". It limits decimal places and drops trailing zeros.
        /// </summary>
        public static string DoubleToMbString(double value, int sigDigits)
        {
            string zeros = "".PadRight(sigDigits, '#');
            return value.ToString("0." + zeros, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static double RadiansToDegrees(double radians)
        {
            return radians * 180.0d / Math.PI;
        }

        public static double DegreesToRadians(double degrees)
        {
            return degrees * 0.017453292519943295;
        }

        /// <summary>
        /// Angles run from the positive X axis toward positive Y, which points downward in WPF.
        /// From (10, 10), distance 5 at 90 degrees lands at about (10, 15).
        /// </summary>
        public static System.Windows.Point GetPointOnLine(Point startPt, double distance, double angleDeg)
        {
            double angleRad = DegreesToRadians(angleDeg);
            var ptAngled = new System.Windows.Point(0,0);
            ptAngled.X = startPt.X + distance * Math.Cos(angleRad);
            ptAngled.Y = startPt.Y + distance * Math.Sin(angleRad);
            return ptAngled;
        }

        /// <summary>
        /// Negative Atan2 results are shifted by 360, so the angle lies in [0, 360). From (0, 0) to
        /// (0, -1) gives 270, and two equal points give 0.
        /// </summary>
        public static double GetAngle(Point pt1, Point pt2)
        {
            double angle = Math.Atan2((pt2.Y - pt1.Y), (pt2.X - pt1.X));

            angle *= (180 / Math.PI);
            if (angle < 0.0)
                angle += 360.0;

            return angle;
        }

        /// <summary>
        /// Two nulls are equal, and exactly one null is not. Otherwise the runtime types must
        /// match, and only SolidColorBrush is compared, by Color and then Opacity.
        /// </summary>
        public static bool SolidColorBrushEquals(Brush brush1, Brush brush2)
        {
            if ((brush1 == null) && (brush2 == null))
                return true;
            if (brush1 == null)
                return false;
            if (brush2 == null)
                return false;

            if (brush1.GetType() != brush2.GetType())
                return false;

            if (brush1 is SolidColorBrush && brush2 is SolidColorBrush)
            {
                if (((SolidColorBrush)brush1).Color == ((SolidColorBrush)brush2).Color)
                    return (((SolidColorBrush)brush1).Opacity.Equals(((SolidColorBrush)brush2).Opacity));
                else
                    return false;
            }

            // others types of brushes, just consider them “Not Equal” at this point.
            return false;
        }

        /// <summary>
        /// The input is lowercased, and the untrimmed comma-split text between the first "(" and
        /// the first ")" is returned. "Pen (1, 2, 0)" gives "1", " 2", " 0". Null, empty or
        /// unmatched input yields three nulls.
        /// </summary>
        public static string[] GetMbStyleClauseValues(string mbString)
        {
            string[] values = new string[3];
            if (!String.IsNullOrEmpty(mbString))
            {
                mbString = mbString.ToLower();
                // remove just the first/last character. A full length scrub can cause
                // null references since some of these aren't complete with proper formatting.
                if (!String.IsNullOrEmpty(mbString))
                {
                    int startIndex = mbString.IndexOf("(");
                    int endIndex = mbString.IndexOf(")");
                    if (startIndex >= 0 && endIndex > startIndex)
                        values = mbString.Substring(startIndex + 1, endIndex - startIndex - 1).Split(',');
                }
            }

            return values;
        }

        /// <summary>
        /// Converts a color provided in MapBasic.JS style to a Media color.
        /// </summary>
        public static Color ColorFromMbString(string rgbString, int alpha = 255)
        {
            // Null or empty input yields opaque black whatever the alpha. Unparsable text counts
            // as 0, which gives black with the requested alpha.
            Color returnColor = Colors.Black;
            if (!String.IsNullOrEmpty(rgbString))
            {
                if (!Int32.TryParse(rgbString, out int color))
                {
                    color = 0;
                }
                // Expected color Format is (((Red * 256) + Green) * 256) + Blue
                int red = (color >> 16) & 0xFF;
                int green = (color >> 8) & 0xFF;
                int blue = (color) & 0xFF;

                // "16744448" unpacks to red 255, green 128 and blue 0. The masks drop any bits
                // above the 24th.
                returnColor = Color.FromArgb((byte)alpha, (byte)red, (byte)green, (byte)blue);
            }
            
            return returnColor;
        }

        
        /// <summary>
        /// Alpha stays 0, which is fully transparent, unless mbPattern parses as 2. So "16711680"
        /// with pattern "2" is opaque red. A null or empty rgbString returns null.
        /// </summary>
        public static SolidColorBrush GetSolidColorBrushFromMbRgb(string rgbString, string mbPattern)
        {
            SolidColorBrush returnValue = null;
            if (!String.IsNullOrEmpty(rgbString))
            {
                int alpha = 0;
                if (Int32.TryParse(mbPattern, out int value))
                {
                    if (value == 2) // 2 indicates solid in MBJS styling patterns
                    {
                        alpha = 255; // use full alpha to get a solid color
                    }
                }

                returnValue = new SolidColorBrush(ColorFromMbString(rgbString, alpha));
            }

            return returnValue;
        }

        /// <summary>
        /// An existing path is returned as is. Otherwise the top level of its folder is searched
        /// with the pattern name*ext*, so "roads.tab" can match "roads_v2.tab". The first
        /// file-system match wins, and a miss or any exception returns "".
        /// </summary>
        public static string FindNameOfExistingFile(string filename)
        {
            string result = "";

            try
            {
                if (System.IO.File.Exists(filename))
                {
                    result = filename;
                }
                else
                {
                    string dir = System.IO.Path.GetDirectoryName(filename);
                    string fileNoExt = System.IO.Path.GetFileNameWithoutExtension(filename) + "*";
                    string ext = System.IO.Path.GetExtension(filename) + "*";
                    string searchLookingFor = fileNoExt + ext;
                    if (dir != null)
                    {
                        List<string> foundFiles = System.IO.Directory.EnumerateFiles(dir, searchLookingFor, System.IO.SearchOption.TopDirectoryOnly).ToList();

                        if (foundFiles.Count > 0)
                            result = foundFiles[0];
                    }

                }
            }
            catch { }

            return result;
        }
    }
}
