/*
 * Records moves of the view's scale bar adornment as undoable steps. The controller follows the
 * view's ScaleBarAdded and ScaleBarRemoved events to track the current adornment control and hook
 * or unhook its MouseDown. A press captures the start location in a new ScaleBarMoveUndoRecord and
 * subscribes to MouseUp. The release stores the end location, hands the record to the base
 * controller and unsubscribes. Undo and Redo on the record write the stored start or end location
 * back to the adornment.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TeltaTro.Mapping;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Application;


namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// MapViewScaleBarController provides undo/redo on <see cref="ScaleBarAdornmentControl"/> moves
	/// </summary>
	public class MapViewScaleBarController : Controller
	{
		/// <summary>
		/// Register the controller to response to ScaleBarAdornment add/remove and moves
		/// </summary>
		/// <param name="mapView">MapDocumentView providing undo hooks</param>
		public MapViewScaleBarController(IMapDocumentView mapView):base(UndoStatus.Undoable)
		{
			_mapView = mapView;

			MapView.ScaleBarAdded += new EventHandler(ScaleBarAddedHandler);
			MapView.ScaleBarRemoved += new EventHandler(ScaleBarRemovedHandler);

			// This may be null when the view has no scale bar yet; Start and Stop check for that.
			_scaleBarAdornmentControl = MapView.ScaleBarAdornmentControl;
		}

		public override void Close()
		{
			// Close removes only the add and remove subscriptions; the MouseDown hook is handled
			// by Stop.
			MapView.ScaleBarAdded -= new EventHandler(ScaleBarAddedHandler);
			MapView.ScaleBarRemoved -= new EventHandler(ScaleBarRemovedHandler);
			base.Close();
		}
		IMapDocumentView _mapView;
		MapControl MapControl {get {return _mapView.MapControl;}}
		IMapDocumentView MapView {get {return _mapView;}}

		public override void Start()
		{
			if(_scaleBarAdornmentControl !=null)
			{
				_scaleBarAdornmentControl.MouseDown += new MouseEventHandler(MouseDownHandler);
			}
			base.Start ();
		}

		public override void Stop()
		{
			if(_scaleBarAdornmentControl != null)
			{
				_scaleBarAdornmentControl.MouseDown -= new MouseEventHandler(MouseDownHandler);
			}
			base.Stop ();
		}
		private void ScaleBarAddedHandler(object sender, EventArgs args)
		{
			_scaleBarAdornmentControl = MapView.ScaleBarAdornmentControl;
			// The field must be set before Start, because Start hooks MouseDown on whatever
			// control the field holds.
			Start();
		}
		private void ScaleBarRemovedHandler(object sender, EventArgs args)
		{
			// Stop runs before the field is cleared; the other way round, its null check would
			// skip the unsubscribe.
			Stop();
			_scaleBarAdornmentControl = null;
		}
		private void MouseDownHandler(object sender, System.Windows.Forms.MouseEventArgs args)
		{
			// MouseUp is hooked on each press and unhooked on release, so each press yields one
			// record.
			_scaleBarAdornmentControl.MouseUp += new MouseEventHandler(MouseUpHandler);
			_scaleBarMoveUndoRecord = new ScaleBarMoveUndoRecord(MapView, _scaleBarAdornmentControl);
		}
		private void MouseUpHandler(object sender, System.Windows.Forms.MouseEventArgs args)
		{
			_scaleBarMoveUndoRecord.SetNewLocation(_scaleBarAdornmentControl);
			// The record is handed over before OnInitiate is raised.
			SetUndoRecord(_scaleBarMoveUndoRecord);
			OnInitiate();
			_scaleBarAdornmentControl.MouseUp -= new MouseEventHandler(MouseUpHandler);
		}

		private ScaleBarAdornmentControl _scaleBarAdornmentControl;
		private ScaleBarMoveUndoRecord _scaleBarMoveUndoRecord;
	}

	public class ScaleBarMoveUndoRecord : MapViewUndoRecord
	{
		internal ScaleBarMoveUndoRecord(IMapDocumentView m, ScaleBarAdornmentControl control):base(m)
		{
			_control = control;
			// The location is read at construction, which happens on mouse down, so it is the
			// position before the drag.
			_oldLocation = control.Adornment.Location;
		}
		/// <summary>
		/// Undo tip
		/// </summary>
		public override string UndoTip
		{
			get { return "Undo Move Scale Bar"; }
		}
		/// <summary>
		/// Redo tip
		/// </summary>
		public override string RedoTip
		{
			get { return "Redo Move Scale Bar"; }
		}

		internal void SetNewLocation(ScaleBarAdornmentControl ac)
		{
			// Called on mouse up to store the position after the drag, which Redo restores.
			_newLocation = ac.Adornment.Location;
		}
		/// <summary>
		/// Restore the old value of the ScaleBarMoveUndoRecord
		/// </summary>
		public override void Undo()
		{
			_control.Adornment.Location = _oldLocation;
			base.Undo ();
		}

		/// <summary>
		/// Restore the value of the ScaleBarMoveUndoRecord
		/// </summary>
		public override void Redo()
		{
			_control.Adornment.Location = _newLocation;
			base.Redo ();
		}

		private ScaleBarAdornmentControl _control;
		private Point _oldLocation;
		private Point _newLocation;
	}
}
