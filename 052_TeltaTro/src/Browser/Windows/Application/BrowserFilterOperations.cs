using System.Collections;

using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Windows;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Framework;

using TeltaTro.Browser;
using TeltaTro.Browser.Windows;


namespace TeltaTro.Browser.Windows.Application
{
    /// <summary>
    /// Returns all filters that conditionally combine for that column.
    /// </summary>
    public class ColumnFiltersEnumerator : IEnumerator
    {
        private string[] _columnAliases;
        private IBrowserDataFilter[] _filters;
        private int _current;

        /// <summary>
        /// Constructs a new ColumnFiltersEnumerator.
        /// </summary>
        /// <param name="rootFilter">Root filter for which to enumerate.</param>
        public ColumnFiltersEnumerator(IBrowserDataFilter rootFilter)
        {
            ArrayList filters = new ArrayList();
            ArrayList columnAliases = new ArrayList();

            IBrowserDataFilterConditional cond = rootFilter as IBrowserDataFilterConditional;
            IBrowserDataFilterDecorator deco = rootFilter as IBrowserDataFilterDecorator;
            IBrowserDataFilterColumn col = rootFilter as IBrowserDataFilterColumn;

            if (deco != null)
            {
                IBrowserDataFilterColumn decoratedFilter = deco.Filter as IBrowserDataFilterColumn;
                if (decoratedFilter != null)
                {
                    filters.Add(rootFilter);
                    columnAliases.Add(decoratedFilter.ColumnAlias);
                }
                else
                {
                    filters.Add(rootFilter);
                    columnAliases.Add(null);
                }
            }
            else if (col != null)
            {
                filters.Add(rootFilter);
                columnAliases.Add(col.ColumnAlias);
            }
            else if (cond != null)
            {
                bool complicated = false;
                string alias = null;

                // A nested conditional, or parts on two different columns, means the filter cannot
                // be treated as one column's filter.
                foreach (IBrowserDataFilter subFilter in cond.Filters)
                {
                    IBrowserDataFilterConditional subCond = subFilter as IBrowserDataFilterConditional;                
                    if (subCond != null)
                    {
                        complicated = true;
                        break;
                    }
                    
                    IBrowserDataFilterColumn column;
                    IBrowserDataFilterDecorator subDeco = subFilter as IBrowserDataFilterDecorator;                
                    if (subDeco != null)
                    {
                        column = subDeco.Filter as IBrowserDataFilterColumn;
                    }
                    else
                    {
                        column = subFilter as IBrowserDataFilterColumn;
                    }

                    // Each part is expected to resolve to a column filter here; a part that is
                    // neither a decorator over a column nor a column filter makes the filter
                    // complicated.
                    if (column == null)
                    {
                        complicated = true;
                        break;
                    }
                    if (alias == null)
                    {
                        alias = column.ColumnAlias;
                    }
                    else if (alias != column.ColumnAlias)
                    {
                        complicated = true;
                        break;
                    }
                }

                if (complicated && cond is BrowserDataFilterAnd)
                {
                    foreach (IBrowserDataFilter subFilter in cond.Filters)
                    {
                        // A nested conditional is represented by its first part when working out
                        // the alias, but the whole nested filter is what gets stored. For example,
                        // (A>1 OR A<0) AND B=2 gives the entries A and B.
                        IBrowserDataFilter filter = subFilter;
                        IBrowserDataFilterConditional subCond = subFilter as IBrowserDataFilterConditional;
                        if (subCond != null && subCond.Filters.Length > 0)
                            filter = subCond.Filters[0];
                    
                        IBrowserDataFilterColumn column;
                        IBrowserDataFilterDecorator subDeco = filter as IBrowserDataFilterDecorator;                
                        if (subDeco != null)
                        {
                            column = subDeco.Filter as IBrowserDataFilterColumn;
                        }
                        else
                        {
                            column = filter as IBrowserDataFilterColumn;
                        }

                        // Parts that do not resolve to a column are kept with no column alias.
                        filters.Add(subFilter);
                        columnAliases.Add(column != null ? column.ColumnAlias : null);
                    }
                }
                else
                {
                    filters.Add(rootFilter);
                    columnAliases.Add(complicated ? null : alias);
                }
            }

            this._columnAliases = columnAliases.ToArray(typeof(string)) as string[];
            this._filters = filters.ToArray(typeof(IBrowserDataFilter)) as IBrowserDataFilter[];

            // Enumeration starts before the first entry, as IEnumerator requires, so MoveNext must
            // be called before Current.
            this.Reset();
        }

        /// <summary>
        /// Gets the current filter in the enumeration.
        /// </summary>
        public IBrowserDataFilter Current
        {
            get
            {
                return this._filters[this._current];
            }
        }

        /// <summary>
        /// Gets the alias of the column for the current filter in the enumeration.
        /// </summary>
        public string CurrentColumnAlias
        {
            get
            {
                return this._columnAliases[this._current];
            }
        }

        /// <summary>
        /// Resets the enumerator, so that it can be used to enumerate again.
        /// </summary>
        public void Reset()
        {
            this._current = -1;
        }

        object System.Collections.IEnumerator.Current
        {
            get
            {
                return this.Current;
            }
        }

        /// <summary>
        /// Moves to the next sub-filter that contains the column being enumerated, if available.
        /// </summary>
        /// <returns>True if there are more sub-filters that contain the column being enumerated; otherwise false.</returns>
        public bool MoveNext()
        {
            return ++this._current < this._filters.Length;
        }
    }


    /// <summary>
    /// Provides tools to manipulate the filters of an IBrowserDocumentView.
    /// </summary>
    public class BrowserFilterOperations
    {
        private BrowserFilterOperations()
        {
        }

        /// <summary>
        /// Gets the filter that applies to the specified column from within the specified filter, if any.
        /// </summary>
        /// <param name="columnAlias">Alias of the column to look for when parsing the filter.</param>
        /// <param name="filter">Filter within which to search.</param>
        /// <returns>Filter that corresponds to the column alias specified, if found; otherwise null.</returns>
        public static IBrowserDataFilter GetColumnFilter(string columnAlias, IBrowserDataFilter filter)
        {
            // When a column has several entries, the first one wins.
            ColumnFiltersEnumerator enumerator = new ColumnFiltersEnumerator(filter);
            while (enumerator.MoveNext())
            {
                if (enumerator.CurrentColumnAlias == columnAlias)
                {
                    return enumerator.Current;
                }
            }
            return null;
        }

        /// <summary>
        /// Applies a new column filter to a view, replacing any filter for that column that already exists.
        /// </summary>
        /// <param name="columnAlias">Alias of the column to replace the filter for.</param>
        /// <param name="columnFilter">Filter to be applied to the view for the specified column.</param>
        /// <param name="view">View on which to replace the filter.</param>
        /// <returns>Undo record of the action of replacing the filter for the specified column, if any; otherwise null.</returns>
        public static IUndoRecord ApplyColumnFilter(string columnAlias, IBrowserDataFilter columnFilter, IBrowserDocumentView view)
        {
            ArrayList filters = new ArrayList();
            
            if (columnFilter != null)
            {
                filters.Add(columnFilter);
            }

            ColumnFiltersEnumerator enumerator = new ColumnFiltersEnumerator(view.BrowserControl.Data.Filter);            
            while (enumerator.MoveNext())
            {
                if (enumerator.CurrentColumnAlias != columnAlias)
                {
                    filters.Add(enumerator.Current);
                }
            }

            // Two or more entries are wrapped in an AND, one entry is used as is, and none clears
            // the filter.
            if (filters.Count > 1)
            {
                view.BrowserControl.Data.Filter = new BrowserDataFilterAnd(filters.ToArray(typeof(IBrowserDataFilter)) as IBrowserDataFilter[]);
            }
            else if (filters.Count == 1)
            {
                view.BrowserControl.Data.Filter = filters[0] as IBrowserDataFilter;
            }
            else
            {
                view.BrowserControl.Data.Filter = null;
            }

            // No undo record is produced; the return is always null.
            return null;
        }
    }
}
