using System;
using TeltaTro.Windows.Controls;

namespace TeltaTro.Browser.Windows
{
	/// <summary>
	/// Interface of the browser selection
	/// </summary>
	public interface IBrowserSelection
	{
		/// <summary>
		/// Selects or deselects the specific range of browser
		/// </summary>
		/// <param name="range">Range to be operated with</param>
		/// <param name="select">Flag which is set to True for selection and False for deselection</param>
		void Select(BrowserRange range, Boolean select);

		/// <summary>
		/// Deselects everything
		/// </summary>
		void Clear();

		/// <summary>
		/// Selection type
		/// </summary>
		BrowserSelectionType Type {get;}

		/// <summary>
		/// Gets the collection of selected columns
		/// </summary>
		/// <value>Browser ranges with entire columns</value>
		BrowserRange[] SelectedColumns {get;}

		/// <summary>
		/// Gets the collection of selected rows
		/// </summary>
		/// <value>Browser ranges with entire rows</value>
		BrowserRange[] SelectedRows {get;}

		/// <summary>
		/// Gets the collection of selected cells
		/// </summary>
		/// <value>Browser ranges with cells</value>
		BrowserRange[] SelectedCells {get;}

		/// <summary>
		/// Selection is changed
		/// </summary>
		event BrowserSelectionChangedEventHandler Changed;
	}
}
