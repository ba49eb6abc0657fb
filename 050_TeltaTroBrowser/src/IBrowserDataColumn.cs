/*
 * Defines a cloneable column description whose editable properties, including its sort order,
 * report edits through a Changed event. The three-valued SortDirection enum is declared alongside
 * it.
 */
using System;

namespace TeltaTro.Browser
{
	public enum SortDirection
	{
		None,
		Ascending,
		Descending
	}

	/// <summary>
	/// A BrowserDataColumn represents a single column within a browser.
	/// </summary>
	public interface IBrowserDataColumn : ICloneable
	{
		string Alias {set; get;}

		string Expression {set; get;}

		Type Type {set; get;}

		int Decimals {get;}

		int Size {get;}

		SortDirection SortDirection {set; get;}

		void BeginChange();

		void EndChange();

		bool IsChanging {get;}


		event BrowserDataColumnChangedEventHandler Changed;
	}

	/// <summary>
	/// Handlers receive the column itself as sender, typed as IBrowserDataColumn rather than
	/// object, so they need no cast.
	/// </summary>
	public delegate void BrowserDataColumnChangedEventHandler(IBrowserDataColumn sender, BrowserDataColumnChangedEventArgs e);
}
