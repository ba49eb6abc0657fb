// Stand-in for the shared pieces of the Syncfusion Windows Forms library (visual styles, cancelable
// mouse events, the popup control container), written on plain Windows Forms from what the parts call.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms
{
	/// <summary>Look of the bars; OfficeXP and Office2003 draw with the professional tool strip renderer.</summary>
	public enum VisualStyle { Default, OfficeXP, Office2003 }

	public class CancelMouseEventArgs : CancelEventArgs
	{
		public CancelMouseEventArgs(MouseEventArgs e) { MouseEventArgs = e; }
		public MouseEventArgs MouseEventArgs { get; private set; }
	}

	public delegate void CancelMouseEventHandler(object sender, CancelMouseEventArgs e);

	public enum PopupCloseType { Done, Canceled, Deactivated }

	public class PopupClosedEventArgs : EventArgs
	{
		public PopupClosedEventArgs(PopupCloseType popupCloseType) { PopupCloseType = popupCloseType; }
		public PopupCloseType PopupCloseType { get; private set; }
	}

	public delegate void PopupClosedEventHandler(object sender, PopupClosedEventArgs args);

	/// <summary>
	/// A container whose child controls are shown as a drop-down popup below a point or control.
	/// </summary>
	public class PopupControlContainer : UserControl
	{
		private ToolStripDropDown _dropDown;
		private PopupCloseType _closeType = PopupCloseType.Deactivated;

		public PopupControlContainer()
		{
			BorderStyle = BorderStyle.FixedSingle;
			Visible = false;
		}

		/// <summary>Raised before the popup shows; setting Cancel keeps it closed.</summary>
		public event CancelEventHandler BeforePopup;
		public event PopupClosedEventHandler CloseUp;

		public bool IsShowing { get { return _dropDown != null && _dropDown.Visible; } }

		/// <summary>Shows the popup with its top left corner at the given screen point.</summary>
		public void ShowPopup(Point screenLocation)
		{
			CancelEventArgs ce = new CancelEventArgs();
			if (BeforePopup != null)
				BeforePopup(this, ce);
			if (ce.Cancel)
				return;
			if (_dropDown == null)
			{
				_dropDown = new ToolStripDropDown();
				_dropDown.Padding = Padding.Empty;
				ToolStripControlHost host = new ToolStripControlHost(this);
				host.Margin = Padding.Empty;
				host.Padding = Padding.Empty;
				host.AutoSize = false;
				host.Size = Size;
				_dropDown.Items.Add(host);
				_dropDown.Closed += DropDownClosed;
			}
			_closeType = PopupCloseType.Deactivated;
			Visible = true;
			_dropDown.Show(screenLocation);
			Focus();
		}

		public void HidePopup(PopupCloseType closeType)
		{
			_closeType = closeType;
			if (_dropDown != null && _dropDown.Visible)
				_dropDown.Close();
		}

		private void DropDownClosed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			if (CloseUp != null)
				CloseUp(this, new PopupClosedEventArgs(_closeType));
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (keyData == Keys.Escape)
			{
				HidePopup(PopupCloseType.Canceled);
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}
	}
}

namespace Syncfusion.Runtime.Serialization
{
	/// <summary>
	/// Process-wide switch for saving and restoring the layout state of the controls. Nothing in
	/// this replacement persists layout, so the switch only records whether persistence is wanted.
	/// </summary>
	public class AppStateSerializer
	{
		private static readonly AppStateSerializer _singleton = new AppStateSerializer();
		public static AppStateSerializer GetSingleton() { return _singleton; }
		public bool Enabled { get; set; } = true;
	}
}
