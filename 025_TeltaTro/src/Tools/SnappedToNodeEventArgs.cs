/*
 * Event arguments that add no members to ToolUsedEventArgs, so handlers tell this event apart only
 * by its type.
 */
using System.Windows.Forms;
using TeltaTro.Geometry;

namespace TeltaTro.Tools
{
	/// <summary>
	/// SnappedToNodeEventArgs provides information about a MapTool event.
	/// </summary>
	public class SnappedToNodeEventArgs : ToolUsedEventArgs
	{
		/// <summary>
		/// The status is fixed at ToolStatus.End, so callers supply only the tool name, button,
		/// coordinates and modifier keys.
		/// </summary>
		internal SnappedToNodeEventArgs (string toolName, MouseButtons buttonTool, DPoint currentMapCoordinate,
			System.Drawing.PointF currentClientCoordinate, bool shiftKey, bool ctrlKey)
			: base(toolName, buttonTool, ToolStatus.End, currentMapCoordinate,currentClientCoordinate,shiftKey,ctrlKey)
		{
		}
	}
}
