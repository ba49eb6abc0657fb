using System;
using System.Drawing.Printing;
using System.Drawing;
using TeltaTro.Geometry;
using TeltaTro.Styles;
using TeltaTro.Windows.Commands;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Forms;
using TeltaTro.Mapping;
using TeltaTro.Utilities;
using TeltaTro.Windows.Controls;

namespace TeltaTro.Windows
{
	/// <summary>
	/// Specifys a command that can be checked.
	/// </summary>
	public interface  ICheckableCommand : ICommand 
	{
		/// <summary>
		/// The checked state of the command.
		/// </summary>
		bool Checked
		{
			get;
		}

		/// <summary>
		/// Event fired when the checked state of the command changes.
		/// </summary>
		event EventHandler CheckChanged;
	}

	/// <summary>
	/// Defines the method used for clipping regions.
	/// </summary>
	public enum RegionClippingMethod
	{
		/// <summary>
		/// Use Window Device Clipping, with clip rectangles clipping unselected items.
		/// </summary>
		WindowsDeviceClippingAll,

		/// <summary>
		/// Use Window Device Clipping, with clip rectangle not applied to unselected points.
		/// </summary>
		WindowsDeviceClippingNoPoints,

		/// <summary>
		/// Use Full and Clip Table. Erase outside region after all unselected feaures
		/// have been drawn.
		/// </summary>
		EraseOutside,
	}

	/// <summary>
	/// Specifies how the coordinate information is displayed on the
	/// status bar and Current Coordinate text boxes in the dialog
	/// boxes (Create Point, Set View, Change View, and Add Node)
	/// </summary>
	public enum CoordinateDisplay 
	{
		/// <summary>
		/// Decimal degrees, degrees-minutes-seconds, or a military grid reference are the three
		/// display modes.
		/// </summary>
		DegreesDecimal,
		DegreesMinutesSeconds,
		MilitaryGridReference
	}

	/// <summary>
	/// Represents the three possible modes of the right side of the status bar for
	/// each mdi document in an application.
	/// </summary>
	public enum StatusBarDisplay 
	{
		/// <summary>
		/// Zoom, Scale and Cursor are the three right-side modes, chosen for each document window.
		/// </summary>
		Zoom, 
		Scale, 
		Cursor
	}
}
