/*
 * Adapts a BrowserControl to the IBrowserRows interface. Queries and setters forward straight to
 * the control, while internal callers use the On... and UpdateCount methods to raise the
 * interface's events. Row objects are created fresh on each indexer or GetHiddenRows call and
 * carry only an index, so they always read the control's current state. The count is a cached
 * value that changes only through UpdateCount.
 */
namespace TeltaTro.Browser.Windows
{
	using System;
	using TeltaTro.Windows.Controls;

	internal class BrowserRows : IBrowserRows
	{
		#region Private members
		BrowserControl _browserControl;
		/// <summary>
		/// Cached row count; starts at zero and is changed only by UpdateCount.
		/// </summary>
		int _currentCount = 0;
		EventHandler _countChangedEvent;
		BrowserHiddenChangedEventHandler _hiddenEvent;
		BrowserSizeChangedEventHandler _heightEvent;
		BrowserHeaderDoubleClickEventHandler _headerDoubleClickEvent;
		#endregion
		#region Internal stuff
		internal BrowserRows(BrowserControl browserControl)
		{
			_browserControl = browserControl;
		}

		/// <summary>
		/// Each raiser does nothing when no handler is attached; previousValues is passed on by
		/// reference, so handlers share the caller's array.
		/// </summary>
		internal void OnHiddenChanged(BrowserRange range, BrowserEventReason reason, bool[] previousValues)
		{
			if (_hiddenEvent != null)
			{
				_hiddenEvent(this, new BrowserHiddenChangedEventArgs(range, reason, previousValues));
			}
		}

		internal void OnHeightChanged(BrowserRange range, BrowserEventReason reason, int[] previousValues)
		{
			if (_heightEvent != null)
			{
				_heightEvent(this, new BrowserSizeChangedEventArgs(range, reason, previousValues));
			}
		}

		internal int GetHeight(int index)
		{
			return _browserControl.GetRowHeight(index);
		}

		internal bool GetHidden(int index)
		{
			return _browserControl.GetRowHidden(index);
		}

		/// <summary>
		/// Fires CountChanged only when the value differs, e.g. UpdateCount(5) called twice in a
		/// row fires once.
		/// </summary>
		internal void UpdateCount(int count)
		{
			if (count != _currentCount)
			{
				_currentCount = count;
				if (_countChangedEvent != null)
				{
					_countChangedEvent(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Despite the cell name, this raises HeaderDoubleClick with the given index.
		/// </summary>
		internal void OnCellDoubleClick(int index)
		{
			if (_headerDoubleClickEvent != null)
			{
				_headerDoubleClickEvent(this, new BrowserHeaderDoubleClickEventArgs(index));
			}
		}
		#endregion
		#region IBrowserRows Members

		event BrowserHiddenChangedEventHandler IBrowserRows.HiddenChanged
		{
			add
			{
				_hiddenEvent += value;
			}
			remove
			{
				_hiddenEvent -= value;
			}
		}

		event BrowserSizeChangedEventHandler IBrowserRows.HeightChanged
		{
			add
			{
				_heightEvent += value;
			}
			remove
			{
				_heightEvent -= value;
			}
		}

		event BrowserHeaderDoubleClickEventHandler IBrowserRows.HeaderDoubleClick
		{
			add
			{
				_headerDoubleClickEvent += value;
			}
			remove
			{
				_headerDoubleClickEvent -= value;
			}
		}

		event EventHandler IBrowserRows.CountChanged
		{
			add
			{
				_countChangedEvent += value;
			}
			remove
			{
				_countChangedEvent -= value;
			}
		}

		int IBrowserRows.Count
		{
			get
			{ 
				return _currentCount;
			}
		}

		/// <summary>
		/// Any index is accepted here; each call returns a new row object, so two lookups of one
		/// index give distinct instances.
		/// </summary>
		IBrowserRow IBrowserRows.this	[ int index ]
		{
			get
			{ 
				return new BrowserRow(index, this);
			}
		}

		void IBrowserRows.SetHidden(BrowserRange range, bool[] hiddenValues)
		{			
			_browserControl.SetRowHidden(range, hiddenValues);			
		}

		void IBrowserRows.SetHeights(BrowserRange range, int[] heightValues)
		{
			_browserControl.SetRowHeights(range, heightValues);
		}

		int IBrowserRows.DefaultHeight
		{
			get
			{
				return _browserControl.DefaultRowHeight;		
			}
			set
			{
				_browserControl.DefaultRowHeight = value;		
			}
		}

		/// <summary>
		/// Wraps each hidden index from the control in a row object, keeping the control's order;
		/// an empty array yields an empty result.
		/// </summary>
		IBrowserRow[] IBrowserRows.GetHiddenRows()
		{
			int[] rows = _browserControl.GetHiddenRows();
			IBrowserRow[] browserRows = new IBrowserRow[rows.Length];

			for (int i=0; i < rows.Length; i++)
			{
				browserRows[i] = new BrowserRow(rows[i], this);
			}

			return browserRows;
		}

		void IBrowserRows.GetCustomHeights(out int[] indexes, out int[] heightValues)
		{
			_browserControl.GetCustomRowHeights(out indexes, out heightValues);
		}

		#endregion
	}
}
