using System;

namespace TeltaTro.Browser.Windows
{
	/// <summary>
	/// Interface for vertical split in the browser
	/// </summary>
	public interface IBrowserVerticalSplit
	{
		/// <summary>
		/// Split location in pixels
		/// </summary>
		Int32 Position {get; set;}

		/// <summary>
		/// Upper visual range's scrolling position in pixels
		/// </summary>
		Int32 UpperScrollPosition {get; set;}
			
		/// <summary>
		/// Lower visual range's scrolling position in pixels
		/// </summary>
		Int32 LowerScrollPosition {get; set;}
	}
}
