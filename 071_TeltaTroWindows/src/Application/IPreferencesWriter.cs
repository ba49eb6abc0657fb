using System.Drawing.Printing;
using System.Collections.Specialized;
using TeltaTro.Styles;
using TeltaTro.Mapping;
using TeltaTro.Geometry;

namespace TeltaTro.Windows.Application
{
	/// <summary>
	/// An interface for setting application preferences.
	/// </summary>
	public interface IPreferencesWriter
	{
		#region Main Properties

		/// <summary>
		/// Sets whether the status bar should be displayed or hidden.
		/// </summary>
		bool ShowStatusBar 
		{
			set;
		}

		/// <summary>
		/// Sets the width of the form in pixels.
		/// </summary>
		int FormWidth
		{
			set;
		}

		/// <summary>
		/// Sets the height of the form in pixels.
		/// </summary>
		int FormHeight
		{
			set;
		}

		/// <summary>
		/// Sets the X location of the form in pixels.
		/// </summary>
		int FormLocationX
		{
			set;
		}

		/// <summary>
		/// Sets the Y location of the form in pixels.
		/// </summary>
		int FormLocationY
		{
			set;
		}

		/// <summary>
		/// Sets the maximized state of the form.
		/// </summary>
		bool Maximized
		{
			set;
		}
		
		/// <summary>
		/// Sets whether the MDI windows have tabs or are overlapping windows.
		/// </summary>
		bool TabbedMDI
		{
			set;
		}

		#endregion Main Properties

		#region Mapping Properties

		/// <summary>
		/// Sets the intended use of the map data, determining how the data
		/// will be packaged (simplified/compressed) in the event a SimplifyMap()
		/// method executes.
		/// </summary>
		ResizeMethod MapResizeMethod
		{
			set;
		}

		/// <summary>
		/// Sets behaviour of copying text to clipboard.
		/// </summary>
		bool CopyTextToClipboard
		{
			set;
		}

		/// <summary>
		/// Sets behaviour of copying graphics to clipboard as a bitmap.
		/// </summary>
		bool CopyBitmapToClipboard
		{
			set;
		}

		/// <summary>
		/// Sets behaviour of copying graphics to clipboard as a metafile.
		/// </summary>
		bool CopyMetafileToClipboard
		{
			set;
		}

		/// <summary>
		/// Sets the preferred house street name separation as read from the
		/// preference file.
		/// </summary>
		bool HouseNumsBeforeStreet
		{
			set;
		}

		/// <summary>
		/// Sets the paper units.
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
			// The dialog writes the combo box Text directly, so the value must match one of these
			// strings.
			set;
		}

		/// <summary>
		/// Sets the number of objects that can be undone.
		/// </summary>
		int NumUndoObjects
		{
			set;
		}

		/// <summary>
		/// Sets whether text from versions before 4 is displayed using TrueType fonts.
		/// </summary>
		bool DisplayPreVer4TrueType
		{
			set;
		}

		/// <summary>
		/// Sets whether date windowing is turned off.
		/// </summary>
		bool DateWindowingOff
		{
			set;
		}

		/// <summary>
		/// Sets the number patterning for the year 2 digit wrapping.
		/// </summary>
		int DateWindowingValue
		{
			// Left unwritten by the dialog when its box is empty, so the previous value persists.
			set;
		}

		/// <summary>
		/// Sets the table projection.
		/// </summary>
		CoordSys TableProjection
		{
			set;
		}

		/// <summary>
		/// Sets the session projection.
		/// </summary>
		CoordSys SessionProjection
		{
			set;
		}

		/// <summary>
		/// Sets the default region style.
		/// </summary>
		AreaStyle DefaultRegionStyle
		{
			set;
		}
		
		#endregion Mapping Preferences

		#region Printing Preferences
		
		/// <summary>
		/// Sets the preferred printer.
		/// </summary>
		string PreferredPrinterName
		{
			set;
		}

		/// <summary>
		/// Sets the appropriate printerSettings for the named printer.
		/// </summary>
		PrinterSettings PreferredPrinterSettings
		{
			set;
		}

		#endregion Printing Preferences

		#region Advanced Preferences

		/// <summary>
		/// Sets a collection of paths of most recently used files.
		/// </summary>
		StringCollection FileMruList
		{
			set;
		}

		#endregion Advanced Preferences
	}
}
