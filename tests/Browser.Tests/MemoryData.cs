using System;
using System.Collections.Generic;
using TeltaTro.Browser;

namespace Browser.Tests
{
	/// <summary>
	/// Test source for the browser: rows held in memory behind the program's own column list. It stands where
	/// the key-fetched table data stands, which only a licensed engine session can open.
	/// </summary>
	internal class MemoryData : IBrowserData, IBrowserDataRows
	{
		public readonly List<object[]> Data = new List<object[]>();
		public readonly IBrowserDataColumns ColumnList = new BrowserDataColumns();
		public readonly HashSet<int> RowsRead = new HashSet<int>();
		private IBrowserDataFilter _filter;

		public MemoryData(int rows, params string[] aliases)
		{
			foreach (string alias in aliases)
				ColumnList.Add(new BrowserDataColumn(alias, null, typeof(string), 20, 0, SortDirection.None));
			for (int row = 0; row < rows; row++)
			{
				object[] values = new object[aliases.Length];
				for (int col = 0; col < aliases.Length; col++)
					values[col] = aliases[col] + " " + row;
				Data.Add(values);
			}
		}

		public string Alias { get { return "T"; } }
		public string Description { get { return "T"; } }
		public bool ReadOnly { get { return true; } }
		public IBrowserDataColumns Columns { get { return ColumnList; } }
		public IBrowserDataRows Rows { get { return this; } }
		public IBrowserDataFilter Filter
		{
			get { return _filter; }
			set { _filter = value; if (FilterChanged != null) FilterChanged(this, EventArgs.Empty); }
		}
		public bool ApplyFilter { get; set; }
		public bool IsDisposed { get; private set; }
		public event EventHandler FilterChanged, ApplyFilterChanged, Disposed;
		public void Dispose() { IsDisposed = true; }
		public object Clone() { return this; }

		public int Count { get { return Data.Count; } }
		public object this[int row, int column]
		{
			get { RowsRead.Add(row); return Data[row][column]; }
			set { Data[row][column] = value; }
		}
		public event BrowserDataRowsEventHandler Inserted, Changed, Removed;
		public event EventHandler ChangedAll;
	}
}
