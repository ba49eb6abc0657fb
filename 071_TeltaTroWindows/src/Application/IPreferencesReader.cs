using System.Drawing.Printing;
using System.Collections.Specialized;
using TeltaTro.Styles;
using TeltaTro.Mapping;
using TeltaTro.Geometry;

namespace TeltaTro.Windows.Application
{
	/// <summary>
	/// An interface for getting application preferences.
	/// </summary>
	public interface IPreferencesReader
	{
		#region Main Properties

		/// <summary>
		/// Gets whether the status bar should be displayed or hidden.
		/// </summary>
		bool ShowStatusBar 
		{
			get;
		}

		/// <summary>
		/// Gets the width of the form in pixels.
		/// </summary>
		int FormWidth
		{
			get;
		}

		/// <summary>
		/// Gets the height of the form in pixels.
		/// </summary>
		int FormHeight
		{
			get;
		}

		/// <summary>
		/// Gets the X location of the form in pixels.
		/// </summary>
		int FormLocationX
		{
			get;
		}

		/// <summary>
		/// Gets the Y location of the form in pixels.
		/// </summary>
		int FormLocationY
		{
			get;
		}

		/// <summary>
		/// Gets the maximized state of the form.
		/// </summary>
		bool Maximized
		{
			get;
		}

		/// <summary>
		/// Gets whether the MDI windows have tabs or are overlapping windows.
		/// </summary>
		bool TabbedMDI
		{
			get;
		}

		#endregion Main Properties

		#region Mapping Properties

		/// <summary>
		/// Gets the intended use of the map data, determining how the data
		/// will be packaged (simplified/compressed) in the event a SimplifyMap()
		/// method executes.
		/// </summary>
		ResizeMethod MapResizeMethod
		{
			get;
		}

		/// <summary>
		/// Gets behaviour of copying text to clipboard.
		/// </summary>
		bool CopyTextToClipboard
		{
			get;
		}

		/// <summary>
		/// Gets behaviour of copying graphics to clipboard as a bitmap.
		/// </summary>
		bool CopyBitmapToClipboard
		{
			get;
		}

		/// <summary>
		/// Gets behaviour of copying graphics to clipboard as a metafile.
		/// </summary>
		bool CopyMetafileToClipboard
		{
			get;
		}

		/// <summary>
		/// Gets the preferred house street name separation as read from the
		/// preference file.
		/// </summary>
		bool HouseNumsBeforeStreet
		{
			get;
		}



		/// <summary>
		/// Gets the preferred paper units.
		/// </summary>
		/// <remarks>
		/// Possible values are the strings:
		/// <list type="bullet">
		///		<item>Inches</item>
		///		<item>Centimeters</item>
		///		<item>Points</item>
		/// </list>
		/// </remarks>
		string PaperAndLayoutUnits
		{
			// Writers are expected to store one of the listed strings; the dialog writes the combo
			// box text as is.
			get;
		}

		/// <summary>
		/// Gets the number of objects that can be undone.
		/// </summary>
		int NumUndoObjects
		{
			// The dialog bounds this by the numeric box's MinValue and MaxValue.
			get;
		}

		/// <summary>
		/// Gets whether text from versions before 4 is displayed using TrueType fonts.
		/// </summary>
		bool DisplayPreVer4TrueType
		{
			get;
		}

		/// <summary>
		/// Gets whether date windowing is turned off.
		/// </summary>
		bool DateWindowingOff
		{
			// When true, DateWindowingValue is ignored for two-digit years.
			get;
		}

		/// <summary>
		/// Gets the number patterning for the year 2 digit wrapping.
		/// </summary>
		int DateWindowingValue
		{
			// The two-digit year that starts the upper range; the dialog shows value-1 as the end
			// of the lower range, so 50 gives 00-49 and 50-99.
			get;
		}

		/// <summary>
		/// Gets the table projection. If this property is unknown, CoordSys.Unknown is returned.
		/// </summary>
		CoordSys TableProjection
		{
			get;
		}

		/// <summary>
		/// Gets the session projection.
		/// </summary>
		CoordSys SessionProjection
		{
			get;
		}

		/// <summary>
		/// Gets the default region style.
		/// </summary>
		AreaStyle DefaultRegionStyle
		{
			get;
		}

		#endregion Mapping Preferences

		#region Printing Preferences

		/// <summary>
		/// Gets the preferred printer.
		/// </summary>
		string PreferredPrinterName
		{
			get;
		}

		/// <summary>
		/// Gets the appropriate printerSettings for the named printer.
		/// </summary>
		PrinterSettings PreferredPrinterSettings
		{
			get;
		}

		#endregion Printing Preferences

		#region Advanced Preferences

		/// <summary>
		/// Gets a collection of paths of most recently used files.
		/// </summary>
		StringCollection FileMruList
		{
			get;
		}

		#endregion Advanced Preferences
	}
}
