using System.Windows.Forms;
using System.Drawing;
using TeltaTro.Windows;
using TeltaTro.Data;
using TeltaTro.Windows.Framework;

namespace TeltaTro.Browser.Windows.Application
{	//---------------------------------------------------------------------------------
	/// <summary>
	/// Static Reference Class of Helper Methods.
	/// </summary>
	//---------------------------------------------------------------------------------
	sealed internal class Utilities
	{
		#region Private Constructor (prevents user from instantiating this object).
		//---------------------------------------------------------------------------------
		private Utilities()
		{
		} // Constructor
		#endregion

		#region Helper Methods
		//---------------------------------------------------------------------------------
		/// <summary>
		/// Scale a value.
		/// </summary>
		/// <param name="value">The value to scale.</param>
		/// <param name="scale">The scaling factor.</param>
		/// <returns>Scaled value.</returns>
		//---------------------------------------------------------------------------------
		static public int Scale(int value, double scale)
		{
			// The product is truncated toward zero, so 7 at scale 0.5 gives 3 and -7 gives -3.
			return (int)(value * scale);
		} // Scale
		//---------------------------------------------------------------------------------
		/// <summary>
		/// Scale a rectangle.
		/// </summary>
		/// <param name="rect">The rectangle to scale.</param>
		/// <param name="scale">The scaling factor.</param>
		/// <returns>The scaled rectangle.</returns>
		//---------------------------------------------------------------------------------
		static public Rectangle Scale(Rectangle rect, double scale)
		{
			// Edges are scaled, not size, so width is right minus left after truncation; {1,1,3,3}
			// at 0.5 gives left 0, right 2, width 2 rather than 1.
			int top = Utilities.Scale(rect.Top, scale);
			int left = Utilities.Scale(rect.Left, scale);
			int bottom = Utilities.Scale(rect.Bottom, scale);
			int right = Utilities.Scale(rect.Right, scale);
			return new Rectangle(left, top, right - left, bottom - top);
		} // Scale
		#endregion
	} // Utilities Class
}
