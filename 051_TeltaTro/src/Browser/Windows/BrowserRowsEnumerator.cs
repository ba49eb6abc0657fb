/*
 * Steps through rows from index 0 to the collection's Count, making a new row object per step.
 * Count is reread on each MoveNext, so a change during enumeration moves the stopping point.
 */
namespace TeltaTro.Browser.Windows
{
	using System;
	using System.Collections;

	internal class BrowserRowsEnumerator : IEnumerator
	{
		BrowserRows _rows;
		BrowserRow _current;
		int _index = -1;

		internal BrowserRowsEnumerator(BrowserRows rows)
		{
			_rows = rows;
		}

		#region IEnumerator Members
		void IEnumerator.Reset()
		{
			_index = -1;
			_current = null;
		}

		object IEnumerator.Current
		{
			get
			{
				return _current;
			}
		}

		bool IEnumerator.MoveNext()
		{
			if ((_index += 1) >= ((IBrowserRows)_rows).Count)
			{
				return false;				
			}

			_current = new BrowserRow(_index, _rows);
			return true;
		}
		#endregion
	}
}
