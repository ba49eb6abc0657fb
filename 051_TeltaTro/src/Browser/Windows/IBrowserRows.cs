using System;
using TeltaTro.Windows.Controls;

namespace TeltaTro.Browser.Windows
{
	/// <summary>
	/// Interface for browser rows registry
	/// </summary>
	public interface IBrowserRows
	{
		/// <summary>
		/// Gets the number of rows
		/// </summary>
		Int32 Count {get;}

		/// <summary>
		/// Gets a row from a registry
		/// </summary>
		IBrowserRow this[Int32 index] {get;}

		/// <summary>
		/// Sets hidden status to the range of rows
		/// </summary>
		/// <param name="range">Range of rows</param>
		/// <param name="hiddenValues">Hidden values of rows if true, the row is hidden, if false - reverse</param>
		void SetHidden(BrowserRange range, Boolean[] hiddenValues);

		/// <summary>
		/// Sets height value to the range of rows
		/// </summary>
		/// <param name="range">Range of rows</param>
		/// <param name="heightValues">Height values of rows</param>
		void SetHeights(BrowserRange range, Int32[] heightValues);

		/// <summary>
		/// Gets or sets the default height of row
		/// </summary>
		Int32 DefaultHeight 
		{
			// Settable here, unlike IBrowserRow.Height, which is read-only. Individual row heights
			// change only through SetHeights over a BrowserRange. GetCustomHeights reports those
			// customized rows as two parallel arrays, where indexes[i] pairs with heightValues[i].
			// For example, indexes {2, 5} with heightValues {30, 12} means row 2 is 30 pixels high
			// and row 5 is 12 pixels high.
			get; set;
		}

		/// <summary>
		/// Returns the rows that are currently hidden.
		/// </summary>
		IBrowserRow[] GetHiddenRows();

		/// <summary>
		/// Gets the indexes and corresponding heights of rows whose size has been customized.
		/// </summary>
		void GetCustomHeights(out int[] indexes, out int[] heightValues);

		/// <summary>
		/// Notifies that the number of rows has changed
		/// </summary>
		event EventHandler CountChanged;

		/// <summary>
		/// Notifies that there are changes in hidden status
		/// </summary>
		event BrowserHiddenChangedEventHandler HiddenChanged;

		/// <summary>
		/// Height has changed
		/// </summary>
		event BrowserSizeChangedEventHandler HeightChanged;

		/// <summary>
		/// Double click over a row header
		/// </summary>
		event BrowserHeaderDoubleClickEventHandler HeaderDoubleClick;
	}
}
