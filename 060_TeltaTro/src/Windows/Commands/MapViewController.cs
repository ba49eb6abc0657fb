using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections;

using TeltaTro.Windows.Controls;
using TeltaTro.Tools;

using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Application;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// MapViewController: Intercept Map Tool events to instantiate undo records
	/// </summary>
	public class MapViewController: ViewController
	{
		//There's only one menu
		public static PopupMenu DefaultPopupMenu = null;

		static private TraceSwitch traceMapViewController = new TraceSwitch("traceMapViewController", "AppFramework");

		private IMapDocumentView MapView
		{
			get{ return DocumentView as IMapDocumentView;}
		}

		private MapControl MapControl
		{
			get{ return (MapView).MapControl;}
		}

		private MapTools MapTools
		{ 
			get{ return MapControl.Tools;}
		}

		private Controller _currentController;
		private Controller _unknownToolController;
		private Controller _benignToolController;
		private Controller _scaleBarController;

        /// <summary>
        /// Register the controller to respond to and/or ignore tool events
        /// </summary> 
		/// <param name="mapView">MapDocumentView</param>
		public MapViewController(IMapDocumentView mapView):base(mapView, DefaultPopupMenu, UndoStatus.Undoable)
		{
            // Initialize event handlers for mapView using defaultPopup
			if (PopupMenu != null) PopupMenu.AddControl(MapControl);
			// Instantiate base controllers
			_unknownToolController = new MapViewNotUndoableToolController(MapView);
			_benignToolController = new MapViewBenignToolController(MapView);
			_scaleBarController = new MapViewScaleBarController(MapView);
			// The scale bar controller is registered with the base class directly, so it is
			// decorated alongside whichever tool controller is current rather than swapped in and
			// out by ActivateController.
			Register(_scaleBarController);

			// Register listener
			MapTools.Activated += new ToolActivatedEventHandler(ToolActivatedHandler);

			// Register tool-based undo record controllers
			Controller selectionToolController = new MapViewSelectionToolController(MapView);
			// All four selection tools share one controller instance, so Close reaches it once per
			// key in the loop below.
			RegisterUndoableTool("SelectRadius", selectionToolController);
			RegisterUndoableTool("Select", selectionToolController);
			RegisterUndoableTool("SelectRect", selectionToolController);
			RegisterUndoableTool("SelectPolygon", selectionToolController);
         
			// Register tool-based Benign controllers
			RegisterBenignTool("ZoomIn");
			RegisterBenignTool("ZoomOut");
			RegisterBenignTool("Pan");

			//Initially, we don't know what controller should be active;
			_currentController = _unknownToolController;
			// Must run after the tool names are registered; otherwise the active left-button tool
			// falls back to the not-undoable controller.
			ActivateController(MapTools.LeftButtonTool);

			//Finally, listen for deactivations on the MapDocumentView
			MapView.Closed += new System.EventHandler(MapView_Closed);
			MapView.MapControl.LostFocus += new System.EventHandler(MapView_LostFocus);
			MapView.MapControl.GotFocus += new System.EventHandler(MapView_GotFocus);
		}
	
		/// <summary>
		/// Handler listening for MapDocument to be closed
		/// Will un-register the controller
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MapView_Closed(object sender, EventArgs e)
		{
			Close();
		}


		private void MapView_LostFocus(object sender, System.EventArgs e)		
		{
		}

		private void MapView_GotFocus(object sender, System.EventArgs e)		
		{
		}

		
		/// <summary>
		/// Remove listeners to Doc View and map tools
		/// </summary>
		public override void Close()
		{
			//Remove close-document listener
			MapView.Closed -= new System.EventHandler(MapView_Closed);
			//Remove default Popup Menu
			if( PopupMenu != null) PopupMenu.RemoveControl(MapControl);
			//Remove tool change listener
			MapTools.Activated -= new ToolActivatedEventHandler(ToolActivatedHandler);

			//Close the subcontrollers
			_unknownToolController.Close();
			// These three are not in the tool map unless registered there too, so they are closed
			// separately.
			_benignToolController.Close();
			_scaleBarController.Close();

			//Close and remove tool-specific controllers
			foreach(Controller controller in _controllers.Values) 
			{
				controller.Close();
			}
			// Clearing the map drops the tool references so no tool controller outlives this one.
			_controllers.Clear();

			base.Close ();
		}

		//Keys are StringName for tools (e.g., Select); 
		//Values are Controllers that respond to undoable events
		//They should not be the same.
		private Hashtable _controllers = new Hashtable();

		public void RegisterUndoableTool(string toolName, Controller controller)
		{
			// An empty name is rejected the same way as null, so an empty tool name can never map
			// to a controller.
			if(toolName == "" || toolName == null)
			{
				throw new ArgumentNullException("toolName");
			}
			if (controller == null)
			{
				throw new ArgumentNullException("controller");
			}
			// A later registration under the same name replaces the earlier controller.
			_controllers[toolName] = controller;
		}

		public void RegisterBenignTool(string toolName)
		{
			if(toolName == "" || toolName == null)
			{
				throw new ArgumentNullException("toolName");
			}
			// Every benign tool maps to the same shared controller, so switching between them does
			// not redecorate.
			_controllers[toolName] = _benignToolController;
		}

		public void ActivateController(string toolName)
		{
			Controller newController = (Controller)_controllers[toolName];
			// Any tool name with no registered controller, including null, maps to the
			// not-undoable controller.
			if (newController == null)
			{
				newController = _unknownToolController;
			}
			// Switching to the controller already in place is skipped, so decoration and undo
			// status are not reset needlessly.
			if(_currentController != newController) 
			{
				//Destroy old decoration
				_currentController.Decorate(null);
				//Install the correct controller
				_currentController = newController;
				//Let the DocView know about the change.
				SetUndoStatus(_currentController.UndoStatus);
				//Restore decoration
				_currentController.Decorate(this);
			} 
		}


		/// <summary>
		///  Handler for tool activation events
		///  Find a controller to handle requests
		/// </summary>
		public void ToolActivatedHandler(object sender, ToolActivatedEventArgs e)
		{
			ActivateController(e.ToolName);
		}

		/// <summary>
		/// Handler for mouse events on the doc view.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void BeforePopupHandler(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

	}
}
