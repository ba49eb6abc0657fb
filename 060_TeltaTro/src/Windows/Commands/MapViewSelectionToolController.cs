using TeltaTro.Windows.Controls;
using TeltaTro.Engine;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Application;

namespace TeltaTro.Windows.Commands
{
	/// <summary>Controller that records selection changes made by the selection tools.</summary>
	public class MapViewSelectionToolController : Controller
	{
		/// <summary>
		/// Register the controller to respond to select-based Map Tool events.
		/// </summary>
		/// <param name="mapView"></param>
		public MapViewSelectionToolController(IMapDocumentView mapView):base(UndoStatus.Undoable)
		{
			_mapView = mapView;
		}

		private IMapDocumentView MapView
		{
			get {return _mapView;}
		}


		private  MapControl MapControl
		{
			get {return _mapView.MapControl;}
		}

		private TeltaTro.Tools.MapTools MapTools
		{ 
			get {return MapControl.Tools;}
		}


		/// <summary>
		/// Register for tool-base mapcontrol events.
		/// </summary>
		public override void Start()
		{
			MapTools.Used += new TeltaTro.Tools.ToolUsedEventHandler(ToolUsedEventHandler);
			base.Start();
		}

		public override void Stop()
		{
			MapTools.Used -= new TeltaTro.Tools.ToolUsedEventHandler(ToolUsedEventHandler);
			base.Stop();
		}


		/// <summary>
		/// Handler for MapTool events.  Records events and checks for whether feature set actually changed.
		/// </summary>
		public void ToolUsedEventHandler(object o , TeltaTro.Tools.ToolUsedEventArgs e)
		{
			switch (e.ToolStatus)
			{
				// A fresh record is started on each Start event, and the selection listener
				// collects changes until End or Cancel detaches it.
				case TeltaTro.Tools.ToolStatus.Start:
					//Create a new undorecord	
					_selectionUndoRecord = new MapViewSelectionUndoRecord(MapView);
					Session.Current.Selections.DefaultSelection.SelectionChangedEvent += new SelectionChangedEventHandler(SelectionChangedHandler);
					break;

				case TeltaTro.Tools.ToolStatus.End:
					//Remove listener to record undorecord
					Session.Current.Selections.DefaultSelection.SelectionChangedEvent -= new SelectionChangedEventHandler(SelectionChangedHandler);
					//There's a net change on the stack - Add this record onto the stack and inform view
					if ( _selectionUndoRecord.HasSelectedFeatures | _selectionUndoRecord.HasUnselectedFeatures ) 
					{
						SetUndoRecord(_selectionUndoRecord);
						OnInitiate();
					}

					break;

				// On cancel the record is dropped without being pushed.
				case TeltaTro.Tools.ToolStatus.Cancel:
					Session.Current.Selections.DefaultSelection.SelectionChangedEvent -= new SelectionChangedEventHandler(SelectionChangedHandler);
					break;

				case TeltaTro.Tools.ToolStatus.InProgress:
				default:
					break;
			}
		}

		/// <summary>
		/// Selected and unselected features are kept apart so the record can reverse each set.
		/// </summary>
		internal void SelectionChangedHandler(object o , SelectionChangedEventArgs e)
		{
			if ( e.Selected ) 
			{
				_selectionUndoRecord.AddToSelectedFeatures(e.Features);
			} 
			else 
			{
				_selectionUndoRecord.AddToUnselectedFeatures(e.Features);
			}
		}


		IMapDocumentView _mapView;
		MapViewSelectionUndoRecord _selectionUndoRecord;

	}
}
