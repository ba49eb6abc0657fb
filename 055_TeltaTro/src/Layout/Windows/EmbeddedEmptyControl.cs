using System.Windows.Forms;
using TeltaTro.Windows.Controls;

namespace TeltaTro.Layout.Windows 
{
	/// <summary>
	/// Class defines an empty embedded control
	/// </summary>
	internal class EmbeddedEmptyControl : TeltaTro.Windows.Controls.Label
	{
		private LayoutPort _port = null;

		/// <summary>
		/// Flag indicating whether a tool is in progress; Escape is then passed on instead of deactivating the port.
		/// </summary>
		private bool _bToolInProgress = false;

		///<summary>
		///Construct the EmbeddedEmptyControl.
		///</summary>
		///<param name="port">The LayoutPort that owns this control.</param>
		internal EmbeddedEmptyControl(LayoutPort port) : base()
		{
			_port = port;
		}


		/// <summary>
		/// A left double click activates the port; while the port is active the control handles
		/// the event itself, otherwise it is forwarded to the layout.
		/// </summary>
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs mea)
		{
			// A left double click on an inactive port only activates it; the event is not
			// forwarded to the layout, so no drag or selection begins.
			if(mea.Button == MouseButtons.Left && mea.Clicks == 2)
			{
				if(_port.Activated)
				{
					// Focus is taken first so that key presses, Escape among them, reach OnKeyDown
					// on this control.
					Focus();
					base.OnMouseDown(mea);
				}
				else
					_port.Activate();
			}
			else if(_port.Activated)
			{
				Focus();
				base.OnMouseDown(mea);
			}
			else
				_port.ForwardMouseDownToContainer(mea);
		}

		/// <summary>
		/// Handled by the control while the port is active, otherwise forwarded to the layout.
		/// </summary>
		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs mea)
		{
			if(_port.Activated)
				base.OnMouseUp(mea);
			else
				_port.ForwardMouseUpToContainer(mea);
		}


		/// <summary>
		/// Handled by the control while the port is active, otherwise forwarded to the layout.
		/// </summary>
		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs mea)
		{
			if(_port.Activated)
				base.OnMouseMove(mea);
			else
				_port.ForwardMouseMoveToContainer(mea);
		}

		/// <summary>
		/// Escape deactivates an active port unless a tool is in progress.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs kea)
		{
			// Escape on an inactive port falls through to the base handler unchanged.
			if(kea.KeyCode == Keys.Escape && _port.Activated)
			{
				// No code in this class ever sets the flag, so here Escape always deactivates an
				// active port.
				if(_bToolInProgress)
					base.OnKeyDown(kea);
				else
					_port.Deactivate();
			}
			else
				base.OnKeyDown(kea);
		}
	}
}
