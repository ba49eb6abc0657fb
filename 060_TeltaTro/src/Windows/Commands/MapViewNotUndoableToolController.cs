using System.Windows.Forms;

using TeltaTro.Tools;
using TeltaTro.Windows.Controls;

using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Application;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// MapViewNotUndoableToolController captures Map Tool events that cannot be undone
	/// </summary>
	public class MapViewNotUndoableToolController : Controller
	{

        /// <summary>
        /// Register the controller to respond to and/or ignore Map Tool events
        /// </summary>
        /// <param name="mapView"></param>
		public MapViewNotUndoableToolController(IMapDocumentView mapView)
		{
			_mapView = mapView;
		}

		private IMapDocumentView MapView
		{
			get {return _mapView;}
		}

		/// <summary>
		/// Register for Map tool events
		/// </summary>
		public override void Start()
		{
			MapView.MapControl.Tools.Used += new ToolUsedEventHandler(ToolUsedEventHandler);
			base.Start ();
		}

		public override void Stop()
		{
			MapView.MapControl.Tools.Used -= new ToolUsedEventHandler(ToolUsedEventHandler);
			base.Stop ();
		}


		/// <summary>
		/// Handler for Map Tool events.
	    /// </summary>
		/// <param name="o"></param>
		/// <param name="e"></param>
		public void ToolUsedEventHandler(object o , ToolUsedEventArgs e)
		{
			// Only a finished tool use counts; intermediate and cancelled states leave the undo
			// chain alone.
			switch (e.ToolStatus)
			{
				case ToolStatus.End:
					OnInitiate();
					break;
				case ToolStatus.Start:
				case ToolStatus.InProgress:
				case ToolStatus.Cancel:
				default:
					break;
			}
		}

		/// <summary>
		/// Listens for a tool about to start that indicates the Undo Chain will become discontinuous
		/// and gives the user a chance to cancel.
		/// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
		public void ToolEndingEventHandler(object o , ToolEndingEventArgs e)
		{
			// Answering No cancels the ending tool, which leaves the undo history in place.
			MessageBoxButtons buttons = MessageBoxButtons.YesNo;
   			DialogResult result;
			string message = "You have started an operation that will discard the application's undo history. Do you wish to proceed?";
			result = MessageBox.Show(message, "Continue Operation?", buttons);
			if (result == DialogResult.No)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Returns's the undo status of of this controller.
		/// </summary>
		public override UndoStatus UndoStatus
		{
			// None marks this controller as one whose actions break the undo chain.
			get { return UndoStatus.None;}
		}

		IMapDocumentView _mapView;
	}
}
