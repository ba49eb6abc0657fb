using System.Drawing;
using TeltaTro.Engine;


namespace TeltaTro.Styles
{
    /// <summary>
    /// Provides a list of predefined styles that comprise stock objects.
    /// These styles can be retrieved directly from this class.
    /// </summary>
    public sealed class StockStyles
    {
        /// <summary>
        /// The private constructor prevents instances; all members are static.
        /// </summary>
        private StockStyles()
        {

        }
        #region SimpleLineStyle
        /// <summary>
        /// Default black SimpleLineStyle.
        /// </summary>
        /// <returns>A Black SimpleLineStyle</returns>
        public static SimpleLineStyle BlackLineStyle()
        {
            // Each call returns a new object, so callers may modify the result without affecting
            // other callers. The width is one pixel and the pattern is 2.
            return new SimpleLineStyle(new LineWidth(), 2, Color.Black, false);
        }

        /// <summary>
        /// Default blue SimpleLineStyle.
        /// </summary>
        /// <returns>A Blue SimpleLineStyle</returns>
        public static SimpleLineStyle BlueLineStyle()
        {
            return new SimpleLineStyle(new LineWidth(), 2, Color.Blue, false);
        }

        /// <summary>
        /// Default red SimpleLineStyle.
        /// </summary>
        /// <returns>A Red SimpleLineStyle</returns>
        public static SimpleLineStyle RedLineStyle()
        {
            return new SimpleLineStyle(new LineWidth(), 2, Color.Red, false);
        }

        /// <summary>
        /// Default hollow SimpleLineStyle.
        /// </summary>
        /// <returns>A Hollow SimpleLineStyle</returns>
        public static SimpleLineStyle HollowLineStyle()
        {
            // Pattern 1 is used for hollow, while the coloured styles use pattern 2.
            return new SimpleLineStyle(new LineWidth(), 1, Color.Black, false);
        }
        #endregion

        #region FillStyle

        /// <summary>
        /// Default white SimpleInterior
        /// </summary>
        /// <returns>A White SimpleInterior</returns>
        public static SimpleInterior WhiteFillStyle()
        {
            // Only the white fill passes true for the fourth argument; the others pass false.
            return new SimpleInterior(2, Color.White, Color.White, true);
        }

        /// <summary>
        /// Default black SimpleInterior
        /// </summary>
        /// <returns>A Black SimpleInterior</returns>
        public static SimpleInterior BlackFillStyle()
        {
            return new SimpleInterior(2, Color.Black, Color.White, false);
        }

        /// <summary>
        /// Default blue SimpleInterior
        /// </summary>
        /// <returns>A Blue SimpleInterior</returns>
        public static SimpleInterior BlueFillStyle()
        {
            return new SimpleInterior(2, Color.Blue, Color.White, false);
        }

        /// <summary>
        /// Default red SimpleInterior
        /// </summary>
        /// <returns>A Red SimpleInterior</returns>
        public static SimpleInterior RedFillStyle()
        {
            return new SimpleInterior(2, Color.Red, Color.White, false);
        }

        /// <summary>
        /// Default hollow SimpleInterior
        /// </summary>
        /// <returns>A hollow SimpleInterior</returns>
        public static SimpleInterior HollowFillStyle()
        {
            // Pattern 1 again marks the hollow variant.
            return new SimpleInterior(1, Color.Black, Color.White, false);
        }
        #endregion

        #region SymbolStyle
        /// <summary>
        /// Default SimpleVectorPointStyle.
        /// </summary>
        /// <returns>The default symbol</returns>
        public static SimpleVectorPointStyle DefaultSymbol()
        {
            return new SimpleVectorPointStyle();
        }
        #endregion

        #region FontStyle
        /// <summary>
        /// Default Font.
        /// </summary>
        /// <returns>Default font</returns>
        public static Font DefaultFont()
        {
            return new Font();
        }
        #endregion
    }
}
