/*
 * Shows a table as browsable rows by keeping an ordered list of row keys and fetching a row's
 * column values only when a cell is read. RegenerateKeyList clears the list, builds a query
 * selecting mi_key plus the sort columns under the current filter, and passes it to a
 * KeyListGenerator. Each batch of keys that generator reports is appended and announced as
 * inserted rows. Cell reads load one whole row by key and cache it, with _currentRow as the cache
 * marker; every event that could make the cache stale sets it back to -1. Changes to sort columns
 * or the filter, and a table pack, rebuild the list, while row insert, delete and update events on
 * the table patch it in place. Every access to _keylist takes its SyncRoot lock.
 */
using System;
using System.Text;
using System.Collections;

using TeltaTro.Data;

namespace TeltaTro.Browser
{
	/// <summary>
	/// Summary description for KeyFetchedBrowserData.
	/// </summary>
	internal class KeyFetchedBrowserData : ITableBrowserData, IBrowserDataRows
	{
		#region Private Members

		private BrowserDataRowsEventHandler _rowsInsertedEvent;
		private BrowserDataRowsEventHandler _rowsChangedEvent;
		private BrowserDataRowsEventHandler _rowsRemovedEvent;
		private EventHandler _rowsChangedAllEvent;
		private IBrowserDataColumns _columns;
		private IBrowserDataFilter _filter = null;
		private bool _applyFilter = false;
		private TeltaTro.Data.Table _source;
		/// <summary>
		/// Holds Key objects whose position is the row index: generator batches are appended in
		/// query order, and keys inserted into the table go at the end.
		/// </summary>
		private ArrayList _keylist;
		/// <summary>
		/// Values of the row at _currentRow, in column order; null when the last fetch matched no
		/// row.
		/// </summary>
		private object[] _currentValues = null;
		/// <summary>
		/// Cache marker: _currentValues is valid only for this row index, and -1 means nothing is
		/// cached.
		/// </summary>
		private int _currentRow = -1;
		private KeyListGenerator _keylistGenerator;

		#endregion

		#region Constructors

		/// <summary>
		/// Copy constructor: it shares the source table and re-subscribes to it, clones each column
		/// so that changing sort or expression on the copy leaves the original alone, and takes a
		/// shallow clone of the key list under the original's lock. The cached row array reference
		/// is shared, not copied. The key list is not regenerated here; a fresh generator is
		/// created but starts no query.
		/// </summary>
		public KeyFetchedBrowserData(KeyFetchedBrowserData copy)
		{
			this._source = copy._source;
			SubscribeSourceEvents();

			this._currentRow = copy._currentRow;
			this._currentValues = copy._currentValues;

			_columns = new BrowserDataColumns();
			
			foreach (IBrowserDataColumn column in copy._columns)
			{
				_columns.Add(column.Clone()  as IBrowserDataColumn);
			}

			SubscribeColumnsEvents();
 
			lock (copy._keylist.SyncRoot)
			{
				_keylist = copy._keylist.Clone() as ArrayList;
			}
			if (copy._filter != null)
			{
				_filter = copy._filter.Clone() as IBrowserDataFilter;
			}

			_applyFilter = copy._applyFilter;
			
			_keylistGenerator = new KeyListGenerator(this._source);
			_keylistGenerator.Response += new GenerateKeyListResponseEventHandler(KeyListGenerator_Response);
			_keylistGenerator.ExceptionResponse += new GenerateKeyListExceptionResponseEventHandler(KeyListGenerator_ExceptionResponse);
		}

		/// <summary>
		/// Throws ApplicationException unless the table's session allows user browsing. It then
		/// builds the default columns, starts with an empty key list and blocks in
		/// RegenerateKeyList until the first batch of keys has arrived.
		/// </summary>
		public KeyFetchedBrowserData(TeltaTro.Data.Table table)
		{
			if (!table.SessionInfo.UserBrowse)
			{
				throw new ApplicationException();
			}
			
			_source = table;
			SubscribeSourceEvents();
			
			_columns = BrowserDataColumnsFactory.CreateDefault(table);
			SubscribeColumnsEvents();

			_keylist = new ArrayList();

			_keylistGenerator = new KeyListGenerator(this._source);
			_keylistGenerator.Response += new GenerateKeyListResponseEventHandler(KeyListGenerator_Response);
			_keylistGenerator.ExceptionResponse += new GenerateKeyListExceptionResponseEventHandler(KeyListGenerator_ExceptionResponse);

			RegenerateKeyList();
		}

		#endregion

		#region IDiposable Members

		public void Dispose()
		{
			// Repeated calls do nothing after the first. Events are unsubscribed before the
			// generator is shut down, and _disposed is set before Disposed is raised, so handlers
			// already see IsDisposed as true.
			if (!this.IsDisposed)
			{
				UnsubscribeColumnsEvents();
				UnsubscribeSourceEvents();
				_keylistGenerator.Dispose();

				_disposed = true;
				OnDisposed();
			}
		}
		#endregion
	
		#region Private Events
		
		private void OnDisposed()
		{
			if (Disposed != null)
			{
				Disposed(this, EventArgs.Empty);
			}
		}
		
		private void SubscribeSourceEvents()
		{
			_source.RowInsertedEvent += new TeltaTro.Data.RowInsertedEventHandler(Source_RowInsertedEvent);
			_source.RowDeletedEvent  += new TeltaTro.Data.RowDeletedEventHandler(Source_RowDeletedEvent);
			_source.RowUpdatedEvent  += new TeltaTro.Data.RowUpdatedEventHandler(Source_RowUpdatedEvent);
			_source.TablePackedEvent += new TeltaTro.Data.TablePackedEventHandler(Source_TablePackedEvent);
			_source.TableClosedEvent += new TeltaTro.Data.TableClosedEventHandler(Source_TableClosedEvent);
		}
		
		private void UnsubscribeSourceEvents()
		{
			_source.RowInsertedEvent -= new TeltaTro.Data.RowInsertedEventHandler(Source_RowInsertedEvent);
			_source.RowDeletedEvent  -= new TeltaTro.Data.RowDeletedEventHandler(Source_RowDeletedEvent);
			_source.RowUpdatedEvent  -= new TeltaTro.Data.RowUpdatedEventHandler(Source_RowUpdatedEvent);
			_source.TablePackedEvent -= new TeltaTro.Data.TablePackedEventHandler(Source_TablePackedEvent);
			_source.TableClosedEvent -= new TeltaTro.Data.TableClosedEventHandler(Source_TableClosedEvent);
		}

		private void SubscribeColumnsEvents()
		{
			_columns.Inserted	+= new BrowserDataColumnsInsertedEventHandler(Columns_Inserted);
			_columns.Moved		+= new BrowserDataColumnsMovedEventHandler(Columns_Moved);
			_columns.Set		+= new BrowserDataColumnsSetEventHandler(Columns_Set);
			_columns.Removed	+= new BrowserDataColumnsRemovedEventHandler(Columns_Removed);
			_columns.Cleared	+= new BrowserDataColumnsClearedEventHandler(Columns_Cleared);
			_columns.ColumnsChanged += new BrowserDataColumnsChangedEventHandler(Columns_ColumnsChanged);
		}

		private void UnsubscribeColumnsEvents()
		{
			_columns.Inserted	-= new BrowserDataColumnsInsertedEventHandler(Columns_Inserted);
			_columns.Moved		-= new BrowserDataColumnsMovedEventHandler(Columns_Moved);
			_columns.Set		-= new BrowserDataColumnsSetEventHandler(Columns_Set);
			_columns.Removed	-= new BrowserDataColumnsRemovedEventHandler(Columns_Removed);
			_columns.Cleared	-= new BrowserDataColumnsClearedEventHandler(Columns_Cleared);
			_columns.ColumnsChanged -= new BrowserDataColumnsChangedEventHandler(Columns_ColumnsChanged);
		}

		private void OnRowsInserted(int from, int to)
		{
			if (_rowsInsertedEvent != null)
			{
				_rowsInsertedEvent(this, new BrowserDataRowsEventArgs(from, to));
			}
		}

		private void OnRowsChanged(int from, int to)
		{
			if (_rowsChangedEvent != null)
			{
				_rowsChangedEvent(this, new BrowserDataRowsEventArgs(from, to));
			}
		}

		private void OnRowsRemoved(int from, int to)
		{
			if (_rowsRemovedEvent != null)
			{
				_rowsRemovedEvent(this, new BrowserDataRowsEventArgs(from, to));
			}
		}

		private void OnRowsChangedAll()
		{
			if (_rowsChangedAllEvent != null)
			{
				_rowsChangedAllEvent(this, EventArgs.Empty);
			}
		}

		private void OnFilterChanged()
		{
			if (this.FilterChanged != null)
			{
				this.FilterChanged(this, EventArgs.Empty);
			}
		}

		private void OnApplyFilterChanged()
		{
			if (this.ApplyFilterChanged != null)
			{
				this.ApplyFilterChanged(this, EventArgs.Empty);
			}
		}
		#endregion

		#region Private Methods

		private void RegenerateKeyList()
		{
			 // Update View
			_currentRow = -1;
			lock (_keylist.SyncRoot)
			{
				_keylist.Clear();
			}
			OnRowsChangedAll();

			string command;
			MIParameter[] parameters;

			// Create SQL Command
			GetKeyListCommand( out command,out parameters);
	
			// Generate the key list.
			_keylistGenerator.Execute(command, parameters, 500);
			_keylistGenerator.WaitForFirstResponse();
		}
		
		/// <summary>
		/// Builds the key query. For columns A (ascending), B (no sort) and C with expression x*2
		/// (descending) on table T, the result is: select mi_key, "A", (x*2) as "C" from "T" order
		/// by "A" ASC, "C" DESC. Despite its name, orderbyClause holds the select list; sorted
		/// columns are selected too, so the order by can refer to their aliases.
		/// </summary>
		private void GetKeyListCommand(out string command, out MIParameter[] parameters)
		{
			bool firstColumn = true;
			StringBuilder columnClause = new StringBuilder();
			StringBuilder orderbyClause = new StringBuilder("mi_key");

			foreach (IBrowserDataColumn column in this.Columns)
			{
				// Raster tables are never sorted: any sort direction set on a column is forced
				// back to None here, which changes the column objects themselves.
				if (_source.TableInfo.IsRaster)
				{
					if (column.SortDirection != SortDirection.None)
					{
						column.SortDirection = SortDirection.None;
					}
				}

				if (column.SortDirection != SortDirection.None)
				{
					if (!firstColumn)
					{
						columnClause.Append(", ");
					}
					else
					{
						firstColumn = false;
					}

					columnClause.AppendFormat("\"{0}\"", column.Alias);
					columnClause.Append((column.SortDirection == SortDirection.Ascending) ? " ASC" : " DESC");

					if (column.Expression != null)
					{
						orderbyClause.AppendFormat(", ({0}) as \"{1}\"", column.Expression, column.Alias);
					}
					else
					{
						orderbyClause.AppendFormat(", \"{0}\"", column.Alias);
					}
				}
			}

			// Reset the filter if it's a raster
			if (_source.TableInfo.IsRaster && _filter != null)
			{
				_filter = null;
				OnFilterChanged();
				
				_applyFilter = false;
				OnApplyFilterChanged();
			}
			
			// set the filter if necessary.
			string whereClause = "";
			ArrayList whereClauseParameters = new ArrayList();

			if (_applyFilter && _filter != null)
			{
				// The filter's string form is the where condition; any named parameters it uses
				// are gathered in tree order.
				whereClause = string.Format(" where {0}", _filter.ToString());
				BuildParameterList(_filter, whereClauseParameters);
			}

			if (columnClause.Length > 0)
			{
				columnClause.Insert(0, " order by ");
			}
			// Parameters are null rather than an empty array when the filter supplies none.
			parameters = whereClauseParameters.Count > 0 ? whereClauseParameters.ToArray(typeof(MIParameter)) as MIParameter []: null;
			command = string.Format("select {0} from \"{1}\"{2}{3}", orderbyClause.ToString(), this.Table.Alias, whereClause, columnClause.ToString());
		}

		/// <summary>
		/// Walks the filter tree depth-first: a conditional visits each sub-filter in order, a
		/// decorator visits its inner filter, and a column filter adds one parameter typed from the
		/// column with a matching alias. That parameter is added only if such a column exists and
		/// the filter has a parameter. Any other filter kind adds nothing.
		/// </summary>
		private void BuildParameterList(IBrowserDataFilter filter, ArrayList whereClauseParameters)
		{
			IBrowserDataFilterConditional conditional = filter as IBrowserDataFilterConditional;
			IBrowserDataFilterDecorator decorator = filter as IBrowserDataFilterDecorator;
			IBrowserDataFilterColumn columnFilter = filter as IBrowserDataFilterColumn;
		
			if (conditional != null)
			{ 
				foreach (IBrowserDataFilter subFilter in conditional.Filters)
				{
					BuildParameterList(subFilter, whereClauseParameters);
				}

				return;
			}

			if (decorator != null)
			{ 
				BuildParameterList(decorator.Filter, whereClauseParameters);

				return;
			}
			
			if (columnFilter != null)
			{
				IBrowserDataColumn column = this.Columns[columnFilter.ColumnAlias];
				if (column != null && columnFilter.HasParameter)
				{
					MIParameter param = new MIParameter(columnFilter.Parameter, TypeConversion.ToMIDbType(column.Type));
					param.Value = columnFilter.Value;

					whereClauseParameters.Add(param);
				}
				
				return;
			}
		}

		/// <summary>
		/// Opens a new connection for each call and selects every column, expressions aliased as in
		/// the key query, for the one key at this row. Values come back in column order, so the
		/// indexer's column number indexes them directly. Returns null when no row has that key,
		/// and the connection is closed even when the query throws.
		/// </summary>
		private object[] Fetch(int row)
		{
			object[] rowValues = null;
			Key key;
			lock (_keylist.SyncRoot)
			{
				key = _keylist[row] as Key;
			}
			
			MIConnection connection = new MIConnection();
			connection.Open();
			try
			{
				using (GalveTec command = connection.CreateCommand())
				{
					bool firstColumn = true;
					StringBuilder selectClause = new StringBuilder();
					foreach (IBrowserDataColumn column in this.Columns)
					{
						if (!firstColumn)
						{
							selectClause.Append(", ");
						}
						else
						{
							firstColumn = false;
						}

						if (column.Expression != null)
						{
							selectClause.AppendFormat("({0}) as \"{1}\"", column.Expression, column.Alias);
						}
						else
						{
							selectClause.AppendFormat("\"{0}\"", column.Alias);
						}
					}
					
					command.Parameters.Add("KeyParameter", MIDbType.Key);
					command.CommandText = string.Format("select {0} from \"{1}\" where mi_key=KeyParameter", selectClause.ToString(), _source.TableInfo.Alias);
					command.Parameters["KeyParameter"].Value = key;
					
					command.Prepare();
					
					using (MIDataReader reader = command.ExecuteReader())
					{
						if (reader.Read())
						{
							rowValues = new object[reader.FieldCount];
							reader.GetValues(rowValues);
						}
					}
				}
			}
			finally
			{
				connection.Close();
			}
			
			return rowValues;
		}

		/// <summary>
		/// Writes one cell by key over a new connection. The value parameter is added with an
		/// unknown type and then given the MIDbType converted from the target column's type.
		/// </summary>
		private void Update(int row, int column, object value)
		{
			Key key;
			lock (_keylist.SyncRoot)
			{
				key = _keylist[row] as Key;
			}

			MIConnection connection = new MIConnection();
			connection.Open();
			try
			{
				using (GalveTec command = connection.CreateCommand())
				{
					command.Parameters.Add("ValueParameter", MIDbType.Unknown);
					command.Parameters.Add("KeyParameter", MIDbType.Key);
					command.CommandText = string.Format("update {0} set {1}=ValueParameter where mi_key=KeyParameter", _source.Alias, Columns[column].Alias);
					command.Parameters["ValueParameter"].Value = value;
					command.Parameters["ValueParameter"].MIDbType  = TypeConversion.ToMIDbType(Columns[column].Type);
					command.Parameters["KeyParameter"].Value = key;
                		
					command.Prepare();
							
					command.ExecuteNonQuery();
				}
			}
			finally
			{
				connection.Close();  
			}
		}
		#endregion

		#region IBrowserData Members

		public object Clone()
		{
			return new KeyFetchedBrowserData(this);
		}

		public string Alias
		{
			get { return _source.TableInfo.Alias; }
		}

		public string Description
		{
			get { return _source.TableInfo.Description; }
		}

		public bool ReadOnly
		{
			get { return true; }
		}

		public IBrowserDataColumns Columns
		{
			get { return _columns; }
		}

		public IBrowserDataRows Rows
		{
			get { return this; }
		}

		#endregion

		#region IBrowserDataFilter Members

		/// <summary>
		/// Every assignment raises FilterChanged, even one that sets the same filter. The key list
		/// is rebuilt only while the filter is applied.
		/// </summary>
		public IBrowserDataFilter Filter
		{
			get { return _filter; }
			set
			{
				_filter = value;
				
				OnFilterChanged();

				if (_applyFilter)
				{
					RegenerateKeyList();
				}
			}
		}

		public event EventHandler FilterChanged;

		public bool ApplyFilter
		{
			get { return _applyFilter;}
			set 
			{ 
				if (_applyFilter != value)
				{
					_applyFilter = value;
					
					OnApplyFilterChanged();

					if (_filter != null)
					{
						RegenerateKeyList();
					}
				} 
			}
		}

		public event EventHandler ApplyFilterChanged;

		#endregion

		#region IDisposable Members

		private bool _disposed = false;

		public event EventHandler Disposed;

		public bool IsDisposed
		{
			get { return _disposed; }
		}

		#endregion

		#region ITableBrowserData Members

		public TeltaTro.Data.Table Table
		{
			get { return _source; }
		}

		/// <summary>
		/// Out-of-range rows throw from the ArrayList indexer.
		/// </summary>
		public Key ToKey(int row)
		{
			lock (_keylist.SyncRoot)
			{
				return _keylist[row] as Key;
			}
		}

		/// <summary>
		/// Linear search using the keys' equality; returns -1 for a key not in the list.
		/// </summary>
		public int ToRow(Key key)
		{
			lock (_keylist.SyncRoot)
			{
				return _keylist.IndexOf(key);
			}
		}

		#endregion

		#region IBrowserDataRows Members

		int IBrowserDataRows.Count
		{
			get { lock (_keylist.SyncRoot) { return _keylist.Count; } }
		}

		event BrowserDataRowsEventHandler IBrowserDataRows.Inserted
		{
			add { _rowsInsertedEvent += value; }
			remove { _rowsInsertedEvent -= value; }
		}

		event BrowserDataRowsEventHandler IBrowserDataRows.Changed
		{
			add { _rowsChangedEvent += value; }
			remove { _rowsChangedEvent -= value; }
		}

		event BrowserDataRowsEventHandler IBrowserDataRows.Removed
		{
			add { _rowsRemovedEvent += value; }
			remove { _rowsRemovedEvent -= value; }
		}

		event EventHandler IBrowserDataRows.ChangedAll
		{
			add { _rowsChangedAllEvent += value; }
			remove { _rowsChangedAllEvent -= value; }
		}

		object IBrowserDataRows.this[int row, int column]
		{
			get 
			{
				if (row < 0 || row >= this.Rows.Count)
					throw new ArgumentOutOfRangeException("row");

				if (column < 0 || column >= this.Columns.Count)
					throw new ArgumentOutOfRangeException("column");

				// A new row triggers a fetch of the whole row; further columns of that row come
				// from the cache. Reading (5,0), (5,1) and (5,2) queries once, and (6,0) queries
				// again.
				if (_currentRow != row)
				{
					_currentRow = row;
					_currentValues = Fetch(row);
				}
				
				// The key no longer matches a row, so every column reads as null.
				if (_currentValues == null)
				{
					return null;
				}
				else
				{
					return _currentValues[column];
				}
			}
			
			set 
			{
				if (row < 0 || row >= this.Rows.Count)
					throw new ArgumentOutOfRangeException("row");

				if (column < 0 || column >= this.Columns.Count)
					throw new ArgumentOutOfRangeException("column");

				// Invalidated before writing, so the next read fetches the row again whether or
				// not Update succeeds.
				_currentRow = -1;
				Update(row, column, value);
			}
		}
		#endregion

		#region Event Receivers
		
		#region KeyListGenerator Event Receivers.
		
		private void KeyListGenerator_Response(object sender, GenerateKeyListResponseEventArgs args)
		{
			int from;
			int to;
			lock (_keylist.SyncRoot)
			{
				// The range is computed inside the lock after appending, so it covers exactly this
				// batch: with 500 keys already held and a batch of 500, it reports 500..999. An
				// empty batch reports Count..Count-1.
				foreach (string key in args.Keys)
				{
					_keylist.Add(new Key(key));
				}
				from = _keylist.Count - args.Keys.Length;
				to = _keylist.Count - 1;
			}
			
			// Raised outside the lock so handlers can read the rows without blocking the lock.
			OnRowsInserted(from, to);
		}
		
		private void KeyListGenerator_ExceptionResponse(object sender, GenerateKeyListExceptionResponseEventArgs eventArgs)
		{
		}

		#endregion
	
		#region Columns Event Receivers
		
		private void Columns_Inserted(IBrowserDataColumns sender, BrowserDataColumnsInsertedEventArgs e)
		{
			// A new column changes the row layout, so the cached values no longer line up; the key
			// order changes only if the new column is sorted.
			_currentRow = -1;
			if (e.Column.SortDirection != SortDirection.None)
			{
				RegenerateKeyList();
			}
		}

		private void Columns_Moved(IBrowserDataColumns sender, BrowserDataColumnsMovedEventArgs e)
		{
			// Column positions changed, so cached values are in the wrong order.
			_currentRow = -1;
		}

		private void Columns_Set(IBrowserDataColumns sender, BrowserDataColumnsSetEventArgs e)
		{
			_currentRow = -1;
		}

		private void Columns_Removed(IBrowserDataColumns sender, BrowserDataColumnsRemovedEventArgs e)
		{
			// As with insertion, the key order only changes if the removed column took part in
			// sorting.
			_currentRow = -1;
			if (e.Column.SortDirection != SortDirection.None)
			{
				RegenerateKeyList();
			}
		}

		private void Columns_Cleared(IBrowserDataColumns sender, BrowserDataColumnsClearedEventArgs e)
		{
			_currentRow = -1;
		}

		private void Columns_ColumnsChanged(IBrowserDataColumns sender, BrowserDataColumnsChangedEventArgs e)
		{
			// One sort change is enough to rebuild, and that rebuild also clears the cache, so the
			// loop stops there. Expression changes only invalidate the cached row values.
			foreach(BrowserDataColumnChangedEventArgs columnEvent in e.ColumnEvents)
			{
				if (columnEvent.SortDirectionChanged)
				{
					RegenerateKeyList();
					return;
				}
				else if (columnEvent.ExpressionChanged)
				{
					_currentRow = -1;
				}
			}
		}
		#endregion
				
		#region Table Event Receivers
		
		/// <summary>
		/// New keys are appended at the end whatever the sort order, and announced as a one-row
		/// insert at that index.
		/// </summary>
		private void Source_RowInsertedEvent(object sender, RowInsertedTableEventArgs e)
		{
			int index;
			lock (_keylist.SyncRoot)
			{
				index = _keylist.Add(e.Key);
			}

			OnRowsInserted(index, index);
		}

		private void Source_RowDeletedEvent(object sender, RowDeletedTableEventArgs e)
		{
			int index;
			lock (_keylist.SyncRoot)
			{
				// The index is read before removal so the notification can name the removed row; a
				// key not in the list is ignored.
				index = _keylist.IndexOf(e.Key);
				_keylist.Remove(e.Key);
			}

			if (index < 0)
			{
				return;
			}
			
			// Deleting at or before the cached row shifts it: with row 7 cached, deleting row 3
			// moves the old row 8 to index 7, so the cache would show the wrong row.
			if (index <= _currentRow)
			{
				_currentRow = -1;
			}
			
			OnRowsRemoved(index, index);
		}

		private void Source_RowUpdatedEvent(object sender, RowUpdatedTableEventArgs e)
		{
			int index;
			lock (_keylist.SyncRoot)
			{
				index = _keylist.IndexOf(e.Key);
			}

			if (index < 0)
			{
				return;
			}

			// Only an update to the cached row makes the cache stale.
			if (index == _currentRow)
			{
				_currentRow = -1;
			}

			OnRowsChanged(index, index);
		}

		private void Source_TablePackedEvent(object sender, TablePackedEventArgs e)
		{
			// RegenerateKeyList already raises ChangedAll; it is raised again here after the first
			// batch has arrived.
			RegenerateKeyList();
			OnRowsChangedAll();
		}

		private void Source_TableClosedEvent(object sender, TableClosedEventArgs e)
		{
			Dispose();
		}
		#endregion
		#endregion
	}
}
