/*
 * A small drag-handle control that paints a bitmap and raises DragBegin when pressed. The bitmap
 * and both cursors are loaded lazily on first use and cached in static fields, so every instance
 * shares one copy of each.
 */
using System;
using System.Reflection;

using TeltaTro.Engine;
using TeltaTro.Mapping;
using System.Windows.Forms;

using System.Drawing;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// A small drag handle control that raises DragBegin when the mouse is pressed on it.
	/// </summary>
	public class ViewDragDropControl : System.Windows.Forms.Control
	{
		private static System.Drawing.Bitmap _bmpDragHandle; 

		public ViewDragDropControl() : base()
		{
			// 25 by 9 pixels; OnPaint draws the handle bitmap at the top-left corner.
			base.Size = new System.Drawing.Size(25, 9);
			TeltaTro.Windows.Resources res = new Resources(Assembly.GetExecutingAssembly());
			Cursor = DragSourceCursor;
		}

		private Bitmap DragHandleBitmap
		{
			get
			{
				if (_bmpDragHandle == null)
				{
					Resources res = new Resources(Assembly.GetExecutingAssembly());
					_bmpDragHandle = res.GetBitmap("DragHandle");
				}
				return _bmpDragHandle;
			}
		}

		private static System.Windows.Forms.Cursor _dragSourceCursor; 
		/// <summary>
		/// The cursor that appears on MouseHover of this drag and drop control
		/// </summary>
		public System.Windows.Forms.Cursor DragSourceCursor
		{
			get
			{
				if (_dragSourceCursor == null)
				{
					Resources res = new Resources(Assembly.GetExecutingAssembly());
					_dragSourceCursor = res.GetCursor("DragSource");
				}
				return _dragSourceCursor;
			}
		}
		
		private static System.Windows.Forms.Cursor _draggingCursor;
		/// <summary>
		/// The cursor used while dragging
		/// </summary>
		public System.Windows.Forms.Cursor DraggingCursor
		{
			get
			{
				if (_draggingCursor == null)
				{			
					// Unlike the other two resources, this cursor comes from the current session's
					// Resources rather than from a new Resources object.
					_draggingCursor = Session.Current.Resources.GetCursor("Dragging");
				}
				return _draggingCursor;
			}
		}


		public event System.EventHandler DragBegin;

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint (e);
			e.Graphics.DrawImage(DragHandleBitmap, 0, 0);
		}

		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			// Any button press starts a drag. base.OnMouseDown is not called, so MouseDown
			// handlers are not invoked and only DragBegin is raised for the press.
			OnDragBegin(new EventArgs());
		}

		#region virtual functions
		protected virtual void OnDragBegin(System.EventArgs e)
		{
			if(DragBegin !=null)
			{
				DragBegin(this,e);
			}
		}
		#endregion
	}
}
