using System;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Window Controls BrowserColumnsMovedEventArgs
	/// </summary>
	public class BrowserColumnsMovedEventArgs : EventArgs
	{
		private BrowserEventReason _reason;
		/// <summary>
		/// Each field stays -1 only until the constructor sets it; every field is always assigned
		/// there.
		/// </summary>
		private int _from = -1;
		private int _to = -1;
		private int _count = -1;

		/// <summary>
		/// BrowserColumnsMovedEventArgs Contructor
		/// </summary>
		/// <param name="from">From</param>
		/// <param name="count">Count</param>
		/// <param name="to">To</param>
		/// <param name="reason">BrowserEventReason</param>
		public BrowserColumnsMovedEventArgs(int from, int count, int to, BrowserEventReason reason)
		{
			_from = from;
			_to = to;		
			_count = count;
			_reason = reason;
		}

		/// <summary>
		/// Reason
		/// </summary>
		public BrowserEventReason Reason
		{
			get
			{
				return _reason;
			}
		}

		/// <summary>
		/// From
		/// </summary>
		public int From
		{
			get
			{
				return _from;
			}
		}
		/// <summary>
		/// To
		/// </summary>
		public int To
		{
			get
			{
				return _to;
			}
		}
		/// <summary>
		/// Count
		/// </summary>
		public int Count
		{
			get
			{
				return _count;
			}
		}
	}
}
