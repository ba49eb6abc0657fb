/*
 * An application exception holding the window-title string passed to its constructor, readable
 * through WindowTitle.
 */
using System;

namespace TeltaTro.MapBasic.Engine
{
	public class InvalidWindowTitleException : System.ApplicationException
	{
		private string _windowTitle;

		public InvalidWindowTitleException (string windowTitle) 
		{
			_windowTitle = windowTitle;
		}

		public string WindowTitle
		{
			get
			{
				return _windowTitle;
			}
		}
	}
}
