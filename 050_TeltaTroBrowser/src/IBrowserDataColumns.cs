/*
 * Defines an ordered, enumerable collection of browser columns with list-style editing, lookup by
 * position or alias, and block moves. Each kind of mutation (insert, move, set, remove, clear) has
 * its own event and delegate, alongside a general ColumnsChanged event. A
 * BeginColumnChange/EndColumnChange pair and an AreColumnsChanging flag sit beside these events.
 */
using TeltaTro.Data;

namespace TeltaTro.Browser
{
	public interface IBrowserDataColumns : System.Collections.IEnumerable
	{
		/// <summary>
		/// Two Create overloads build a column either from an alias and an expression tied to a
		/// Table, or from an existing data Column, each with a sort direction.
		/// </summary>
		int Create(string alias, string expression, Table expressionTable, SortDirection sortDirection);

		int Create(Column column, SortDirection sortDirection);

		int Add(IBrowserDataColumn value);
		
		void AddRange(IBrowserDataColumn[] values);

		void Clear();

		bool Contains(IBrowserDataColumn value);

		int Count { get; }

		void CopyTo(IBrowserDataColumn[] array, int index);

		int IndexOf(IBrowserDataColumn value);

		void Insert(int index, IBrowserDataColumn value);

		void Remove(IBrowserDataColumn value);

		void RemoveAt(int index);

		IBrowserDataColumn this[int index] {set; get;}

		/// <summary>
		/// Lookup by alias is read-only, unlike the positional indexer, which can also replace a
		/// column.
		/// </summary>
		IBrowserDataColumn this[string alias] {get;}

		/// <summary>
		/// Takes a start index, a count and a target index, so a contiguous block can be moved in
		/// one call.
		/// </summary>
		void Move(int from, int count, int to);

		void BeginColumnChange();

		void EndColumnChange();

		bool AreColumnsChanging {get;}

		event BrowserDataColumnsChangedEventHandler ColumnsChanged;

		event BrowserDataColumnsInsertedEventHandler Inserted;

		event BrowserDataColumnsMovedEventHandler Moved;

		event BrowserDataColumnsSetEventHandler Set;

		event BrowserDataColumnsRemovedEventHandler Removed;

		event BrowserDataColumnsClearedEventHandler Cleared;
	}

	/// <summary>
	/// Every collection delegate types its sender as IBrowserDataColumns and has its own event-args
	/// type.
	/// </summary>
	public delegate void BrowserDataColumnsChangedEventHandler(IBrowserDataColumns sender, BrowserDataColumnsChangedEventArgs e);

	public delegate void BrowserDataColumnsInsertedEventHandler(IBrowserDataColumns sender, BrowserDataColumnsInsertedEventArgs e);

	public delegate void BrowserDataColumnsMovedEventHandler(IBrowserDataColumns sender, BrowserDataColumnsMovedEventArgs e);

	public delegate void BrowserDataColumnsSetEventHandler(IBrowserDataColumns sender, BrowserDataColumnsSetEventArgs e);

	public delegate void BrowserDataColumnsRemovedEventHandler(IBrowserDataColumns sender, BrowserDataColumnsRemovedEventArgs e);

	public delegate void BrowserDataColumnsClearedEventHandler(IBrowserDataColumns sender, BrowserDataColumnsClearedEventArgs e);
}
