/*
 * Defines the contract for a disposable, cloneable data source that exposes columns, rows and a
 * settable filter. It raises change events when the filter, its apply flag or its disposal state
 * changes.
 */
using System.ComponentModel;
namespace TeltaTro.Browser
{
	/// <summary>
	/// Summary description for BrowserData.
	/// </summary>
	public interface IBrowserData : System.IDisposable, System.ICloneable
	{
		string Alias {get;}
		string Description {get;}
		bool ReadOnly {get;}
		IBrowserDataColumns Columns {get;}
		IBrowserDataRows Rows {get;}

		IBrowserDataFilter Filter {set; get;}
		event System.EventHandler FilterChanged;

		bool ApplyFilter {set; get;}
		event System.EventHandler ApplyFilterChanged;

		event System.EventHandler Disposed;
		bool IsDisposed {get;}

	}
}
