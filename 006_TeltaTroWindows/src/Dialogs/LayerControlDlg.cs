using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Mapping;
using TeltaTro.Windows.Controls;

namespace TeltaTro.Windows.Dialogs
{
	/// <summary>
	/// Shows a <see cref="Controls.LayerControl"/> over a map in a dialog.
	/// </summary>
	public class LayerControlDlg : StandardDialog
	{
		private readonly LayerControl _layerControl = new LayerControl();

		public LayerControlDlg()
		{
			Resources res = Resources.GetResources();
			ClientSize = new Size(420, 520);
			Sizable = true;
			Text = res.GetString("LayerControlDlg.Title");
			_layerControl.Bounds = new Rectangle(8, 8, 404, 468);
			_layerControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			System.Windows.Forms.Button buttonClose = new System.Windows.Forms.Button();
			buttonClose.Text = res.GetString("Dialog.Close");
			buttonClose.Bounds = new Rectangle(332, 486, 80, 24);
			buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonClose.DialogResult = DialogResult.OK;
			Controls.Add(_layerControl);
			Controls.Add(buttonClose);
			AcceptButton = CancelButton = buttonClose;
		}

		/// <summary>The layer control the dialog shows.</summary>
		public LayerControl LayerControl
		{
			get { return _layerControl; }
		}

		/// <summary>The map whose layers are shown.</summary>
		public Map Map
		{
			get { return _layerControl.Map; }
			set { _layerControl.Map = value; }
		}
	}
}
