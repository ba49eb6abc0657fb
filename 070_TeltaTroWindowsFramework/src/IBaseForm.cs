/*
 * Common form surface shared by application, document and floating forms, mirroring the Windows
 * Forms Form members so the framework can work through interfaces, plus an integer ID.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TeltaTro.Windows.Framework {

    public interface IBaseForm: IWin32Window {

		//properties
	    int ID { get; }
		Rectangle ClientRectangle { get; }
		Size ClientSize { get; set; }
		int Height { get; set; }
		Point Location { get; set; }
		Control Parent { get; set; }
		Size Size { get; set; }
		string Text { get; set; }
		bool Visible { get; set; }
		int Width { get; set; }
		FormWindowState WindowState { get; set; }
        Icon Icon { get; set; }

		//methods
		void Activate();
		void Close();
		void Dispose();
		void Invalidate();
		void Invalidate(bool invalidateChildren);
		void Invalidate(Rectangle rc);
		void Invalidate(Region region);
		void Invalidate(Rectangle rc, bool invalidateChildren);
		void Invalidate(Region region, bool invalidateChildren);
		Point PointToClient(Point p);
		Point PointToScreen(Point p);
		void Refresh();
		/// <summary>
		/// WindowManager calls SetID once when a form is registered, taking the value from its
		/// counter, so IDs start at 1 and grow with each registration.
		/// </summary>
		void SetID(int id);
		void Show();
		void Update();

		//events
		event EventHandler Activated;
		event EventHandler Closed;
		/// <summary>
		/// Closing carries a CancelEventArgs; WindowManager passes the same arguments on to its own
		/// closing events, so their handlers can cancel the close.
		/// </summary>
		event CancelEventHandler Closing;
		event EventHandler Deactivate;
		event EventHandler GotFocus;
		event EventHandler Load;
		event EventHandler LocationChanged;
		event EventHandler LostFocus;
		event EventHandler Resize;
		event EventHandler SizeChanged;
		event EventHandler TextChanged;
		event EventHandler VisibleChanged;



	}
}
