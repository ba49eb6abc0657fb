/*
 * Payload classes for column and row change notifications. Index fields start at -1, but every
 * constructor overwrites them, so -1 appears only when a caller passes it. The changed-columns
 * payload wraps a batch of per-column change records and can report whether any of them touched a
 * given property. The range-of-interest payload has a setter, so a handler can replace the
 * proposed ranges before they are used.
 */
using System;

namespace TeltaTro.Browser
{
	/// <summary>
	/// Summary description for BrowserDataColumnsRemovedEventArgs.
	/// </summary>
	public class BrowserDataColumnsRemovedEventArgs : EventArgs
	{
		private IBrowserDataColumn _column;
		private int _index = -1;

		public BrowserDataColumnsRemovedEventArgs(int index, IBrowserDataColumn column)
		{
			_index = index;
			_column = column;
		}
		
		public int Index
		{
			get { return _index; }
		}

		public IBrowserDataColumn Column
		{
			get { return _column; }
		}
	}

	/// <summary>
	/// Summary description for BrowserDataColumnsClearedEventArgs.
	/// </summary>
	public class BrowserDataColumnsClearedEventArgs : EventArgs
	{
		public BrowserDataColumnsClearedEventArgs()
		{
		}
	}

	/// <summary>
	/// Summary description for BrowserDataColumnsMovedEventArgs.
	/// </summary>
	public class BrowserDataColumnsMovedEventArgs : EventArgs
	{
		private int _from = -1;
		private int _to = -1;
		private int _count = -1;

		/// <summary>
		/// The parameter order is (from, count, to), not the order of the properties, so callers
		/// must pass the count second.
		/// </summary>
		public BrowserDataColumnsMovedEventArgs(int from, int count, int to)
		{
			_from = from;
			_to = to;
			_count = count;
		}
		
		public int From
		{
			get { return _from; }
		}

		public int To
		{
			get { return _to; }
		}

		public int Count
		{
			get { return _count; }
		}
	}

	/// <summary>
	/// Summary description for BrowserDataColumnsChangedEventArgs.
	/// </summary>
	public class BrowserDataColumnsChangedEventArgs
	{
		BrowserDataColumnChangedEventArgs[] _columnEvents;

		public BrowserDataColumnsChangedEventArgs(BrowserDataColumnChangedEventArgs[] columnEvents)
		{
			_columnEvents = columnEvents;
		}

		/// <summary>
		/// Returns true at the first column record whose own check reports the property, and false
		/// when no record does, including for an empty array; a null array throws when the foreach
		/// starts.
		/// </summary>
		public bool PropertiesChanged(BrowserDataColumnChangedEventArgs.Properties propertyChanged)
		{
			foreach (BrowserDataColumnChangedEventArgs colEvent in this.ColumnEvents)
			{
				if (colEvent.PropertiesChanged(propertyChanged))
				{
					return true;
				}
			}
			return false;
		}

		public BrowserDataColumnChangedEventArgs[] ColumnEvents
		{
			get { return _columnEvents; }
		}
	}

	/// <summary>
	/// Summary description for BrowserDataRowsEventArgs.
	/// </summary>
	public class BrowserDataRowsEventArgs : EventArgs
	{
		private int _from = -1;
		private int _to = -1;

		/// <summary>
		/// As raised by KeyFetchedBrowserData, both bounds are inclusive: a single row gives From
		/// == To, and an appended batch of 500 after 500 existing keys gives 500..999.
		/// </summary>
		public BrowserDataRowsEventArgs(int from, int to)
		{
			_from = from;
			_to = to;
		}
		
		public int From
		{
			get { return _from; }
		}

		public int To
		{
			get { return _to; }
		}
	}

	/// <summary>
	/// Summary description for RangeOfInterestChangingEventArgs.
	/// </summary>
	public class RangeOfInterestChangingEventArgs : EventArgs
	{
		private BrowserDataRange[] _newRangeOfInterest;

		public RangeOfInterestChangingEventArgs(BrowserDataRange[] newRange)
		{
			_newRangeOfInterest = newRange;
		}

		public BrowserDataRange[] NewRangeOfInterest
		{
			get { return _newRangeOfInterest; }
			// Writable, so a handler can substitute a different set of ranges for the one
			// proposed.
			set { _newRangeOfInterest = value; }
		}
	}
}
