/*
 * String and character constants that workspace XML values are compared against or stored as,
 * grouped by setting: zoom unit, row range separator, page orientation, printing method, window
 * frame state and scrollbar mode.
 */
namespace TeltaTro.Persistence
{
	internal sealed class AppValues
	{
		internal const string Percentage = "teltatro:zoomlevel percent";

		/// <summary>
		/// Separates the first and last row of a saved row range, so "3 7" splits into "3" and "7".
		/// </summary>
		internal const char RangeSeparator = ' ';

		internal const string landscapeOrientation = "landscape";

		internal const string portraitOrientation = "portrait";

		internal const string directPrintingMethod = "direct";

		internal const string emfPrintingMethod = "enhanced metafile";

		internal const string bitmapPrintingMethod = "bitmap";

		internal const string frameStateMaximized = "maximized";

		internal const string frameStateMinimized = "minimized";

		internal const string frameStateNormal = "normal";

		internal const string neverShowScrollbars = "never";

		internal const string alwaysScrollbars = "always";

		internal const string showScrollbarsAsNeeded = "as needed";

		private AppValues() {}
	}
}
