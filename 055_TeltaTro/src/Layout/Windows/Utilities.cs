using System.Drawing;

namespace TeltaTro.Layout.Windows
{
    #region Utilities class
    /// <summary>
    /// Abstract class that provides static utility methods for scaling rectangles etc.
    /// </summary>
    internal abstract class Utilities
    {
        /// <summary>
        /// Take and integer value and percentage scale value and return the scaled value
        /// </summary>
        /// <param name="value">the value to scale</param>
        /// <param name="scale">the scale ratio to use</param>
        /// <returns>the scaled value</returns>
        public static int Scale(int value, double scale)
        {
            // Adding plus or minus 0.5 rounds half away from zero: 5 at 1.5 becomes 8 (from 7.5),
            // and -5 at 1.5 becomes -8.
            float adjust = value < 0 ? -0.5f : 0.5f;
            // The int result overflows quietly for very large products.
            return (int)((value * scale) + adjust);
        }

        /// <summary>
        /// Takes a Rectangle and percentage scale value and returns the scaled rectangle
        /// </summary>
        /// <param name="rect">the rect to scale</param>
        /// <param name="scale">the sclae ratio to use</param>
        /// <returns>the scaled rectangle</returns>
        public static Rectangle Scale(Rectangle rect, double scale)
        {
            // The edges are scaled rather than the size, so the width follows the rounded edges:
            // for Left 1, Right 4 at 1.5, left is 2 and right is 6, giving width 4.
            int top = Scale(rect.Top, scale);
            int left = Scale(rect.Left, scale);
            int bottom = Scale(rect.Bottom, scale);
            int right = Scale(rect.Right, scale);

            return new Rectangle(left, top, right - left, bottom - top);
        }
    }
    #endregion // Utilities class
}
