using System;
using System.Collections;
using TeltaTro.Windows.Controls;

namespace TeltaTro.Browser.Windows
{
	/// <summary>
	/// Interface for columns within the browser.
	/// Implements IEnumerable so you can "foreach" each column.
	/// </summary>
	public interface IBrowserColumns : IEnumerable
	{
		/// <summary>
		/// The number of columns
		/// </summary>
		int Count {get;}

		/// <summary>
		/// A column
		/// </summary>
		IBrowserColumn this[int index] {get;}

		/// <summary>
		/// Sets the hidden state of a range of columns
		/// </summary>
		void SetHidden(BrowserRange range, bool[] hiddenValues);

		/// <summary>
		/// The widths of individual columns
		/// </summary>
		void SetWidths(BrowserRange range, int[] widthValues);

		/// <summary>
		/// Moves one or more columns to a new location in the browser
		/// </summary>
		void Move(int from, int count, int to);

		/// <summary>
		/// The default column width
		/// </summary>
		int DefaultWidth {get; set;}

		/// <summary>
		/// Gets the indexes and corresponding widths of columns whose size has been customized.
		/// </summary>
		void GetCustomWidths(out int[] indexes, out int[] widthValues);

		
		/// <summary>
		/// The number of columns changed
		/// </summary>
		event EventHandler CountChanged;

		/// <summary>
		/// Hidden state of one or more columns changed
		/// </summary>
		event BrowserHiddenChangedEventHandler HiddenChanged;

		/// <summary>
		/// Width of one or more columns changed
		/// </summary>
		event BrowserSizeChangedEventHandler WidthChanged;

		/// <summary>
		/// One or more columns moved
		/// </summary>
		event BrowserColumnsMovedEventHandler Moved;

		/// <summary>
		/// A column header was double-clicked
		/// </summary>
		event BrowserHeaderDoubleClickEventHandler HeaderDoubleClick;
	}
}
