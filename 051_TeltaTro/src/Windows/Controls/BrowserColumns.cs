/*
 * Exposes the browser control's columns through IBrowserColumns. Setters, moves and the default
 * width are forwarded straight to BrowserControl, while width and hidden reads go through
 * per-index BrowserColumn handles. The internal On* methods and UpdateCount turn notifications
 * into the interface's events, raising each only when a handler is attached. The column count is
 * cached here, so it is only as current as the last UpdateCount call.
 */
using System;
using System.Collections.Generic;
using TeltaTro.Browser.Windows;
using System.Collections;

namespace TeltaTro.Windows.Controls
{
	internal class BrowserColumns : IBrowserColumns, IEnumerable
	{
		private BrowserControl _browserControl;
		private BrowserColumnsMovedEventHandler _movedEvent;
		private EventHandler _countChangedEvent;
		private BrowserHiddenChangedEventHandler _hiddenEvent;
		private BrowserSizeChangedEventHandler _widthEvent;
		private BrowserHeaderDoubleClickEventHandler _headerDoubleClickEvent;
		/// <summary>
		/// Starts at 0, so calling UpdateCount(0) before any other count raises no event.
		/// </summary>
		private int _currentCount = 0;

		internal BrowserColumns(BrowserControl browserControl)
		{
			_browserControl = browserControl;
		}

		#region Internal Methods
		internal void OnHiddenChanged(BrowserRange range, BrowserEventReason reason, bool[] previousValues)
		{
			if (_hiddenEvent != null)
			{
				_hiddenEvent(this, new BrowserHiddenChangedEventArgs(range, reason, previousValues));
			}
		}

		internal void OnWidthChanged(BrowserRange range, BrowserEventReason reason, int[] previousValues)
		{
			if (_widthEvent != null)
			{
				_widthEvent(this, new BrowserSizeChangedEventArgs(range, reason, previousValues));
			}
		}

		internal int GetWidth(int index)
		{
			return _browserControl.GetColumnWidth(index);
		}

		internal bool GetHidden(int index)
		{
			return _browserControl.GetColumnHidden(index);
		}

		internal void UpdateCount(int count)
		{
			// CountChanged fires only on a real change; passing the same count again is silent.
			if (count != _currentCount)
			{
				_currentCount = count;
				if (_countChangedEvent != null)
				{
					_countChangedEvent(this, EventArgs.Empty);
				}
			}
		}

		internal void OnCellDoubleClick(int index)
		{
			if (_headerDoubleClickEvent != null)
			{
				_headerDoubleClickEvent(this, new BrowserHeaderDoubleClickEventArgs(index));
			}
		}


		internal void OnMoved(int from, int count, int to, BrowserEventReason reason)
		{
			if (_movedEvent != null)
			{
				_movedEvent(this, new BrowserColumnsMovedEventArgs(from, count, to, reason));
			}
		}

		#endregion // Internal Methods


		#region IBrowserColumns Members

		/// <summary>
		/// Returns the cached count rather than asking the control.
		/// </summary>
		int IBrowserColumns.Count
		{
			get { return _currentCount; }
		}

		/// <summary>
		/// Each access builds a new handle without a range check; two reads of one index give
		/// distinct objects reporting the same live values.
		/// </summary>
		IBrowserColumn IBrowserColumns.this[int index]
		{
			get { return new BrowserColumn(index, this); }
		}

		void IBrowserColumns.SetHidden(
			TeltaTro.Browser.Windows.BrowserRange range,
			bool[] hiddenValues)
		{
			_browserControl.SetColumnHidden(range, hiddenValues);
		}

		void IBrowserColumns.SetWidths(
			TeltaTro.Browser.Windows.BrowserRange range,
			int[] widthValues)
		{
			_browserControl.SetColumnWidths(range, widthValues);
		}

		void IBrowserColumns.Move(
			int from,
			int count,
			int to)
		{
			_browserControl.MoveColumns(from, count, to);
		}

		int IBrowserColumns.DefaultWidth
		{
			get { return _browserControl.DefaultColumnWidth; }
			set { _browserControl.DefaultColumnWidth = value; }
		}

		void IBrowserColumns.GetCustomWidths(
			out int[] indexes,
			out int[] widthValues)
		{
			_browserControl.GetCustomColumnWidths(out indexes, out widthValues);
		}



		/// <summary>
		/// These accessors only combine and remove delegates; raising happens in the internal On*
		/// methods.
		/// </summary>
		event BrowserColumnsMovedEventHandler IBrowserColumns.Moved
		{
			add { _movedEvent += value; }
			remove { _movedEvent -= value; }
		}

		event BrowserHiddenChangedEventHandler IBrowserColumns.HiddenChanged
		{
			add { _hiddenEvent += value; }
			remove { _hiddenEvent -= value; }
		}

		event BrowserSizeChangedEventHandler IBrowserColumns.WidthChanged
		{
			add { _widthEvent += value; }
			remove { _widthEvent -= value; }
		}

		event BrowserHeaderDoubleClickEventHandler IBrowserColumns.HeaderDoubleClick
		{
			add { _headerDoubleClickEvent += value; }
			remove { _headerDoubleClickEvent -= value; }
		}

		event EventHandler IBrowserColumns.CountChanged
		{
			add { _countChangedEvent += value; }
			remove { _countChangedEvent -= value; }
		}
		#endregion // IBrowserColumns

		#region IEnumerable Members

		/// <summary>
		/// Enumeration yields fresh handles for positions 0 to Count - 1.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return new BrowserColumnsEnumerator(this);
		}

		#endregion
	}
}
