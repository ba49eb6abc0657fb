/*
 * Walks column positions from 0, re-reading the count on every MoveNext, so a count change during
 * enumeration shortens or extends the walk. Current is null before the first MoveNext and after
 * Reset.
 */
using System;
using System.Collections.Generic;
using TeltaTro.Browser.Windows;
using System.Collections;


namespace TeltaTro.Windows.Controls
{
	internal class BrowserColumnsEnumerator : IEnumerator
	{
		private BrowserColumns _columns;
		private BrowserColumn _current;
		private int _index = -1;

		internal BrowserColumnsEnumerator(BrowserColumns columns)
		{
			_columns = columns;
		}

		object IEnumerator.Current
		{
			get { return _current; }
		}

		bool IEnumerator.MoveNext()
		{
			if ((_index += 1) >= ((IBrowserColumns)_columns).Count)
			{
				return false;
			}
			_current = new BrowserColumn(_index, _columns);
			return true;
		}

		void IEnumerator.Reset()
		{
			_index = -1;
			_current = null;
		}
	}
}
