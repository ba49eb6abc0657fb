using System;
using System.Windows.Forms;

using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Application;


namespace TeltaTro.Windows.Application
{
	/// <summary>
	/// Controls dragging and dropping of Map documents, Tables and Seamless Map documents over the Desktop view
	/// </summary>
	public abstract class DragDropController
	{
		
		protected TeltaTro.Windows.Controls.ViewDragDropControl DragDropControl
		{
			get {return _ddControl;}
		}

		Control				_parentControl		=	null;
		TeltaTro.Windows.Controls.ViewDragDropControl _ddControl			=	null;

		public DragDropController(Control parentControl)
		{
			if (parentControl == null)
				throw new ArgumentNullException();

			// Create the control we're going to manage
			_parentControl						=	parentControl;
			// The drag-drop control is added as a child of the parent, which keeps ownership of
			// it.
			_ddControl							=	new ViewDragDropControl();
			_parentControl.Controls.Add(_ddControl);
			// Brought to the front at once so it covers the existing children before the first
			// paint.
			_ddControl.BringToFront();

			// We need to keep the drag drop control on top of all other controls,
			// and since the MdiClient control likes to mess with its children, we
			// have to keep stopping it from doing so...
			_parentControl.Paint				+=	new PaintEventHandler(_parentControl_Paint);
		}

		private void _parentControl_Paint(object sender, PaintEventArgs e)
		{
			// Repeated on every parent paint, because the parent can reorder its children and bury
			// the drop target.
			_ddControl.BringToFront();
		}
	}
}
