using System;

namespace TeltaTro.Browser.Windows
{
	using System;

	/// <summary>
	/// Interface for the browser
	/// </summary>
	public interface IBrowserNavigation
	{
		/// <summary>
		/// Indicates whether the navigation is visible to the user
		/// </summary>
		Boolean Visible
		{
			// Settable here; changes to the navigation state as a whole are reported through the
			// Changed event below.
			get; set;
		}
		/// <summary>
		/// Navigation state changed
		/// </summary>
		event EventHandler Changed;
		/// <summary>
		/// Gets the horizontal split
		/// </summary>
		IBrowserHorizontalSplit HorizontalSplit
		{
			// Read-only, but the returned split exposes settable pixel Position and scroll
			// positions for each side.
			get;
		}

		/// <summary>
		/// Gets the vertical split
		/// </summary>
		IBrowserVerticalSplit VerticalSplit
		{
			// Read-only like HorizontalSplit; the upper and lower scroll positions are set on the
			// returned object.
			get;
		}

	}
}
