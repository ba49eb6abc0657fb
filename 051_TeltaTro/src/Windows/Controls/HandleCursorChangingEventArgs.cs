/*
 * Event data holding only a settable Handled flag, which stays false until a handler sets it.
 */
using System;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Summary description for HandleCursorChangingEventArgs.
	/// </summary>
	public class HandleCursorChangingEventArgs : EventArgs
	{
		private bool _handled = false;

		public HandleCursorChangingEventArgs()
		{		
		}

		public bool Handled
		{
			get
			{
				return _handled;
			}
			set
			{
				_handled = value;
			}
		}
	}
}
