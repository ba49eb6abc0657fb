using System;

namespace TeltaTro.Tools
{
	/// <summary>
	/// PrePanEventArgs is the argument object passed in a <see cref="TeltaTro.Tools.PrePanEventHandler"/> event.
	/// </summary>
	public class PrePanEventArgs:EventArgs
	{
		private string _mode;
		/// <summary>
		/// Internal, so only this assembly creates these arguments, passing the pre-pan mode.
		/// </summary>
		internal PrePanEventArgs(string preMode)
		{
			_mode = preMode;
		}
	}
}
