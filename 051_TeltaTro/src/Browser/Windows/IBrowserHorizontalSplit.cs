using System;

namespace TeltaTro.Browser.Windows
{
	/// <summary>
	/// Interface for the horizontal split within the TeltaTro Professional browser
	/// </summary>
	public interface IBrowserHorizontalSplit
	{
		/// <summary>
		/// Split location in pixels
		/// </summary>
		Int32 Position {get; set;}

		/// <summary>
		/// Left visual range's scrolling position in pixels
		/// </summary>
		Int32 LeftScrollPosition {get; set;}

		/// <summary>
		/// Right visual range's scrolling position in pixels
		/// </summary>
		Int32 RightScrollPosition {get; set;}
	}
}
