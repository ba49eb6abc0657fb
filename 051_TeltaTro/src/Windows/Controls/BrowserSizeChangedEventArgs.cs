/*
 * Event data for a change in row heights, built by BrowserRows.OnHeightChanged with the affected
 * range, the reason and the heights before the change.
 */
using System;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Summary description for BrowserSizeChangedEventArgs.
	/// </summary>
	public class BrowserSizeChangedEventArgs : EventArgs
	{
		TeltaTro.Browser.Windows.BrowserRange _range;
		int[] _previousValues;
		BrowserEventReason _reason;
		
		public BrowserSizeChangedEventArgs(TeltaTro.Browser.Windows.BrowserRange range, BrowserEventReason reason, int[]previousValues)
		{

			_range = range;
			_reason = reason;
			_previousValues = previousValues;

		}

		public TeltaTro.Browser.Windows.BrowserRange Range
		{
			get
			{
				return _range;
			}
		}

		public BrowserEventReason Reason
		{
			get
			{
				return _reason;
			}
		}

		/// <summary>
		/// Hands back the constructor's array itself, so handlers share it with the code that
		/// raised the event.
		/// </summary>
		public int[] PreviousValues
		{
			get
			{
				return _previousValues;
			}
		}
	}
}
