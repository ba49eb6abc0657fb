/*
 * Wraps a source IBrowserData and serves its row cells through a cache keyed by row number and a
 * per-column key, while columns, filter and metadata pass straight through to the source. A read
 * that misses loads the whole row from the source, but only when the row lies in the range of
 * interest or the cache type is All; otherwise the value is read directly and not stored. Handlers
 * on the source's row, column, filter and dispose events drop cache entries that may be stale,
 * then re-raise row and filter events to this object's own listeners. Column keys decouple cached
 * cells from column positions, so a column move only reorders keys instead of clearing the cache.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;

namespace TeltaTro.Browser
{
	internal class CachedBrowserData : ICachedBrowserData, IBrowserDataRows
	{
		/// <summary>
		/// Backing delegates for the explicitly implemented IBrowserDataRows events; each handler
		/// below raises them only after the cache has been purged for the affected rows.
		/// </summary>
		private BrowserDataRowsEventHandler _rowsInsertedEvent;
		private BrowserDataRowsEventHandler _rowsChangedEvent;
		private BrowserDataRowsEventHandler _rowsRemovedEvent;
		private EventHandler _rowsChangedAllEvent;

		private IBrowserData _sourceData;
		/// <summary>
		/// Null means no range: under RangeOfInterest caching no cell is cached and CleanupCache
		/// empties the cache; CacheType All ignores it.
		/// </summary>
		private BrowserDataRange[] _rangeOfInterest = null;
		private CacheType _cacheType = CacheType.RangeOfInterest;
		/// <summary>
		/// Maps each Cell (row, column key) to the value read from the source; a row's entries are
		/// added together, one per column.
		/// </summary>
		private HybridDictionary _cache;
		/// <summary>
		/// Maps each visible column index to a stable key; a new column gets one more than the
		/// largest key in use, so keys stay unique.
		/// </summary>
		private ArrayList _columnKey = new ArrayList();
		private bool _disposed = false;

		#region Constructors
		/// <summary>
		/// Cache entries are copied into a new dictionary and the key list is cloned, so later
		/// cache changes on either object stay separate; the range array is shared by reference,
		/// and the source is cloned with this copy subscribed to the clone's events.
		/// </summary>
		public CachedBrowserData(CachedBrowserData copy)
		{
			_cacheType = copy._cacheType;
			_cache = new HybridDictionary(copy._cache.Count);
			foreach (Cell cell in copy._cache.Keys)
			{
				_cache.Add(cell, copy._cache[cell]);
			}
			_columnKey = copy._columnKey.Clone() as ArrayList;
			_rangeOfInterest = copy._rangeOfInterest;
			_sourceData = copy._sourceData.Clone() as IBrowserData;
			SubscribeSourceDataEvents();
		}

		public CachedBrowserData(IBrowserData data) : this(data, CacheType.RangeOfInterest)
		{
		}

		/// <summary>
		/// Column keys start as 0 to n-1, matching the source's column indexes when the wrapper is
		/// built.
		/// </summary>
		public CachedBrowserData(IBrowserData data, CacheType cacheType)
		{
			_sourceData = data;
			SubscribeSourceDataEvents();
			for (int i = 0; i < _sourceData.Columns.Count; i++)
			{
				_columnKey.Add(i);
			}
			_cache = new HybridDictionary();
			_cacheType = cacheType;
		}
		#endregion
		#region IDisposable
		/// <summary>
		/// Events are detached before the source is disposed, so events the source raises while
		/// disposing no longer reach this object; the IsDisposed check makes repeated calls do
		/// nothing.
		/// </summary>
		public void Dispose()
		{
			if (IsDisposed == false)
			{
				UnsubscribeSourceDataEvents();
				_sourceData.Dispose();
				_disposed = true;
				OnDisposed();
			}
		}

		private void OnDisposed()
		{
			if (Disposed != null)
			{
				Disposed(this, EventArgs.Empty);
			}
		}
		#endregion

		#region Events
		/// <summary>
		/// Synchronized add and remove accessors lock on the instance while handlers are attached
		/// or detached.
		/// </summary>
		[method: MethodImpl(MethodImplOptions.Synchronized)]
		public event EventHandler FilterChanged;

		[method: MethodImpl(MethodImplOptions.Synchronized)]
		public event EventHandler ApplyFilterChanged;

		[method: MethodImpl(MethodImplOptions.Synchronized)]
		public event EventHandler Disposed;

		[method: MethodImpl(MethodImplOptions.Synchronized)]
		public event RangeOfInterestChangingEventHandler RangeOfInterestChanging;

		[method: MethodImpl(MethodImplOptions.Synchronized)]
		public event EventHandler RangeOfInterestChanged;
		#endregion

		#region Private Methods
		private void SubscribeSourceDataEvents()
		{
			_sourceData.Rows.Inserted += new BrowserDataRowsEventHandler(Rows_Inserted);
			_sourceData.Rows.Removed += new BrowserDataRowsEventHandler(Rows_Removed);
			_sourceData.Rows.Changed += new BrowserDataRowsEventHandler(Rows_Changed);
			_sourceData.Rows.ChangedAll += new EventHandler(Rows_ChangedAll);
            _sourceData.Columns.Inserted += new BrowserDataColumnsInsertedEventHandler(Columns_Inserted);
            _sourceData.Columns.Moved += new BrowserDataColumnsMovedEventHandler(Columns_Moved);
            _sourceData.Columns.Set += new BrowserDataColumnsSetEventHandler(Columns_Set);
			_sourceData.Columns.Removed += new BrowserDataColumnsRemovedEventHandler(Columns_Removed);
			_sourceData.Columns.Cleared += new BrowserDataColumnsClearedEventHandler(Columns_Cleared);
            _sourceData.Columns.ColumnsChanged += new BrowserDataColumnsChangedEventHandler(Columns_ColumnsChanged);
            _sourceData.FilterChanged += new EventHandler(SourceData_FilterChanged);
			_sourceData.ApplyFilterChanged += new EventHandler(SourceData_ApplyFilterChanged);
			_sourceData.Disposed += new EventHandler(SourceData_Disposed);
		}

		/// <summary>
		/// Removal works with new delegate instances because delegates compare equal when they wrap
		/// the same method on the same target.
		/// </summary>
		private void UnsubscribeSourceDataEvents()
		{
			_sourceData.Rows.Inserted -= new BrowserDataRowsEventHandler(Rows_Inserted);
			_sourceData.Rows.Removed -= new BrowserDataRowsEventHandler(Rows_Removed);
			_sourceData.Rows.Changed -= new BrowserDataRowsEventHandler(Rows_Changed);
			_sourceData.Rows.ChangedAll -= new EventHandler(Rows_ChangedAll);
            _sourceData.Columns.Inserted -= new BrowserDataColumnsInsertedEventHandler(Columns_Inserted);
            _sourceData.Columns.Moved -= new BrowserDataColumnsMovedEventHandler(Columns_Moved);
            _sourceData.Columns.Set -= new BrowserDataColumnsSetEventHandler(Columns_Set);
			_sourceData.Columns.Removed -= new BrowserDataColumnsRemovedEventHandler(Columns_Removed);
			_sourceData.Columns.Cleared -= new BrowserDataColumnsClearedEventHandler(Columns_Cleared);
            _sourceData.Columns.ColumnsChanged -= new BrowserDataColumnsChangedEventHandler(Columns_ColumnsChanged);
            _sourceData.FilterChanged -= new EventHandler(SourceData_FilterChanged);
			_sourceData.ApplyFilterChanged -= new EventHandler(SourceData_ApplyFilterChanged);
			_sourceData.Disposed -= new EventHandler(SourceData_Disposed);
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
			if (FilterChanged != null)
			{
				FilterChanged(this, EventArgs.Empty);
			}
		}

		private void OnApplyFilterChanged()
		{
			if (ApplyFilterChanged != null)
			{
				ApplyFilterChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// A Table range covers every row; a Row range covers a cell when it contains the
		/// single-row range for the cell's row; with CacheType All every cell qualifies, and with
		/// no range none does.
		/// </summary>
		private bool WithinRangeOfInterest(Cell cell)
		{
			if (CacheType == CacheType.All)
				return true;

			if (_rangeOfInterest != null)
			{
				BrowserDataRange range = BrowserDataRange.Row(cell.Row);
				foreach (BrowserDataRange browserRange in _rangeOfInterest)
				{
					if (browserRange.Type == BrowserDataRange.RangeType.Table || browserRange.Contains(range))
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Only RangeOfInterest caching is pruned; the cache is rebuilt into a new dictionary
		/// instead of removing entries while its Keys are being enumerated.
		/// </summary>
		private void CleanupCache()
		{
			if (CacheType == CacheType.RangeOfInterest)
			{
				if (_rangeOfInterest == null)
				{
					_cache.Clear();
				}
				else
				{
					HybridDictionary newCache = new HybridDictionary(_cache.Count);
					foreach (Cell cell in _cache.Keys)
					{
						if (WithinRangeOfInterest(cell))
						{
							newCache.Add(cell, _cache[cell]);
						}
					}
					_cache = newCache;
				}
			}
		}

		/// <summary>
		/// On a miss inside the range all columns of the row are fetched, so the row is cached
		/// whole: reading (5, 2) in a 4-column table stores cells for columns 0 to 3 of row 5.
		/// Outside the range the source is read on every call.
		/// </summary>
		private object GetCellFromCache(int row, int column)
		{
			Cell cell = new Cell(row, GetColumnKey(column));
			if (_cache.Contains(cell) == false)
			{
				if (WithinRangeOfInterest(cell) == false)
					return _sourceData.Rows[row, column];

				for (int col = 0; col < _sourceData.Columns.Count; col++)
				{
					_cache.Add(new Cell(row, GetColumnKey(col)), _sourceData.Rows[row, col]);
				}
			}
			return _cache[cell];
		}

		/// <summary>
		/// Uses the current column count, so it removes the entries for the keys of columns present
		/// now.
		/// </summary>
		private void RemoveRowFromCache(int row)
		{
			for (int col = 0; col < _sourceData.Columns.Count; col++)
				_cache.Remove(new Cell(row, GetColumnKey(col)));
		}

		private int GetColumnKey(int column)
		{
			return (int)_columnKey[column];
		}

		private int NextColumnKey()
		{
			int next = 0;
			foreach (int key in _columnKey)
			{
				if (key >= next)
					next = key + 1;
			}
			return next;
		}

		/// <summary>
		/// Row numbers at or after fromRow shift when rows are inserted or removed, so every cached
		/// cell from that row on is discarded and earlier rows are kept; fromRow 10 keeps rows 0 to
		/// 9.
		/// </summary>
		private void RemoveRowsFromCache(int fromRow)
		{
			HybridDictionary newCache = new HybridDictionary(_cache.Count);
			foreach (Cell cell in _cache.Keys)
			{
				if (cell.Row < fromRow)
					newCache.Add(cell, _cache[cell]);
			}
			_cache = newCache;
		}

		/// <summary>
		/// Only Row and Table ranges pass, anything else throws InvalidEnumArgumentException; a
		/// null array is accepted.
		/// </summary>
		private void VerifyRangeOfInterest(BrowserDataRange[] values)
		{
			if (values != null)
			{
				foreach (BrowserDataRange range in values)
				{
					switch (range.Type)
					{
						case BrowserDataRange.RangeType.Row:
						case BrowserDataRange.RangeType.Table:
							break;
						default:
							throw new InvalidEnumArgumentException();
					}
				}
			}
		}
		#endregion

		#region IBrowserData
		public object Clone()
		{
			return new CachedBrowserData(this);
		}

		public string Alias
		{
			get
			{
				return _sourceData.Alias;
			}
		}

		public string Description
		{
			get
			{
				return _sourceData.Description;
			}
		}
		
		public bool ReadOnly
		{
			get
			{
				return _sourceData.ReadOnly;
			}
		}
		
		public IBrowserDataColumns Columns
		{
			get
			{
				return _sourceData.Columns;
			}
		}

		/// <summary>
		/// Returns this object, so row reads and writes through Rows go through the cache-aware
		/// explicit implementation below.
		/// </summary>
		public IBrowserDataRows Rows
		{
			get
			{
				return this;
			}
		}

		public IBrowserDataFilter Filter
		{
			get
			{
				return _sourceData.Filter;
			}
			set
			{
				_sourceData.Filter = value;
			}
		}

		public bool ApplyFilter
		{
			get
			{
				return _sourceData.ApplyFilter;
			}
			set
			{
				_sourceData.ApplyFilter = value;
			}
		}

		public bool IsDisposed
		{
			get
			{
				return _disposed;
			}
		}
		#endregion

		#region ICachedBrowserData
		public IBrowserData SourceData
		{
			get
			{
				return _sourceData;
			}
		}

		/// <summary>
		/// Changing the type neither clears nor prunes entries already cached.
		/// </summary>
		public CacheType CacheType
		{
			get
			{
				return _cacheType;
			}
			set
			{
				_cacheType = value;
			}
		}

		public void ClearCache()
		{
			_cache.Clear();
		}

		public BrowserDataRange[] RangeOfInterest
		{
			get
			{
				return _rangeOfInterest;
			}
			// The value checked and stored is read back from the event args after
			// RangeOfInterestChanging handlers have run; if it equals the current ranges per
			// ArrayEquals, nothing is pruned and RangeOfInterestChanged is not raised.
			set
			{
				RangeOfInterestChangingEventArgs args = new RangeOfInterestChangingEventArgs(value);
				if (RangeOfInterestChanging != null)
				{
					RangeOfInterestChanging(this, args);
				}
				VerifyRangeOfInterest(args.NewRangeOfInterest);
				if (BrowserDataRange.ArrayEquals(_rangeOfInterest, args.NewRangeOfInterest) == false)
				{
					_rangeOfInterest = args.NewRangeOfInterest;
					CleanupCache();
					if (this.RangeOfInterestChanged != null)
					{
						RangeOfInterestChanged(this, EventArgs.Empty);
					}
				}
			}
		}
		#endregion

		#region IBrowserDataRows
		int IBrowserDataRows.Count
		{
			get
			{
				return _sourceData.Rows.Count;
			}
		}

		/// <summary>
		/// Rows.Count resolves through this object to the source's row count; with CacheType None
		/// every read goes straight to the source.
		/// </summary>
		object IBrowserDataRows.this[int row, int column]
		{
			get
			{
				if (row < 0 || row >= Rows.Count)
				{
					throw new ArgumentOutOfRangeException("row");
				}
				if (column < 0 || column >= Columns.Count)
				{
					throw new ArgumentOutOfRangeException("column");
				}
				if (CacheType == CacheType.None)
					return _sourceData.Rows[row, column];
				return GetCellFromCache(row, column);
			}
			set
			{
				if (row < 0 || row >= Rows.Count)
				{
					throw new ArgumentOutOfRangeException("row");
				}
				if (column < 0 || column >= Columns.Count)
				{
					throw new ArgumentOutOfRangeException("column");
				}
				if (ReadOnly)
				{
					throw new System.Data.ReadOnlyException();
				}
				// The row's cached cells are dropped before the write, so the next read reloads
				// the whole row from the source.
				RemoveRowFromCache(row);
				_sourceData.Rows[row, column] = value;
			}
		}

		event BrowserDataRowsEventHandler IBrowserDataRows.Inserted
		{
			add
			{
				_rowsInsertedEvent += value;
			}
			remove
			{
				_rowsInsertedEvent -= value;
			}
		}

		event BrowserDataRowsEventHandler IBrowserDataRows.Changed
		{
			add
			{
				_rowsChangedEvent += value;
			}
			remove
			{
				_rowsChangedEvent -= value;
			}
		}

		event BrowserDataRowsEventHandler IBrowserDataRows.Removed
		{
			add
			{
				_rowsRemovedEvent += value;
			}
			remove
			{
				_rowsRemovedEvent -= value;
			}
		}

		event EventHandler IBrowserDataRows.ChangedAll
		{
			add
			{
				_rowsChangedAllEvent += value;
			}
			remove
			{
				_rowsChangedAllEvent -= value;
			}
		}
		#endregion

		#region Column event-handlers
        /// <summary>
        /// Called when a column is inserted into the source data.
        /// </summary>
		private void Columns_Inserted(IBrowserDataColumns sender, BrowserDataColumnsInsertedEventArgs e)
		{
			// The new column gets a fresh key above every key in use; the whole cache is cleared
			// anyway, since inserted columns may shift row contents.
			_columnKey.Insert(e.Index, NextColumnKey());
			ClearCache();
		}
        
        /// <summary>
        /// Called when a column is moved from one index to another in the source data.
        /// May also be used to move multiple columns without resorting.
        /// </summary>
        private void Columns_Moved(IBrowserDataColumns sender, BrowserDataColumnsMovedEventArgs e)
        {
            // Keys move as a block of e.Count, and To is where the first moved key ends up: keys
            // [a,b,c,d,e] with From 3, To 0, Count 2 become [d,e,a,b,c]; From 0, To 2, Count 2
            // give [c,d,a,b,e]. The cache is kept, since cells are keyed by column key rather than
            // position.
            if (e.From == e.To) return;

            if (e.From > e.To)
            {
                // move forward in array
                for (int i = 0; i < e.Count; i++)
                {
                    object tempKey = _columnKey[e.From + i];
                    _columnKey.RemoveAt(e.From + i);
                    _columnKey.Insert(e.To + i, tempKey);
                }
            }
            else
            {
                // move backward in array
                for (int i = 0; i < e.Count; i++)
                {
                    // Each pass takes the key now at From and inserts it at the block's last
                    // target slot, To + Count - 1, which keeps the moved keys in their original
                    // order.
                    object tempKey = _columnKey[e.From];
                    _columnKey.RemoveAt(e.From);
                    _columnKey.Insert(e.To + e.Count - 1, tempKey);
                }
            }
        }

        /// <summary>
        /// Called when a source data column is set.
        /// </summary>
        private void Columns_Set(IBrowserDataColumns sender, BrowserDataColumnsSetEventArgs e)
        {
            // The key list is left as it is; only the cached values are dropped.
            ClearCache();
        }

        /// <summary>
        /// Called when a column is removed from the source data.
        /// </summary>
		private void Columns_Removed(IBrowserDataColumns sender, BrowserDataColumnsRemovedEventArgs e)
		{
			_columnKey.Remove(e.Index);
			ClearCache();
		}

		/// <summary>
		/// Leaves no keys, so GetColumnKey has nothing to return until columns are inserted again.
		/// </summary>
		private void Columns_Cleared(IBrowserDataColumns sender, BrowserDataColumnsClearedEventArgs e)
		{
			_columnKey.Clear();
			ClearCache();
		}

        /// <summary>
        /// Called when any column event occurs that may change the resulting sort of the rows.
        /// </summary>
		private void Columns_ColumnsChanged(IBrowserDataColumns sender, BrowserDataColumnsChangedEventArgs e)
		{
			// Only an Expression or SortDirection change clears the cache; Alias or Type changes
			// keep it.
			if (e.PropertiesChanged(BrowserDataColumnChangedEventArgs.Properties.Expression |
                                    BrowserDataColumnChangedEventArgs.Properties.SortDirection))
			{
				ClearCache();
			}
		}
		#endregion

		#region Row event-handlers
		/// <summary>
		/// Rows from e.From on are dropped before listeners are told, so a handler that reads rows
		/// gets values from the source.
		/// </summary>
		private void Rows_Inserted(IBrowserDataRows sender, BrowserDataRowsEventArgs e)
		{
			RemoveRowsFromCache(e.From);
			OnRowsInserted(e.From, e.To);
		}

		private void Rows_Removed(IBrowserDataRows sender, BrowserDataRowsEventArgs e)
		{
			// Each removed row is cleared, then every row from e.From on, since the following rows
			// move up.
			for (int row = e.From; row <= e.To; row++)
			{
				RemoveRowFromCache(row);
			}
			RemoveRowsFromCache(e.From);
			OnRowsRemoved(e.From, e.To);
		}

		private void Rows_Changed(IBrowserDataRows sender, BrowserDataRowsEventArgs e)
		{
			for (int row = e.From; row <= e.To; row++)
			{
				RemoveRowFromCache(row);
			}
			OnRowsChanged(e.From, e.To);
		}

		private void Rows_ChangedAll(object sender, EventArgs e)
		{
			ClearCache();
			OnRowsChangedAll();
		}
		#endregion

		#region BrowserData event-handlers
		private void SourceData_FilterChanged(object sender, EventArgs e)
		{
			// A filter change clears the cache only while ApplyFilter is on, and toggling
			// ApplyFilter clears it only when a Filter is set; either way the event is forwarded.
			if (ApplyFilter == true)
			{
				ClearCache();
			}
			OnFilterChanged();
		}

		private void SourceData_ApplyFilterChanged(object sender, EventArgs e)
		{
			if (Filter != null)
			{
				ClearCache();
			}
			OnApplyFilterChanged();
		}

		/// <summary>
		/// Disposing the source disposes this wrapper as well and raises its Disposed event.
		/// </summary>
		private void SourceData_Disposed(object sender, EventArgs e)
		{
			Dispose();
		}
		#endregion
	}
}
