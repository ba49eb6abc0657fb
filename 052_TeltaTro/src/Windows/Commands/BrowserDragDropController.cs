using System;
using System.Drawing;
using System.Windows.Forms;

using TeltaTro.Layout.Windows;
using TeltaTro.Windows.Application;
using TeltaTro.Browser.Windows.Application;

namespace TeltaTro.Windows.Commands {
	/// <summary>
	/// Browser DragDropController that drags a BrowserDataObject created from the
	/// IBrowserDocumentView; the view is closed when it is moved.
	/// </summary>
	public class BrowserDragDropController : DragDropController {
		private IBrowserDocumentView _browserDocumentView;		// BrowserForm/Panel
        
		/// <summary>
		/// Construct a BrowserDragDropController.
		/// </summary>
		/// <param name="browserDocumentView">The IBrowserDocumentView instance.</param>
		public BrowserDragDropController(IBrowserDocumentView browserDocumentView) : base(browserDocumentView.BrowserControl) {
			if (browserDocumentView == null) {
				throw new System.ArgumentNullException();
			}

			_browserDocumentView = browserDocumentView;
            
			// This location needs to be fixed so the icon image can be properly aligned.
			this.DragDropControl.Location = new Point(4, 6);
   
			this.DragDropControl.DragBegin += new EventHandler(DragDropControl_DragBegin);
			this.DragDropControl.QueryContinueDrag += new QueryContinueDragEventHandler(DragDropControl_QueryContinueDrag);
		}
        
		/// <summary>
		/// Fires when the dragging begins; here we set the cursor and start dragging
		/// a new BrowserDataObject instance.
		/// </summary>
		private void DragDropControl_DragBegin(object sender, EventArgs e) {
			this.DragDropControl.Cursor = this.DragDropControl.DraggingCursor;

			// Create a BrowserDataObject
			BrowserDataObject dataObject = new BrowserDataObject(_browserDocumentView);

			// Start drag.
			DragDropEffects dragEffect = this.DragDropControl.DoDragDrop(dataObject, DragDropEffects.Copy | DragDropEffects.Move);
			// A Move drop closes the source view, because the target now owns the grid; a Copy
			// leaves it open.
			if (dragEffect == DragDropEffects.Move) {
				_browserDocumentView.Close();
			}
		}
        
		// For cursors, we are purposely hardcoding which cursors we want to use for dragging.
		private void DragDropControl_QueryContinueDrag(object sender, QueryContinueDragEventArgs e) {
			// Other actions, such as Cancel, leave the cursor unchanged.
			switch(e.Action) {
				case DragAction.Continue:
					this.DragDropControl.Cursor = this.DragDropControl.DraggingCursor;
					break;
				case DragAction.Drop:
					this.DragDropControl.Cursor = this.DragDropControl.DragSourceCursor;
					break;
			} // switch
		} // DragDropControl_QueryContinueDrag
	}
}
