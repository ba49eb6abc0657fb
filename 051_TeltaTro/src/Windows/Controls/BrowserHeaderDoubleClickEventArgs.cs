using System;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Window Controls BrowserHeaderDoubleClickEventArgs
	/// </summary>
	public class BrowserHeaderDoubleClickEventArgs : EventArgs
	{
		private int _index;

		/// <summary>
		/// BrowserHeaderDoubleClickEventArgs Constructor
		/// </summary>
		/// <param name="index">Index</param>
		public BrowserHeaderDoubleClickEventArgs(int index)
		{
			_index = index;
		}

		/// <summary>
		/// Index
		/// </summary>
		public int Index
		{
			get
			{
				return _index;
			}
		}		
	}
}
