/*
 * Lets a map document view be dragged: a drag-source control at (10, 10) on the view's map control
 * starts a drag that carries a MapDataObject. The view closes when the drop target reports a move.
 * The cursor switches between the dragging and source cursors as the drag goes on or ends in a
 * drop.
 */
using System;
using System.Windows.Forms;
using TeltaTro.Windows.Application;

namespace TeltaTro.Windows.Application
{
	public class MapViewDragDropController:DragDropController
	{
		public MapViewDragDropController(IMapDocumentView mapDocumentView):base(mapDocumentView.MapControl)
		{
			if(mapDocumentView == null)
			{
				throw new ArgumentNullException();
			}

			this._mapDocumentView = mapDocumentView; 
			this.DragDropControl.Location = new System.Drawing.Point(10, 10);

			this.DragDropControl.DragBegin += new EventHandler(DragDropControl_DragBegin);
			this.DragDropControl.QueryContinueDrag += new QueryContinueDragEventHandler(DragDropControl_QueryContinueDrag);
		}
		
		#region Drag&Drop

		private void DragDropControl_DragBegin(object sender, EventArgs e)
		{
			DragDropControl.Cursor = DragDropControl.DraggingCursor;
			MapDataObject df = new MapDataObject(_mapDocumentView);
			// DoDragDrop blocks until the drop or cancel; only a Move result closes the view,
			// while Copy or None leave it open.
			DragDropEffects ddEffect = DragDropControl.DoDragDrop(df, DragDropEffects.Copy | DragDropEffects.Move); 
			if(ddEffect == DragDropEffects.Move)
			{
				_mapDocumentView.Close();
			}
		}

		private void DragDropControl_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
		{
			switch(e.Action)
			{
				case DragAction.Continue:
					DragDropControl.Cursor = DragDropControl.DraggingCursor;
					break;
				case DragAction.Drop:
					DragDropControl.Cursor = DragDropControl.DragSourceCursor; 
					break;
				default:
					break;
			}
		}
		#endregion

		#region Fields

		IMapDocumentView _mapDocumentView;
		#endregion
	}
}
