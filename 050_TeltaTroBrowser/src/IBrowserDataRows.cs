/*
 * Defines row values read and written by row and column index, with events for row insertions,
 * changes, removals and wholesale change.
 */
using System;
namespace TeltaTro.Browser
{
	public delegate void BrowserDataRowsEventHandler(IBrowserDataRows sender, BrowserDataRowsEventArgs e);

	public interface IBrowserDataRows
	{
		int Count 
		{
			get;
		}

		object this[int row, int column]
		{
			set;
			get;
		}

		event BrowserDataRowsEventHandler Inserted;

		event BrowserDataRowsEventHandler Changed;

		event BrowserDataRowsEventHandler Removed;

		event EventHandler ChangedAll;
	}
}
