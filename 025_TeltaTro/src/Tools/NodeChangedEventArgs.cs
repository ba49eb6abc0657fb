using System.Windows.Forms;
using TeltaTro.Geometry;
using TeltaTro.Data;


namespace TeltaTro.Tools
{
	/// <summary>
	/// NodeChangedEventArgs provides information about a node editing program event.
	/// </summary>
	public class NodeChangedEventArgs : ToolUsedEventArgs
	{
		/// <summary>
		/// Read-only after construction; the event is raised with ToolStatus.End once the node edit
		/// is done.
		/// </summary>
		private NodeChangeMode _NodeChangeMode;

		//Constructors
		internal NodeChangedEventArgs (string toolName, MouseButtons buttonTool, DPoint currentMapCoordinate,
			System.Drawing.PointF currentClientCoordinate, System.Collections.Generic.List<DPoint> startMapCoordinate, System.Collections.Generic.List<System.Drawing.PointF> startClientCoordinate,
            bool shiftKey, bool ctrlKey, NodeChangeMode NodeChangeMode)
			: base(toolName,buttonTool,ToolStatus.End, currentMapCoordinate,currentClientCoordinate,startMapCoordinate,startClientCoordinate,shiftKey,ctrlKey)
		{
			_NodeChangeMode = NodeChangeMode;
		}
		
		/// <summary>
		/// Returns the NodeChangeMode for the tool
		/// </summary>
		public NodeChangeMode NodeChangeMode 
		{
			get
			{
				return _NodeChangeMode;
			}
		}

		/// <summary>
		/// Provides the current application status with respect to the use of a
		/// tool. Data returned varies depending on the user's application.
		/// </summary>
		public override string ToString()
		{
			// The mode is placed before the base text, matching the other tool event arguments.
			return _NodeChangeMode.ToString() + " " + base.ToString();
		}
	}
}
