using System.Drawing;
using System.Windows.Forms;
using CoordSys = TeltaTro.Geometry.CoordSys;
using TeltaTro.Windows.Controls;

namespace TeltaTro.Windows.Dialogs
{
	/// <summary>
	/// Picks a coordinate system from the engine's list of projections.
	/// </summary>
	public class CoordSysPickerDlg : StandardDialog
	{
		private readonly CoordSysTreeView _tree = new CoordSysTreeView();
		private readonly System.Windows.Forms.Button _buttonOK = new System.Windows.Forms.Button();

		public CoordSysPickerDlg()
		{
			Resources res = Resources.GetResources();
			ClientSize = new Size(360, 400);
			Sizable = true;
			Text = res.GetString("CoordSysPickerDlg.Title");
			_tree.Bounds = new Rectangle(12, 12, 336, 340);
			_tree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			_tree.HideSelection = false;
			_tree.AfterSelect += delegate { UpdateOK(); };
			_buttonOK.Text = res.GetString("Dialog.OK");
			_buttonOK.Bounds = new Rectangle(180, 364, 80, 24);
			_buttonOK.DialogResult = DialogResult.OK;
			System.Windows.Forms.Button buttonCancel = new System.Windows.Forms.Button();
			buttonCancel.Text = res.GetString("Dialog.Cancel");
			buttonCancel.Bounds = new Rectangle(268, 364, 80, 24);
			buttonCancel.DialogResult = DialogResult.Cancel;
			_buttonOK.Anchor = buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			Controls.AddRange(new Control[] { _tree, _buttonOK, buttonCancel });
			AcceptButton = _buttonOK;
			CancelButton = buttonCancel;
			UpdateOK();
		}

		/// <summary>
		/// The coordinate system chosen. Setting one that is not in the list throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public CoordSys SelectedCoordSys
		{
			get { return _tree.SelectedCoordSys; }
			set { _tree.SelectedCoordSys = value; UpdateOK(); }
		}

		private void UpdateOK()
		{
			_buttonOK.Enabled = _tree.SelectedCoordSysInfo != null;
		}
	}
}
