using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace TeltaTro.Windows.Framework
{
	/// <summary>
	/// The interface to the status bar.
	/// </summary>
	public interface IStatusBar
	{
		/// <summary>
		/// The property governing the visibility of the <c>IStatusBar</c>.
		/// </summary>
		bool Visible
		{
			// Changing Visible is what VisibleChanged reports, so subscribers see every show and
			// hide of the bar.
			get;
			set;
		}
		/// <summary>
		/// The property governing the height of the <c>IStatusBar</c>.
		/// </summary>
		int Height
		{
			get;
			set;
		}
		/// <summary>
		/// The property governing the border style of the panel.
		/// </summary>
		System.Windows.Forms.BorderStyle BorderStyle
		{
			get;
			set;
		}
		/// <summary>
		/// The property governing the 3D border style of the panel.
		/// </summary>
		System.Windows.Forms.Border3DStyle Border3DStyle
		{
			get;
			set;
		}
		/// <summary>
		/// The property governing the font of the status bar.
		/// </summary>
		Font Font
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the text shown in the status bar. Useful if we want to communicate with the user.
		/// </summary>
		string Text
		{
			// Setting Text is the way other parts pass messages to the user without touching
			// individual panels.
			get;
			set;
		}
		/// <summary>
		/// The list of panels.
		/// </summary>
		IList Panels
		{
			// Panels is untyped, so callers cast each element themselves, and the setter allows
			// the whole panel list to be swapped out at once.
			get;
			set;
		}
		/// <summary>
		/// The visible changed handler.
		/// </summary>
		event EventHandler VisibleChanged;
	}

	/// <summary>
	/// Handles the click on a list item.
	/// </summary>
	public delegate void ListItemClickedEventHandler(object sender, ListItemClickedEventArgs e);
}
