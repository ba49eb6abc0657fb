/*
 * A lightweight column handle storing only a position; width and hidden state are read live from
 * the control through BrowserColumns on each access.
 */
using System;
using TeltaTro.Browser.Windows;

namespace TeltaTro.Windows.Controls
{
	internal class BrowserColumn : IBrowserColumn
	{
		private BrowserColumns _columns;
		private int _index;

		internal BrowserColumn(int index, BrowserColumns columns)
		{
			_index = index;
			_columns = columns;
		}

		#region IBrowserColumn Members

		int IBrowserColumn.Index
		{
			get { return _index; }
		}

		int IBrowserColumn.Width
		{
			get { return _columns.GetWidth(_index); }
		}

		bool IBrowserColumn.Hidden
		{
			get { return _columns.GetHidden(_index); }
		}
		#endregion // Interface

	}
}
