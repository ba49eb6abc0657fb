/*
 * Event data for a change in row hidden state, carrying the affected range, the reason and the
 * values before the change.
 */
using System;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Summary description for BrowserHiddenChangedEventArgs.
	/// </summary>
	public class BrowserHiddenChangedEventArgs : EventArgs
	{
		TeltaTro.Browser.Windows.BrowserRange _range;
		bool[] _previousValues;
		BrowserEventReason _reason;
		
		public BrowserHiddenChangedEventArgs(TeltaTro.Browser.Windows.BrowserRange range, BrowserEventReason reason, bool[]previousValues)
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
		/// Returns the array given to the constructor itself, not a copy.
		/// </summary>
		public bool[] PreviousValues
		{
			get
			{
				return _previousValues;
			}
		}

	
	}
}
