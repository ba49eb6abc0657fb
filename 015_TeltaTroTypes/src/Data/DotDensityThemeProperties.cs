/*
 * Wraps a dot density theme model so its method, dot color, dot size and value per dot can be read
 * and changed. Each setter returns early when the value is unchanged. Otherwise it updates the
 * model, then passes the controller call for the same window and layer to ApplyChanges. Every
 * member calls CheckIfDisposed first, and Dispose drops the model reference once. Colors cross the
 * interface as packed RGB integers converted by ColorToDecimal and DecimalToColor.
 */
using System;
using System.Windows.Media;
using TeltaTro.MelsaNex.Models;

namespace TeltaTro.Types.Data
{
    internal class DotDensityThemeProperties : ThemeProperties, IDotDensityThemeProperties
    {
        [NonSerialized]
        private DotDensityThemeModel _dotDensityThemeModel;

        private bool _disposed = false;

        internal DotDensityThemeProperties(DotDensityThemeModel themeModel, int windowId, int layerId, string tableAlias)
            : base(themeModel, windowId, layerId, tableAlias)
        {
            _dotDensityThemeModel = themeModel;
        }

        public ThemeDotDensityMethod Method
        {
            get
            {
                CheckIfDisposed();
                return _dotDensityThemeModel.Method;
            }
            set
            {
                CheckIfDisposed();
                if (value != _dotDensityThemeModel.Method)
                {
                    _dotDensityThemeModel.Method = value;
                    // The controller takes a flag rather than the enum: true for Square, false for
                    // any other method.
                    ApplyChanges(ThmController.ThemeDotDensitySetChartTypeMethod(_windowId, _layerId, value == ThemeDotDensityMethod.Square));
                }
            }
        }

        public int ColorRGB
        {
            get
            {
                CheckIfDisposed();
                return ColorToDecimal(_dotDensityThemeModel.DotColor);
            }
            set
            {
                CheckIfDisposed();
                // Because the comparison uses the packed integer, colors that differ only in alpha
                // count as equal.
                if (value != this.ColorRGB)
                {
                    _dotDensityThemeModel.DotColor = DecimalToColor(value);
                    ApplyChanges(ThmController.ThemeDotdensitySetColor(_windowId, _layerId, _dotDensityThemeModel.DotColor));
                }
            }
        }

        public short Size
        {
            get
            {
                CheckIfDisposed();
                return (short)_dotDensityThemeModel.Size;
            }
            set
            {
                CheckIfDisposed();
                // Negative input is made positive and capped at 500: -20 becomes 20 and 800
                // becomes 500. Math.Abs throws OverflowException for short.MinValue.
                short newSize = (short)Math.Min((short)500, Math.Abs(value));
                if (newSize != _dotDensityThemeModel.Size)
                {
                    _dotDensityThemeModel.Size = newSize;
                    // Size and value per dot are always sent together, so the current ValuePerDot
                    // goes along unchanged.
                    ApplyChanges(ThmController.ThemeDotDensitySetSizeAndValueAtMaxSize(_windowId, _layerId, newSize, _dotDensityThemeModel.ValuePerDot));
                }
            }
        }

        public double Density
        {
            get
            {
                CheckIfDisposed();
                return _dotDensityThemeModel.ValuePerDot;
            }
            set
            {
                CheckIfDisposed();
                if (value != _dotDensityThemeModel.ValuePerDot)
                {
                    _dotDensityThemeModel.ValuePerDot = value;
                    // The model's Size is sent here, while the Size setter sends the short.
                    ApplyChanges(ThmController.ThemeDotDensitySetSizeAndValueAtMaxSize(_windowId, _layerId, _dotDensityThemeModel.Size, value));
                }
            }
        }

        public static int ColorToDecimal(Color color)
        {
            // Packs red, green and blue as 0xRRGGBB and drops alpha; e.g. R=255, G=128, B=0 gives
            // 16711680 + 32768 + 0 = 16744448.
            return (color.R << 16) | (color.G << 8) | color.B;
        }

        public static Color DecimalToColor(int dec)
        {
            // Reverses ColorToDecimal: bits above the low 24 are masked off and the result is
            // fully opaque, so 16744448 gives R=255, G=128, B=0.
            return Color.FromRgb((byte)((dec >> 16) & 255), (byte)((dec >> 8) & 255), (byte)(dec & 255));
        }

        protected override void Dispose(bool disposing)
        {
            // Repeat calls return at once, and the finally block marks disposal and runs the base
            // Dispose even if clearing throws.
            if (_disposed)
            {
                return;
            }

            try
            {
                if (disposing)
                {
                    _dotDensityThemeModel = null;
                }
            }
            finally
            {
                _disposed = true;
                base.Dispose(disposing);
            }
        }
    }
}
