using System;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Window Controls BrowserSelectionChangedEventArgs
	/// </summary>
	public class BrowserSelectionChangedEventArgs : EventArgs
	{
		private BrowserEventReason _reason;

		/// <summary>
		/// BrowserSelectionChangedEventArgs Constructor
		/// </summary>
		/// <param name="reason">BrowserEventReason</param>
		public BrowserSelectionChangedEventArgs(BrowserEventReason reason)
		{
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
	}
}
