/*
 * Row view that stores only an index; its height and hidden state are read live from the owning
 * rows collection on every access.
 */
using System;

namespace TeltaTro.Browser.Windows
{
	internal class BrowserRow: IBrowserRow
	{
		BrowserRows _rows;
		int _index;		

		internal BrowserRow(int index, BrowserRows rows)
		{
			_index = index;
			_rows = rows;
		}

		#region IBrowserRow Members

		int IBrowserRow.Index
		{
			get
			{ 
				return _index;
			}
		}
		
		int IBrowserRow.Height
		{
			get
			{ 
				return _rows.GetHeight(_index);
			}			
		}
		
		bool IBrowserRow.Hidden
		{
			get
			{ 
				return _rows.GetHidden(_index);
			}
		}
		#endregion
	}
}
